/*
 * Passes the latest WeChat value to the child ShowOnText: the setter raises a flag, and the next
 * Update hands the text over and clears it.
 */
using UnityEngine;

public class PrivateChat : MonoBehaviour
{

  private static string weChat;
  private static bool _isShow;

  public static string WeChat
  {
    set
    {
      weChat = value;
      _isShow = true;
    }
  }

  void Update()
  {
    if (_isShow)
      ShowContent();
  }


  private void ShowContent()
  {
    GetComponentInChildren<ShowOnText>().Data = weChat;
    _isShow = false;

  }


}
