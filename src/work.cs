/*
 * Declares a component with a single static int field and no behaviour.
 */
using UnityEngine;

public class work : MonoBehaviour
{
  public static int mo;
}
