/*
 * Asks the server for the friend list at Start, as command 5 with the user's code. Once some
 * caller assigns NameArray, Update builds one toggle per name under ShowFriendPanel, with all
 * toggles in the panel's ToggleGroup.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadFriend : MonoBehaviour
{
  private static string[] nameArray;
  private int length = 0;
  private static bool isSet = false;

  private GameObject ShowFriendPanel;
  private float PanelHeight;
  private Toggle friend;

  /// <summary>
  /// Setting this only flags the names; the toggles are created in the next Update.
  /// </summary>
  public static string[] NameArray
  {
    set
    {
      nameArray = value;
      isSet = true;
    }
  }

  void Start()
  {
    FindFriend(UserInfor.UserCode);
    ShowFriendPanel = GameObject.FindGameObjectWithTag("ShowFriendPanel");
    friend = (Resources.Load("Prefabs/FriendToggle") as GameObject).GetComponent<Toggle>();
  }

  void Update()
  {
    if (isSet)
    {
      // The flag is cleared first so each assigned array is drawn once; a later assignment adds
      // its names without removing earlier toggles.
      isSet = false;
      foreach (string name in nameArray)
      {
        length++;
        ShowFriend(name);
      }
    }

  }


  private void FindFriend(string code)
  {
    byte[] b = AddProtocol.IncodeCommand(5, code);
    GameObject.FindGameObjectWithTag("ClientConn").GetComponent<ClientConn>().SendServerMessage(b);
  }

  public void ShowFriend(string name)
  {
    Toggle toggle = Instantiate(friend, ShowFriendPanel.transform);
    toggle.group = ShowFriendPanel.GetComponent<ToggleGroup>();
    toggle.name = name;
    toggle.GetComponentInChildren<Text>().text = name;
  }
}
