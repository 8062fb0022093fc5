/*
 * Sets the weather each frame from the TOD_Sky calendar. Snow shows all day in December and
 * January, and in November only after hour 17.5 or before 5.5. June turns on rain and storm
 * weather, hides the sun and halves the fog distance. Every other month restores clear weather,
 * the sun and the original fog.
 */
using UnityEngine;

public class WetherObj : MonoBehaviour {
	private TOD_Sky todSky;
	private TOD_Weather todWeather;
	private GameObject snow;
	private GameObject rain;
	private GameObject sun;
	private float orijinalFogDist;

	// Use this for initialization
	void Start () {
		todSky = GameObject.FindWithTag ("Sky").GetComponent<TOD_Sky>();
		todWeather = GameObject.FindWithTag ("Sky").GetComponent<TOD_Weather>();
		sun = GameObject.FindWithTag ("Sky").transform.Find ("Sun").gameObject;

		snow = transform.Find ("SnowObj").gameObject;
		rain = transform.Find ("RainObj").gameObject;

		snow.SetActive (false);
		rain.SetActive (false);
		// Captured in Start, before Update can halve it, so leaving June restores the scene's
		// value.
		orijinalFogDist = RenderSettings.fogEndDistance;
	}
	
	// Update is called once per frame
	void Update () {
		int month = todSky.Cycle.Month;
		if (month == 11) {
			if (todSky.Cycle.Hour > 17.5f || todSky.Cycle.Hour < 5.5f) {
				snow.SetActive (true);
			} else {
				snow.SetActive (false);
			}
		}else if (month == 12 || month == 1) {
			snow.SetActive (true);
		} else {
			snow.SetActive (false);
		}

		if (month == 6) {
			rain.SetActive (true);
			todWeather.Weather = TOD_WeatherType.Storm;
			sun.SetActive (false);
			RenderSettings.fogEndDistance = orijinalFogDist / 2f;
		} else {
			rain.SetActive (false);
			todWeather.Weather = TOD_WeatherType.Clear;
			sun.SetActive (true);
			RenderSettings.fogEndDistance = orijinalFogDist;
		}
	}
}
