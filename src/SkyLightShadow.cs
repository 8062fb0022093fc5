/*
 * Turns this light's shadows off while the sky hour is 18 or later or 6.5 or earlier, and back to
 * hard shadows in daytime.
 */
using UnityEngine;

public class SkyLightShadow : MonoBehaviour {
	
	private bool shadow;
	private Light myLight;
	private TOD_Sky todSky;
	
	void Start () {
		myLight = GetComponent<Light>();
		todSky = GameObject.FindWithTag("Sky").GetComponent<TOD_Sky>();
	}
	
	void Update () {
		if(todSky.Cycle.Hour <= 6.5f || todSky.Cycle.Hour >= 18) {
			if(myLight.shadows != LightShadows.None) {
				shadow = true;
				myLight.shadows = LightShadows.None;
			}
		} else if(shadow) {
			shadow = false;
			myLight.shadows = LightShadows.Hard;
		}
	}
}
