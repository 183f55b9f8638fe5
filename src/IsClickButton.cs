/*
 * Start wires the sibling Button's clicks to the subclass's OnClick.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class IsClickButton : MonoBehaviour
{
  protected Button _button;

  protected void Start()
  {
    _button = GetComponent<Button>();
    _button.onClick.AddListener(OnClick);
  }

  protected abstract void OnClick();
}
