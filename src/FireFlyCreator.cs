/*
 * Keeps a firefly effect as a child of this object only in clear weather at night, at hours up to
 * 5 or from 19. It creates the effect once when these conditions hold and destroys it otherwise.
 * Both sky components come from the object tagged Sky.
 */
using UnityEngine;

public class FireFlyCreator : MonoBehaviour {

    public GameObject fireWorksObj;
    GameObject fireFlies;
    TOD_Sky todSky;
    TOD_Weather todWeather;

	// Use this for initialization
	void Start ()
    {
        todWeather = GameObject.FindWithTag("Sky").GetComponent<TOD_Weather>();
        todSky = GameObject.FindWithTag("Sky").GetComponent<TOD_Sky>();
	}
	
	// Update is called once per frame
	void Update ()
    {

        // For example, clear weather at hour 4.5 creates the effect, while hour 12 or any
        // non-clear weather destroys it.
        if ((todWeather.Weather == TOD_WeatherType.Clear && todSky.Cycle.Hour <= 5) || (todWeather.Weather == TOD_WeatherType.Clear && todSky.Cycle.Hour >= 19))
        {
            if (fireFlies == null)
            {
                fireFlies = (GameObject)Instantiate(fireWorksObj);
                fireFlies.transform.position = transform.position;
                // Parenting makes the effect follow this object and be destroyed along with it.
                fireFlies.transform.parent = transform;
            }
        }
        else
        {
            if (fireFlies != null)
            {
                Destroy(fireFlies);
            }
        }
	}
}
