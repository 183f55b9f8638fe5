/*
 * On click, sends the input text encoded for the channel chosen in SelectChatGroup. The field is
 * cleared first, and empty text sends nothing.
 */
using UnityEngine;

public class SendMessage : IsClickButton
{
  private InputText _inputText;
  private int _sendType=0;

  void Start()
  {
    base.Start();
    _inputText = GameObject.Find("SendContentInputField").GetComponent<InputText>();
  }

  protected override void OnClick()
  {
    string data = _inputText.Text();
    _inputText.SetInputFiledNull();
    if (!string.IsNullOrEmpty(data))
    {
      _sendType = SelectChatGroup.ChatGroup;

      byte[] b = null;
      // Group 3 prefixes the user code, e.g. "u1" and "hi" give "u1:  hi". Group 4 sends
      // recipient, sender and text, and also shows the text locally through ReceiveMessage. Group
      // 6 sends the text unchanged.
      switch (_sendType)
      {
        case 3:
          data = UserInfor.UserCode + ":  " + data;
          b = AddProtocol.IncodeCommand(_sendType, data);
          break;
        case 4:
          b = AddProtocol.IncodeCommand(_sendType, new string[] { SelectFriend.FriendCode, UserInfor.UserCode, data });
          ReceiveMessage.WeChat = data;
          break;
        case 6:
          b = AddProtocol.IncodeCommand(_sendType, data);
          break;
      }



      GameObject.FindGameObjectWithTag("ClientConn").GetComponent<ClientConn>().SendServerMessage(b);
    }
  }
}
