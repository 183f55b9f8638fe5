/*
 * When a friend toggle turns on, stores its label as the friend code that SendMessage uses for
 * group-4 messages. It then switches the message panel to mode 2 and reshows the send panel.
 */
using UnityEngine;

public class SelectFriend : IsClickToggle
{
  private static string _FriendCode;

  public static string FriendCode
  {
    get { return _FriendCode; }
  }



  void Start()
  {
    base.Start();
  }

  protected override void OnClick(bool value)
  {
    if (value)
    {
      _FriendCode = _toggle.GetComponentInChildren<UnityEngine.UI.Text>().text;
      Debug.Log(_FriendCode);
      ShowMessagePanelControl.Controler = 2;
      ShowMessagePanelControl.SendPanel.SetActive(true);
    }
  }
}
