/*
 * Toggle handler that picks the chat channel from the toggle's label: "全体" selects group 3 and
 * panel mode 1, "私聊" selects group 4, shows the friend list, sets mode 0 and hides the send panel.
 */
using UnityEngine;

public class SelectChatGroup : IsClickToggle
{
  /// <summary>
  /// Starts at 3, so messages use group 3 until a toggle picks otherwise.
  /// </summary>
  private static int _ChatGroup = 3;

  public static int ChatGroup
  {
    get { return _ChatGroup; }
  }

  void Start()
  {
    base.Start();
  }

  protected override void OnClick(bool value)
  {
    Debug.Log("SelectChatGroup  OnClick");

    // The friend list is hidden on every change, even when a toggle turns off, and reshown only
    // for "私聊".
    IsShowFriend.Show = false;

    if (value)
    {
      switch (_toggle.GetComponentInChildren<UnityEngine.UI.Text>().text)
      {
        case "全体":
          _ChatGroup = 3;
          ShowMessagePanelControl.Controler = 1;
          break;
        case "私聊":
          _ChatGroup = 4;
          IsShowFriend.Show = true;
          ShowMessagePanelControl.Controler = 0;
          ShowMessagePanelControl.SendPanel.SetActive(false);
          break;
      }
    }
  }
}
