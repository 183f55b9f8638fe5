/*
 * Adds a MessageText prefab copy under this object for each value assigned to WeChat; the setter
 * logs and flags it, and Update creates the text.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReceiveMessage : MonoBehaviour
{
  private static string weChat;
  private static bool _isShow;
  private GameObject ShowText;



  void Start()
  {
    ShowText = Resources.Load("Prefabs/MessageText") as GameObject;

  }

  public static string WeChat
  {
    set
    {
      weChat = value;
      Debug.Log(weChat);
      _isShow = true;
    }
  }

  void Update()
  {
    if (_isShow)
    {
      _isShow = false;
      ShowContent();
    }
  }


  private void ShowContent()
  {
    Instantiate(ShowText, this.transform).GetComponent<Text>().text = weChat;
    // If two values arrive before one Update, the second overwrites the first, so only it is
    // shown.
    weChat = null;
  }

}
