/*
 * Holds inspector values for a position and an object, and exposes the last-awakened instance
 * through instance.
 */
using UnityEngine;

public class Delivery : MonoBehaviour
{
    public float x;
    public float y;
    public GameObject gb;
    public Transform po;

    public static Delivery instance;
    public void Awake()
    {
        instance=this;
    }
    public void battery()
    {

    }
}
