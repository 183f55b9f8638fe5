/*
 * Accumulates chat lines in a static buffer and writes the whole buffer into the
 * ReceiveInput-tagged field on the next Update. ShowChatData is static and only sets a flag.
 */
using UnityEngine;

public class ShowContent : MonoBehaviour
{
  public static UnityEngine.UI.InputField show;
  private static bool showData = false;
  private static string _data = "";

  void Start()
  {
  }

  void Update()
  {
    if (showData)
    {
      Debug.Log("showData");
      showData = false;
      GameObject.FindGameObjectWithTag("ReceiveInput").GetComponent<UnityEngine.UI.InputField>().text = _data;
    }
  }

  public static void ShowChatData(bool who, string data)
  {
    // Each call appends one line, e.g. "a" then "b" gives "a\nb\n"; the buffer is never cleared,
    // and who is unused.
    _data += data + "\n";
    showData = true;
    Debug.Log(data);
  }
}
