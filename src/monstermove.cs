/*
 * Patrols a monster back and forth: Update moves it along x at speed, and timing, repeated every
 * timemove seconds, flips the sprite and reverses direction. Touching a "ver"-tagged trigger
 * destroys that object and kills the monster.
 */
using UnityEngine;
using System.Collections;

public class monstermove : MonoBehaviour
{
  public float speed = 2;
  public int moveDir = 1;
  public Vector2 xy;
  public float timemove;
  public float ro = 180;
  public static monstermove instance;
  public Object parcl;
  public SpriteRenderer colora;

  private void Awake()
  {
    instance = this;
  }

  // Use this for initialization
  void Start()
  {
    colora = gameObject.GetComponent<SpriteRenderer>();
    xy = Vector2.left;
    InvokeRepeating("timing", timemove,timemove);
  }

  // Update is called once per frame
  void Update()
{
  // With xy left and moveDir 1 it walks left first, e.g. speed 2 covers 2 units per second.
  gameObject.transform.Translate(xy * speed * moveDir * Time.deltaTime);
}
  public void OnTriggerStay2D(Collider2D collision)
{
  if (collision.tag == "ver")
  {
    Parcl();
    Destroy(collision.gameObject);
  }
}
  void timing()
  {
    if (GetComponent<SpriteRenderer>().flipX == false)
      {
        GetComponent<SpriteRenderer>().flipX = true;
      }
    else {
      GetComponent<SpriteRenderer>().flipX = false;
      }
    moveDir = -moveDir;

  }
  public void Parcl()
  {
    Object particles = Instantiate(parcl, gameObject.transform.position, Quaternion.identity);
    // Shrinks x and y by 0.1 and sets the z scale to 0.
    gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x - 0.1f, gameObject.transform.localScale.y - 0.1f, 0);
    // Stopping movement and disabling the collider prevent further moves and hits while it fades;
    // the monster and particles are destroyed after 1 second.
    speed = 0;
    gameObject.GetComponent<Collider2D>().enabled = false;
    StartCoroutine(Fade());
    Destroy(particles, 1);
    Destroy(gameObject,1);
  }
  IEnumerator Fade()
  {
    // Alpha drops by 0.02 per frame, so a full fade takes 50 frames; the 1-second Destroy may end
    // it first.
    while (colora.color.a > 0) 
    { 
      yield return null;
      colora.color = new Color(255, 255, 255, colora.color.a-0.02f);
    }
  }
  IEnumerator ParclColor(Color par)
  {
    while (par.a > 0)
    {
      yield return null;
      par = new Color(255, 255, 255, par.a - 0.02f);
    }
  }
}
