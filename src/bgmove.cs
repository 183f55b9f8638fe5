/*
 * Moves the background with the player once the player's x reaches x. Each move keeps the start
 * offset to the player but lags behind by the player's travel divided by speed.
 */
using UnityEngine;

public class bgmove : MonoBehaviour
{
  /// <summary>
  /// x是开始移动的位置
  /// </summary>
  public float x;
  public float length;
  public Transform player;
  public GameObject bg;
  float lengthx;
  Vector3 bgposition;

  public float position=3;
  Vector3 playerpo;
  public Vector3 Toplayerposition;
  public float speed;


  private void Start()
  {
    playerpo = player.position;
    length = GetComponent<SpriteRenderer>().bounds.size.x;
    bgposition = transform.position;
    // Offset captured at Start; move adds it back to the player position.
    Toplayerposition = transform.position - player.position;
  }
  
  private void FixedUpdate()
  {
    if (player.position.x >= x)
    {
      move();
    }
  }
  
  private void addindance()
  {

  }

  public void move()
  {
    Vector3 playermove = player.position - playerpo;
    Vector3 followPosition = player.position + Toplayerposition;
    //调整speed得到合适的速度，使输入到bg的速度合适
    bgposition = new Vector3(followPosition.x - playermove.x / speed, followPosition.y, 3);
    transform.position = bgposition;
  }
}
