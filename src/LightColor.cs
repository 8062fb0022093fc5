/*
 * Makes this light follow the color of the Light child under the object tagged Sky, copied every
 * frame.
 */
using UnityEngine;

public class LightColor : MonoBehaviour
{
	Light myLight;
	Light skyLight;
	// Use this for initialization
	void Start ()
	{
		myLight = GetComponent<Light> ();
		skyLight = GameObject.FindGameObjectWithTag ("Sky").transform.Find("Light").GetComponent<Light>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		myLight.color = skyLight.color;
	}
}
