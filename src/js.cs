/*
 * Acts as the player's ground probe: each physics step it casts a 0.01-unit ray downward and sets
 * Playermove's js flag and "down" animation from what it touches.
 */
using UnityEngine;

public class js : MonoBehaviour
{
  public Transform rig;
  // Use this for initialization
  void Start()
  {
    rig = gameObject.transform;
  }

  // Update is called once per frame
  void FixedUpdate()
{
      RaycastHit2D hit = Physics2D.Raycast(gameObject.transform.position, -Vector2.up, 0.01f);

      if (hit == true)
      {
        // A zero distance means the ray began inside a collider; that counts as standing and sets
        // spstart, js and down.
        if (hit.distance == 0)
        {
          Playermove.instance.spstart = true;
          gameObject.GetComponentInParent<Playermove>().js = true;
          gameObject.GetComponentInParent<Playermove>().anmove.SetBool("down", true);
        }
        // Springs, help objects and monsters clear js on the shared instance; a float surface only
        // clears down while the player is falling.
        if (hit.collider.tag == "spring")
        {
          Playermove.instance.js = false;
          
        }
        if (hit.collider.tag == "help")
        {
          Playermove.instance.js = false;
        }
        if (hit.collider.tag == "float")
        {
          if (Playermove.instance.rig.velocity.y < 0 )
          {
            gameObject.GetComponentInParent<Playermove>().anmove.SetBool("down", false);
          }
          

        }
        if (hit.collider.tag == "monster")
        {
          Playermove.instance.js = false;
        }
      }
}
}
