/*
 * Reads and clears the text of the InputField on the same object.
 */
using UnityEngine;
using UnityEngine.UI;

public class InputText : MonoBehaviour
{
  public string Text()
  {
    return GetComponent<InputField>().text;
  }

  public void SetInputFiledNull()
  {
    GetComponent<InputField>().text = "";
  }
}
