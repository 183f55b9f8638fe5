// Plays Unity's part for the chat scene: builds it, runs frames, and takes input lines as clicks and typing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Drives the chat scene without a player: builds it for the user code in the first argument, on
// the port in the second argument or ClientConn's default, then runs one engine frame every 20 ms.
// Console lines are read on a background task, so frames keep running while it waits. A line
// starting with "/" switches on the toggle of that name, and any other line is typed in and sent
// through the Send button's click. After each frame it prints new log entries, new friend entries
// and newly added private text.
ChatScene.Build(args[0], args.Length > 1 ? int.Parse(args[1]) : new ClientConn().port);
var input = ChatScene.Named("SendContentInputField").GetComponent<InputField>();
var send = ChatScene.Named("Send").GetComponent<Button>();
var privateText = ChatScene.Named("PrivateText").GetComponent<Text>();
var next = Task.Run(Console.ReadLine);
var seen = new HashSet<GameObject>();
string shown = "";
for (int idle = 0; idle < 50; Thread.Sleep(20))
{
  Engine.Run(1);
  // A null result means input has ended, and every frame after that counts, so the loop stops 50
  // frames (about one second) later.
  if (next.IsCompleted && next.Result == null) idle++;
  else if (next.IsCompleted)
  {
    string line = next.Result;
    next = Task.Run(Console.ReadLine);
    if (line.StartsWith("/"))
      ChatScene.Named(line.Substring(1)).GetComponent<Toggle>().isOn = true;
    else
    {
      input.text = line;
      send.onClick.Invoke();
    }
  }
  // seen.Add returns false for an object already printed, so each log line or friend entry is
  // printed only once.
  foreach (var g in Engine.Objects.ToList())
    if (g.name == "MessageText" && seen.Add(g)) Console.WriteLine("log: " + g.GetComponent<Text>().text);
    else if (g.GetComponent<SelectFriend>() != null && seen.Add(g)) Console.WriteLine("friend: " + g.name);
  // Only the text added since the last frame is printed: if shown is "a\n" and the text becomes
  // "a\nb\n", then "b" is written.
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
    // The order matters, since ShowMessagePanelControl.Controler shows the panel at the index it
    // is given; after the two SetActive calls below, only PublicTip stays active.
    var panels = new[] { Make("FriendTip", canvas), Make("PublicTip", canvas), Make("PrivatePanel", canvas) };
    Make("PrivateText", Make("PrivateChat", panels[2], typeof(PrivateChat)), typeof(Text), typeof(ShowOnText));
    var sendPanel = Make("SendPanel", canvas);
    Make("Send", Make("SendContentInputField", sendPanel, typeof(InputField), typeof(InputText)), typeof(Button), typeof(SendMessage));
    Make("Log", canvas, typeof(ReceiveMessage));
    (canvas.GetComponent<ShowMessagePanelControl>().panels, canvas.GetComponent<ShowMessagePanelControl>().sendPanel) = (panels, sendPanel);
    panels[0].SetActive(false);
    panels[2].SetActive(false);
  }

  // Toggles are named as labelled.
  public static GameObject Named(string name) => Engine.Objects.FirstOrDefault(g => g.name == name);

  /// <summary>
  /// A null parent leaves the object at the root.
  /// </summary>
  public static GameObject Make(string name, GameObject parent, params Type[] parts)
  {
    var g = new GameObject(name);
    g.transform.parent = parent?.transform;
    foreach (var part in parts) g.AddComponent(part);
    return g;
  }
}
