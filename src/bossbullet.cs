/*
 * Flies straight toward where the object named by name stood at Start, at speed units per second;
 * Update schedules its destruction dietime seconds ahead.
 */
using UnityEngine;

public class bossbullet : MonoBehaviour
{
  public Vector2 playerpo;
  public Vector2 ve;
  public float speed;
  public float dietime=2;
  public string name;
  void Start()
  {
    playerpo = GameObject.Find(name).transform.position;
    Vector2 bos = gameObject.transform.position;
    ve = (playerpo - bos).normalized;
  }

  void Update()
{
  gameObject.transform.Translate(ve * speed * Time.deltaTime);
  Destroy(gameObject, dietime);
}
}
