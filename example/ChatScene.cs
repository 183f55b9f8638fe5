// Plays Unity's part for the chat scene: builds it as its scene file would, runs frames, and takes standard
// input as the user's clicks and typing: '/LABEL' turns that toggle on, any other line is typed and sent.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

ChatScene.Build(args[0], args.Length > 1 ? int.Parse(args[1]) : new ClientConn().port);
var input = GameObject.Find("SendContentInputField").GetComponent<InputField>();
var send = GameObject.Find("Send").GetComponent<Button>();
var privateText = Engine.Objects.First(g => g.name == "PrivateText").GetComponent<Text>();
var lines = new ConcurrentQueue<string>();
bool ended = false;
new Thread(() => { for (string line; (line = Console.ReadLine()) != null;) lines.Enqueue(line); ended = true; }) { IsBackground = true }.Start();
var seen = new HashSet<GameObject>();
string shown = "";
for (int idle = 0; idle < 50; Thread.Sleep(20))
{
  Engine.Run(1);
  if (lines.TryDequeue(out string line))
  {
    idle = 0;
    if (line.StartsWith("/"))
      ChatScene.Toggle(line.Substring(1)).isOn = true;
    else
    {
      input.text = line;
      send.onClick.Invoke();
    }
  }
  else if (ended) idle++;
  foreach (var g in Engine.Objects.ToList())
    if (g.name == "MessageText" && seen.Add(g)) Console.WriteLine("log: " + g.GetComponent<Text>().text);
    else if (g.GetComponent<SelectFriend>() != null && seen.Add(g)) Console.WriteLine("friend: " + g.name);
  if (privateText.text != shown) Console.WriteLine("private: " + privateText.text.Substring(shown.Length).TrimEnd());
  shown = privateText.text;
}

public static class ChatScene
{
  // The chat scene of the user code, its ClientConn on the chat server's port.
  public static void Build(string code, int port)
  {
    UserInfor.UserCode = code;
    SceneManager.LoadScene("chat");
    var canvas = Make("Canvas", null, typeof(LoadFriend), typeof(ShowMessagePanelControl));
    var conn = Make("ClientConn", canvas, typeof(ClientConn));
    (conn.tag, conn.GetComponent<ClientConn>().port) = ("ClientConn", port);
    var groups = Make("Groups", canvas, typeof(ToggleGroup));
    foreach (string label in new[] { "全体", "私聊" })
    {
      var toggle = Make(label, groups, typeof(Toggle), typeof(Text), typeof(SelectChatGroup)).GetComponent<Toggle>();
      (toggle.group, toggle.isOn, toggle.GetComponent<Text>().text) = (groups.GetComponent<ToggleGroup>(), label == "全体", label);
    }
    Make("FriendPanel", canvas, typeof(ToggleGroup), typeof(IsShowFriend)).tag = "ShowFriendPanel";
    var panels = new[] { Make("FriendTip", canvas), Make("PublicTip", canvas), Make("PrivatePanel", canvas) };
    Make("PrivateText", Make("PrivateChat", panels[2], typeof(PrivateChat)), typeof(Text), typeof(ShowOnText));
    var sendPanel = Make("SendPanel", canvas);
    Make("Send", Make("SendContentInputField", sendPanel, typeof(InputField), typeof(InputText)), typeof(Button), typeof(SendMessage));
    Make("Log", canvas, typeof(ReceiveMessage));
    (canvas.GetComponent<ShowMessagePanelControl>().panels, canvas.GetComponent<ShowMessagePanelControl>().sendPanel) = (panels, sendPanel);
    panels[0].SetActive(false);
    panels[2].SetActive(false);
  }

  public static Toggle Toggle(string label) =>
    Engine.Objects.Select(g => g.GetComponent<Toggle>()).First(t => t != null && t.GetComponent<Text>().text == label);

  static GameObject Make(string name, GameObject parent, params Type[] parts)
  {
    var g = new GameObject(name);
    g.transform.parent = parent?.transform;
    foreach (var part in parts) g.AddComponent(part);
    return g;
  }
}
