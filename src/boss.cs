/*
 * Runs a boss fight: each physics step the boss faces the player, and while not hurt it shoots at
 * a player within 20 units and sometimes lunges. Hits from "sounds"-tagged triggers cost one hp
 * per hurt state. Falling hp switches single shots to a three-way spread, knocks off the trash
 * pieces and, at zero, starts the death sequence.
 */
using UnityEngine;
using System.Collections;

public class boss : MonoBehaviour
{
  public int hp;
  public float speed;

  public AudioSource aud;
  public AudioClip fire;

  public GameObject gam;
  public GameObject[] trash;
  public GameObject player;
  public GameObject bullet;
  public GameObject bullet_c;
  public float forth;
  public float add;
  public float firetime;
  public float intervaltime = 1.5f;
  private float distance;
  private float side;
  public bool hurt;
  public bool c_hp;
  public GameObject help;
  void Start()
  {
    hp = 8;
    player = GameObject.Find("player");
    firetime = 0.0f;
    add = 1;
    aud = gameObject.GetComponent<AudioSource>();
  }

  void FixedUpdate()
  {
    distance = Vector2.Distance(gameObject.transform.position, player.transform.position);
    // side becomes a facing sign: −1 when the player is more than 1 unit to the right, otherwise
    // 1.
    side = (gameObject.transform.position - player.transform.position).x;
    if (side < 0 && Mathf.Abs(side) > 1)
    {
      gameObject.GetComponent<SpriteRenderer>().flipX = true;
      side = -1;
    }
    else
    {
      gameObject.GetComponent<SpriteRenderer>().flipX = false; side = 1;
    }
    if (!hurt)
    {
      firebullet();
      BossMove();
    }
    else if (hurt)
    {
      gameObject.GetComponent<Animator>().SetBool("hurt", true);
    }
    clear();
    if (hp <= 0)
      dead();
  }

  public void fire_1()
  {
    bullet = Instantiate(bullet_c);
    bullet.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, -2);
  }
  public void fire_2()
  {
    float angle = -18;
    for (int a = 0; a < 3; a++)
    {
      bullet = Instantiate(bullet_c);
      bullet.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, -2);
      bullet.transform.eulerAngles = new Vector3(0.0f, 0.0f, angle);
      angle += 18;

    }
  }
  public void firebullet()
{
  if (distance < 20 && hp > 4)
  {
    // firetime is set to now plus the interval and then checked against firetime plus the
    // interval, so shots are 2 × intervaltime apart: with 1.5, near 1.5 s, 4.5 s, 7.5 s.
    if (Time.time > firetime + intervaltime)
    {
      fire_1();
      aud.Play();
      firetime = Time.time + intervaltime;
      

      add++;
    }
  }
  else if (distance < 20 && hp <= 4)
  {
    if (Time.time > firetime + intervaltime)
    {
      fire_2();
      aud.Play();
      firetime = Time.time + intervaltime;
      add++;
    }
  }
}
  public void BossMove()
{
  // add counts shots from 1, so this holds after the 9th, 19th and later multiples-of-ten shots.
  // Until the next shot, a move2 and move pair starts on every step: speed becomes 5 after 1 s and
  // 0 after 2.5 s, and forth = side sends the boss toward the player.
  if (add % 10 == 0)
  {
    StartCoroutine(move2());
    if (speed == 5)
    {
      gameObject.transform.Translate(Vector3.left * forth * speed * Time.deltaTime);
    }
    StartCoroutine(move());
  }
}
  public void OnTriggerStay2D(Collider2D collision)
{
  if (collision.gameObject.tag == "sounds")
  {
    hurt = true;
    // c_hp limits damage to one hp per hurt state, because this trigger callback runs on every
    // step of contact.
    if (c_hp == false)
    {
      hp--;
      c_hp = true;
    }
    Destroy(collision.gameObject);
  }
}
  public void clear()
{
  // Below 6, 4 and 2 hp, the matching trash piece slides away from the player (the last one
  // vertically) and is destroyed a second later, after which this check skips it.
  if (hp < 6 && trash[0] != null)
  {
    trash[0].gameObject.transform.Translate(Vector2.left * -side * 2 * Time.deltaTime);
    StartCoroutine(destroyLater(trash[0], 1));
  }
  if (hp < 4 && trash[1] != null)

  {
    trash[1].gameObject.transform.Translate(Vector2.left * -side * 2 * Time.deltaTime);
    StartCoroutine(destroyLater(trash[1], 1));
  }
  if (hp < 2 && trash[2] != null)

  {
    trash[2].gameObject.transform.Translate(Vector2.up * side * 2 * Time.deltaTime);
    StartCoroutine(destroyLater(trash[2], 1));
  }
}
  public void dead()
{
  hurt = true;
  work.mo = 2;
  gameObject.GetComponent<Animator>().SetTrigger("dead");
  gameObject.transform.Translate(Vector2.up * 1.5f * Time.deltaTime);
}
  public void Cleaning()
  {
    // Replaces the clip on the shared source, so later shots in firebullet also play fire.
    aud.clip = fire;
    aud.Play();
  }
  public void Gam()
{
  Instantiate(gam).transform.position = new Vector2(1.1f, -1.5f);
  help.gameObject.SetActive(true);
}
  public void coat()
{
  // Only this method clears hurt and c_hp; until it runs the boss neither attacks nor loses more
  // hp.
  gameObject.GetComponent<Animator>().SetBool("hurt", false);
  hurt = false;
  c_hp = false;
}

  IEnumerator move()
{
  yield return new WaitForSeconds(2.5f);
  speed = 0;
  intervaltime = 1.5f;
}
  IEnumerator move2()
{
  yield return new WaitForSeconds(1);
  speed = 5;
  forth = side;
}
  IEnumerator destroyLater(GameObject target, float time)
{
  yield return new WaitForSeconds(1);
  Destroy(target);
}

}
