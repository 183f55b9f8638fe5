/*
 * Tilts the map around zb by 2 degrees per physics step. leRo starts a counterclockwise tilt that
 * stops once rotation.z passes 0.69, and leReRo a clockwise return that stops below 0.018; each
 * stop sets Playermove's MoveSpeed to 6.
 */
using UnityEngine;
public class leftro: MonoBehaviour
{
  private GameObject[] m_all;
  private GameObject[] y_all;
  public Transform map;
  public Transform zb;
  public int fx = 1;

  public static leftro instance;
  public bool lst;
  public bool lrt;
  public bool ht;
  public float z;
  public int a;

  private void Awake()
  {
    instance = this;
  }
  void Start()
  {

  }

  void FixedUpdate()
{
  // z is the quaternion component, not degrees, and is reread every step, so the value set in leRo
  // or leReRo is replaced before use.
  z = map.transform.rotation.z;
  if (lst==true)
    {
      if (z>0.69)
      {
        lst = false;
        Playermove.instance.MoveSpeed = 6;
      }
      // The step that passes the limit still rotates once more after clearing the flag.
      map.transform.RotateAround(zb.transform.position, new Vector3(0, 0, 1), 2.0f);
    }
    if (lrt == true)
    {
      if (z<0.018)
      {
        lrt = false;
        Playermove.instance.MoveSpeed = 6;
      }
      map.transform.RotateAround(zb.transform.position, new Vector3(0, 0, -1), 2.0f);
    }
}
public void leRo()
{
  lst = true;
  z = map.transform.rotation.z;
}
public void leReRo()
{
  lrt = true;
  z = map.transform.position.z;
}
}
