using UnityEngine;
public class firemove : MonoBehaviour
{
  public float dietime;
  public float speed;
  // Use this for initialization
  void Start()
  {
    // Lifetime is forced to 2 s over the inspector value.
    dietime = 2;
  }

  // Update is called once per frame
  void Update()
{
  gameObject.transform.Translate(Vector2.right * speed * Time.deltaTime);
  Destroy();
}
  void Destroy()
{
  Destroy(gameObject, dietime);
}
}
