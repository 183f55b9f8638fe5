/*
 * Spawns a copy of Image at this object's position every firetime seconds; Start makes Image the
 * prefab used.
 */
using UnityEngine;

public class fireball : MonoBehaviour
{
  public Transform pritc;
  public GameObject Image;
  public GameObject bullet_c;
  public GameObject bullet;
  public float firetime=1.5f;
  public float noww;
  void Start()
  {
    noww = 0.0f;
    bullet_c = Image;
  }
  void Update()
{
  // noww advances from 0 rather than from now, so a late start fires on consecutive frames to
  // catch up: e.g. starting at t=5 with firetime 1.5 fires on four frames in a row.
  if (Time.time > noww)
    {
      zfireball();
      noww += firetime;
    }
  }

  void DestroySelf(float time)
    {
    }
    void zfireball()//New just one bullet
{
  bullet = Instantiate(bullet_c);
  bullet.transform.position = gameObject.transform.position;
    }
  void bball()
{
  bullet = Instantiate(bullet_c);
  bullet.transform.position = gameObject.transform.position;
    }
}
