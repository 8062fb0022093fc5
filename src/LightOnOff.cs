/*
 * Switches this light on at night and off by day, or off whenever the camera is more than dist
 * away, using the hour of the TOD_Sky tagged Sky. A sibling named Ray, found only when the parent
 * has exactly two children, follows the light.
 */
using UnityEngine;

public class LightOnOff : MonoBehaviour
{
	public bool player;
	int level;
	GameObject ray;
	public float dist = 10;
	public bool interiorLight;
	Light myLight;
	TOD_Sky todSky;
	// Use this for initialization
	void Start ()
	{
		myLight = GetComponent<Light> ();
		todSky = GameObject.FindWithTag ("Sky").GetComponent<TOD_Sky> ();
		if (transform.parent.childCount == 2) {
			ray = transform.parent.Find ("Ray").gameObject;
		}
		if (player) {
			level = Application.loadedLevel;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Lights marked player act only in scene index 3, which is read once in Start.
		if (!player || (player && level == 3)) {
			if (Vector3.Distance (transform.position, Camera.main.transform.position) <= dist) {
				// Night is up to 5.5 h, or from 18.5 h for interior lights and from 19 h
				// otherwise.
				if (todSky.Cycle.Hour <= 5.5f || (interiorLight && todSky.Cycle.Hour >= 18.5f) || (!interiorLight && todSky.Cycle.Hour >= 19)) {
					myLight.enabled = true;
					if (ray != null) {
						ray.SetActive (true);
					}
				} else {
					myLight.enabled = false;
					if (ray != null) {
						ray.SetActive (false);
					}
				}
			} else {
				myLight.enabled = false;
				if (ray != null) {
					ray.SetActive (false);
				}
			}
		}
	}
}
