/*
 * Tests the chat scene from Build against one ChatServer on a free loopback port, playing the
 * other user with a raw TCP connection that speaks AddProtocol frames. The scene only moves
 * forward through Engine.Run, so waits pump frames and sleep while the server's threads deliver.
 * In the server, command 5 signs in, 3 goes to every connection and 4 to the one signed in under
 * its first field.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static ChatScene;

public class ChatTests
{
  /// <summary>
  /// All tests share this server, and it keeps every code that has signed in, so each test signs in
  /// under codes of its own.
  /// </summary>
  static readonly int port = ChatServer.Start(0);

  // The other user: a second connection, signed in under its code.
  static Stream Peer(string code)
  {
    // The timeout makes a frame that never arrives fail the read instead of hanging the test.
    Stream peer = new TcpClient("127.0.0.1", port) { ReceiveTimeout = 5000 }.GetStream();
    peer.Write(AddProtocol.IncodeCommand(5, code));
    // Reading the server's reply means the peer is already registered when the scene signs in, so
    // the scene's friend list includes it.
    Read(peer, 5);
    return peer;
  }

  static string Read(Stream peer, int command)
  {
    string data = null;
    for (int c = 0; c != command;) data = AddProtocol.DecodeCommand(new BinaryReader(peer), out c);
    return data;
  }

  static void Until(Func<bool> done)
  {
    // This runs up to 500 frames with 5 ms sleeps between them, then the assert fails if the
    // condition never came true.
    for (int i = 0; i < 500 && !done(); i++, Thread.Sleep(5)) Engine.Run(1);
    Assert.True(done());
  }

  // The user turns the toggles on, one a frame.
  static void Click(params string[] labels)
  {
    foreach (string label in labels)
    {
      Named(label).GetComponent<Toggle>().isOn = true;
      Engine.Run(1);
    }
  }

  static bool Logged(string text) => Engine.Objects.Any(g => g.transform.parent == Named("Log").transform && g.GetComponent<Text>().text == text);

  /// <summary>
  /// The string holds a 1 or 0 per panel in this order, so "11000" means only FriendPanel and
  /// FriendTip are active.
  /// </summary>
  static string Shown() => string.Concat(new[] { "FriendPanel", "FriendTip", "PublicTip", "PrivatePanel", "SendPanel" }.Select(n => Named(n).activeSelf ? 1 : 0));

  static Stream Scene(string code, string friend)
  {
    Stream peer = Peer(friend);
    Build(code, port);
    Until(() => Named(friend) != null);
    Engine.Run(1);
    return peer;
  }

  [Fact]
  public void BtnSendShowsTheTextAndSendsIt()
  {
    Build("A7", port);
    var input = Make("in", null, typeof(InputField), typeof(InputText));
    (input.tag, input.GetComponent<InputField>().text) = ("SendInput", "hey");
    var shown = Make("out", null, typeof(InputField), typeof(ShowContent));
    shown.tag = "ReceiveInput";
    Engine.Run(1);
    Make("b", null, typeof(BtnSend)).GetComponent<BtnSend>().SendOnClick();
    Until(() => Logged("hey"));
    Assert.EndsWith("hey\n", shown.GetComponent<InputField>().text);
  }

  [Fact]
  public void LoadFriendListsTheServersAnswerInTheFriendPanel()
  {
    Scene("A8", "B8");
    var friend = Named("B8").GetComponent<Toggle>();
    Assert.Equal("B8", friend.GetComponent<Text>().text);
    Assert.True(friend.transform.parent.tag == "ShowFriendPanel" && friend.group == friend.transform.parent.GetComponent<ToggleGroup>());
  }

  [Fact]
  public void SelectChatGroupChoosesTheGroupAndItsPanels()
  {
    Build("A9", port);
    Engine.Run(1);
    Click("私聊");
    Assert.Equal((4, "11000"), (SelectChatGroup.ChatGroup, Shown()));
    Click("全体");
    Assert.Equal((3, "00100"), (SelectChatGroup.ChatGroup, Shown()));
  }

  [Fact]
  public void SelectFriendChoosesTheFriendAndShowsThePrivatePanel()
  {
    Scene("A10", "B10");
    Click("私聊", "B10");
    Assert.Equal(("B10", "10011"), (SelectFriend.FriendCode, Shown()));
  }

  [Fact]
  public void SendMessageSendsToEveryoneOrToTheFriend()
  {
    Stream peer = Scene("A11", "B11");
    var field = Named("SendContentInputField").GetComponent<InputField>();
    var send = Named("Send").GetComponent<Button>();
    // The first send has an empty field and must send nothing, because Read returns the first
    // command-3 frame and that frame must be hi.
    send.onClick.Invoke();
    field.text = "hi";
    send.onClick.Invoke();
    Assert.Equal(("A11:  hi", ""), (Read(peer, 3), field.text));
    Until(() => Logged("A11:  hi"));
    Click("私聊", "B11");
    field.text = "psst";
    send.onClick.Invoke();
    // The server routes by the first field, so the friend's connection gets "friend|sender|text".
    Assert.Equal("B11|A11|psst", Read(peer, 4));
    Until(() => Logged("psst"));
  }

  [Fact]
  public void ReceiveMessageAddsALineForEachPublicMessage()
  {
    Stream peer = Scene("A12", "B12");
    peer.Write(AddProtocol.IncodeCommand(3, "B12:  one"));
    peer.Write(AddProtocol.IncodeCommand(3, "B12:  two"));
    Until(() => Logged("B12:  one") && Logged("B12:  two"));
  }

  [Fact]
  public void PrivateChatShowsThePrivateMessage()
  {
    Stream peer = Scene("A13", "B13");
    Click("私聊", "B13");
    peer.Write(AddProtocol.IncodeCommand(4, new[] { "A13", "B13", "hello" }));
    Until(() => Named("PrivateText").GetComponent<Text>().text == "B13:  hello\n");
  }
}
