/*
 * Connects to the server in Awake and starts a background thread that decodes frames into a
 * concurrent queue until a read fails, for example when the connection closes. Update, on the main
 * thread, stores each message in a static field chosen by its command: 3 for the public chat, 4
 * for a private message and 5 for the friend list.
 */
using System.Collections.Concurrent;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;

public class ClientConn : MonoBehaviour
{
  public string ip = "127.0.0.1";
  public int port = 8866;
  private TcpClient _client;
  private ConcurrentQueue<(int command, string data)> _received = new ConcurrentQueue<(int, string)>();

  void Awake()
  {
    _client = new TcpClient(ip, port);
    BinaryReader reader = new BinaryReader(_client.GetStream());
    new Thread(() =>
    {
      try
      {
        while (true)
        {
          string data = AddProtocol.DecodeCommand(reader, out int command);
          _received.Enqueue((command, data));
        }
      }
      catch (System.Exception) { }
    }) { IsBackground = true }.Start();
  }

  // Hands on one message a frame: each receiver keeps only its latest until its own Update.
  void Update()
  {
    if (!_received.TryDequeue(out var message))
      return;
    switch (message.command)
    {
      case 3:
        ReceiveMessage.WeChat = message.data;
        break;
      case 4:
        // Splitting into at most three parts keeps any "|" inside the message itself, so "a|b|x|y"
        // gives "b:  x|y".
        string[] parts = message.data.Split('|', 3);
        PrivateChat.WeChat = parts[1] + ":  " + parts[2];
        break;
      case 5:
        LoadFriend.NameArray = message.data == "" ? new string[0] : message.data.Split('|');
        break;
    }
  }

  public void SendServerMessage(byte[] b)
  {
    _client.GetStream().Write(b, 0, b.Length);
  }

  void OnDestroy()
  {
    _client.Close();
  }
}
