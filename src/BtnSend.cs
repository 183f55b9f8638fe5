/*
 * Handles a send click: appends the SendInput text to the local chat log, then encodes it as
 * command 3 and sends it to the server.
 */
using UnityEngine;
using UnityEngine.UI;

public class BtnSend : MonoBehaviour
{

  void Start()
  {
  }
  public void SendOnClick()
  {
    string code = GameObject.FindGameObjectWithTag("SendInput").GetComponent<InputText>().Text();
    ShowContent.ShowChatData(true, code);

    byte[] b = AddProtocol.IncodeCommand(3, code);
    GameObject.FindGameObjectWithTag("ClientConn").GetComponent<ClientConn>().SendServerMessage(b);
  }

}
