/*
 * Runs a conch sequence driven by rotation and height. Once start is set, it tilts 2 degrees per
 * frame to 90, then moves along its local right axis until y reaches 10. There it spawns ten
 * bullets in one frame and then sets the vanish trigger.
 */
using UnityEngine;
using System.Collections;

public class conch : MonoBehaviour
{
  public GameObject bullet;
  public GameObject bullet_c;
  public bool start;
  public bool fire_s;

  void Start()
  {
    fire_s = true;
  }
  private void Update()
  {
    if (gameObject.transform.eulerAngles.z < 90 && start)
    {
      Stand();
    }
    if (gameObject.transform.eulerAngles.z >= 90 && gameObject.transform.position.y < 10)
    {
      Up();
    }
    if (gameObject.transform.eulerAngles.z >= 90 && gameObject.transform.position.y >= 10 && fire_s == true)
    {
      fire();
    }
    // After firing, this trigger is set every frame; the object is removed only through vanish,
    // which waits 3 s, decrements work.mo and destroys it.
    if(fire_s==false)
    {
      gameObject.GetComponent<Animator>().SetTrigger("vanish");
    }
    
  }
  public void Stand()
{
  gameObject.transform.Rotate(new Vector3(0, 0, 2));
}
  public void Up()
  {
    gameObject.transform.Translate(Vector3.right * 5 * Time.deltaTime);
  }
  public void fire()
  {
    int i = 0;
    for (; i < 10; i++)
    {
      bullet = Instantiate(bullet_c);
      // Each bullet is offset by a random 0 to 5 units on x and y from the conch.
      bullet.transform.position = new Vector3(gameObject.transform.position.x+Random.Range(0f,5f), gameObject.transform.position.y+Random.Range(0f,5f), gameObject.transform.position.z);
    }
    // The loop always reaches 10, so fire runs only once.
    if(i>=10)
    {
      fire_s=false;
    }
  }
  public void vanish()
  {
    StartCoroutine(van());
  }
  IEnumerator van()
  {
    yield return new WaitForSeconds(3.0f);
    work.mo--;
    Destroy(gameObject);
  }
}
