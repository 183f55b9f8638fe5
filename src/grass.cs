/*
 * Respawns two grass objects: every 2 seconds, starting 1 second after Start, each destroyed one
 * is recreated from creatgrass at its original position.
 */
using UnityEngine;

public class grass : MonoBehaviour
{
  public GameObject grass1;
  public GameObject grass2;
  public GameObject creatgrass;

  public Vector3 gr1;
  public Vector3 gr2;
  // Use this for initialization
  void Start()
  {
    // Positions are read at Start, so grass1 and grass2 must exist then.
    gr1 = grass1.transform.position;
    gr2 = grass2.transform.position;

    InvokeRepeating("CreatGrass", 1, 2f);
  }

  // Update is called once per frame
  void Update()
  {

  }
  void CreatGrass()
  {

    if (grass1 == null)
      grass1 = Instantiate(creatgrass, gr1, Quaternion.identity);

    if (grass2 == null)
      grass2 = Instantiate(creatgrass, gr2, Quaternion.identity);

  }
}
