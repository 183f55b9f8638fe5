/*
 * Awake copies the assigned panels into statics. Setting Controler to i then shows panel i and
 * hides the rest, so it must not be set before an Awake has run.
 */
using UnityEngine;

public class ShowMessagePanelControl : MonoBehaviour
{
  public GameObject[] panels;
  public GameObject sendPanel;
  private static GameObject[] _panels;
  public static GameObject SendPanel;

  public static int Controler
  {
    set
    {
      for (int i = 0; i < _panels.Length; i++)
        _panels[i].SetActive(i == value);
    }
  }

  void Awake()
  {
    _panels = panels;
    SendPanel = sendPanel;
  }
}
