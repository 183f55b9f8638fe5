/*
 * At Start, creates a copy of obje unless an object tagged "sounds" already exists.
 */
using UnityEngine; 
public class TestMusice2 : MonoBehaviour 
{ 
	public GameObject obje;
	private GameObject obj;
	
	void Start () 
	{ 
		obj=GameObject.FindGameObjectWithTag("sounds");
		if(obj == null)
		{
			obj=Instantiate(obje);
		}
	}
} 
