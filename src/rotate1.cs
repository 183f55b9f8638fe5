/*
 * Tilts the map around zb by 2 degrees per physics step. Ro starts a clockwise tilt that stops
 * once rotation.z reaches −0.69, and ReRo a counterclockwise return that stops above −0.018; each
 * stop sets Playermove's MoveSpeed to 6.
 */
using UnityEngine;
public class rotate1: MonoBehaviour
{
  private GameObject[] m_all;
  private GameObject[] y_all;
  public Transform map;
  public Transform zb;
  public int fx = 1;

  public static rotate1 instance;
  public bool st;
  public bool rt;
  public bool ht;
  public float z;
  public int a;
  public float right;
  public float left;
  public float rotate;

  private void Awake()
  {
    instance = this;
  }
  void Start()
  {

  }

  void FixedUpdate()
{
  // z is the quaternion component, not degrees, and is reread every step, so the value set in Ro
  // or ReRo is replaced before use.
  z = map.transform.rotation.z;
  if (st == true)
    {
      if (z<=-0.69)
      {
        st=false;
        Playermove.instance.MoveSpeed = 6;
      }
        // The step that meets the limit still rotates once more after clearing the flag.
        map.transform.RotateAround(zb.transform.position, new Vector3(0, 0, -1), 2.0f);
    }
      if (rt == true)
    {
      if (z>-0.018)
      {
        rt=false;
        Playermove.instance.MoveSpeed = 6;
      }
      map.transform.RotateAround(zb.transform.position, new Vector3(0, 0, 1), 2.0f);
    }
}
public void Ro()
{
  st = true;
  z = map.transform.rotation.z;
}
public void ReRo()
{
  rt = true;
  z = map.transform.position.z;
}
}
