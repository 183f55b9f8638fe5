// Stand-in for the game's chat server, not the real one: relays ClientConn's frames on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

public static class ChatServer
{
  static readonly Dictionary<TcpClient, string> codes = new Dictionary<TcpClient, string>();

  public static void Main(string[] args)
  {
    Console.WriteLine("chat server on port " + Start(args.Length > 0 ? int.Parse(args[0]) : new ClientConn().port));
    Thread.Sleep(Timeout.Infinite);
  }

  // Listens on the port (0: any free one) and returns it.
  public static int Start(int port)
  {
    var listener = new TcpListener(IPAddress.Loopback, port);
    listener.Start();
    new Thread(() => { while (true) Run(listener.AcceptTcpClient()); }) { IsBackground = true }.Start();
    return ((IPEndPoint)listener.LocalEndpoint).Port;
  }

  static void Run(TcpClient client) => new Thread(() =>
  {
    lock (codes) codes[client] = null;
    try
    {
      var reader = new BinaryReader(client.GetStream());
      while (true)
      {
        string data = AddProtocol.DecodeCommand(reader, out int command);
        Console.WriteLine(command + " " + data);
        lock (codes)
        {
          string[] parts = data.Split('|');
          if (command == 4) codes[client] = parts[1];
          if (command == 5)
          {
            codes[client] = data;
            Send(client, 5, string.Join("|", codes.Values.Where(c => c != null && c != data)));
          }
          // 3 goes to everyone, 4 to the friend, 5 tells the others of the newcomer.
          foreach (var other in codes.Where(c => command == 3 || command == 4 && c.Value == parts[0] || command == 5 && c.Key != client && c.Value != null).ToList())
            Send(other.Key, command, data);
        }
      }
    }
    catch (Exception) { lock (codes) codes.Remove(client); }
  }) { IsBackground = true }.Start();

  static void Send(TcpClient client, int command, string data)
  {
    try { client.GetStream().Write(AddProtocol.IncodeCommand(command, data)); } catch (Exception) { }
  }
}
