/*
 * The weather numbers of YukkuriSub.reqWeather (0 to 6) that the creatures react to.
 */
public class StageManager {

	public static class Weather {
		public const int Cloudy = 1;
		public const int Rain = 2;
		public const int Storm = 5;
	}
}
