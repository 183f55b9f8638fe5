/*
 * Moves a 2D body. Each physics step sets the horizontal speed from the Horizontal axis, and Jump
 * sets the upward speed only while js is true.
 */
using UnityEngine;

public class Playermove : MonoBehaviour
{
  public static Playermove instance;
  public float MoveSpeed = 6;
  public float JumpSpeed = 10;
  public bool js;
  public bool spstart;
  public Animator anmove;
  public Rigidbody2D rig;

  void Awake()
  {
    instance = this;
    anmove = GetComponent<Animator>();
    rig = GetComponent<Rigidbody2D>();
  }

  void FixedUpdate()
  {
    rig.velocity = new Vector2(Input.GetAxis("Horizontal") * MoveSpeed, rig.velocity.y);
    if (js && Input.GetButton("Jump"))
    {
      rig.velocity = new Vector2(rig.velocity.x, JumpSpeed);
      // Clearing js means a held Jump button lifts the body once, until js is set to true again.
      js = false;
    }
  }
}
