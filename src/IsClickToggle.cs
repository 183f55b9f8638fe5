/*
 * Start wires the sibling Toggle's value changes to the subclass's OnClick.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class IsClickToggle : MonoBehaviour
{
  protected Toggle _toggle;

  protected void Start()
  {
    _toggle = GetComponent<Toggle>();
    _toggle.onValueChanged.AddListener(OnClick);
  }

  protected abstract void OnClick(bool value);
}
