// Stand-in for the Time of Day package's TOD_Weather and TOD_WeatherType: holds the current weather.
using UnityEngine;

public enum TOD_WeatherType {
	Clear,
	Storm,
	Fog
}

public class TOD_Weather : MonoBehaviour {
	public TOD_WeatherType Weather = TOD_WeatherType.Clear;
}
