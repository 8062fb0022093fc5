/*
 * While the sky's weather is Storm, this spawns one copy of rainObj at the house's position and
 * destroys it when the weather changes. The rain field prevents duplicate copies.
 */
using UnityEngine;

public class MyHouse : MonoBehaviour {
	TOD_Weather todWeather;
	public GameObject rainObj;
	GameObject rain;
	// Use this for initialization
	void Start () {
		todWeather = GameObject.FindWithTag("Sky").GetComponent<TOD_Weather>();
	}
	
	// Update is called once per frame
	void Update () {
		if (todWeather.Weather == TOD_WeatherType.Storm) {
			if (rain == null) {
				rain = Instantiate(rainObj);
				rain.transform.position = transform.position;
			}
		} else if (rain != null) {
			Destroy(rain);
		}
	}
}
