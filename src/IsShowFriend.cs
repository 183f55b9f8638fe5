/*
 * Shows or hides the friend panel through the static Show setter. Start registers this object as
 * that panel and hides it, so Show works only after Start.
 */
using UnityEngine;

public class IsShowFriend : MonoBehaviour
{
  private static bool _Show;
  private static GameObject _FriendPanel;

  public static bool Show
  {
    set
    {
      _Show = value;
      if (value)
      {
        _FriendPanel.SetActive(true);
      }
      else
      {
        _FriendPanel.SetActive(false);
      }
    }
  }

  void Start()
  {
    _FriendPanel = this.gameObject;
    _FriendPanel.SetActive(false);
  }



}
