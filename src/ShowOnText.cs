/*
 * Appends each value set on Data as a new line of the sibling Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowOnText : MonoBehaviour
{
  public string Data
  {
    set { GetComponent<Text>().text += value + "\n"; }
  }
}
