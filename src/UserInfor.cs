/*
 * Holds the current user code in one static field, set by ChatScene.Build.
 */
using UnityEngine;

public class UserInfor : MonoBehaviour
{
  public static string UserCode;
}
