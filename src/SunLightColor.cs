/*
 * Copies the color of the Light child under the Sky object onto this light every frame, so both
 * share one tint.
 */
using UnityEngine;

public class SunLightColor : MonoBehaviour {

	private Light myLight;
	private Light skyLight;

	// Use this for initialization
	void Start () {
		myLight = GetComponent<Light>();
		skyLight = GameObject.FindWithTag("Sky").transform.Find("Light").GetComponent<Light>();
	}
	
	// Update is called once per frame
	void Update () {
		myLight.color = skyLight.color;
	}
}
