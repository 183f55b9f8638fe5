using UnityEngine;

public class msm2 : MonoBehaviour
{
  public float speed = 2;
  private int moveDir = 1;


  public float coordinate;
  public int Range;
  public float direction;
  public int c = -1;
  public float timemove;
  // Use this for initialization
  void Start()
  {
    // Reverses every timemove seconds, so each leg is speed × timemove: 2 × 3 = 6 units.
    InvokeRepeating("time", timemove, timemove);
  }

  // Update is called once per frame
  void Update()
  {

    gameObject.transform.Translate(Vector2.left * speed * moveDir * Time.deltaTime);
  }
  void time()
  {
    moveDir = -moveDir;
  }
}
