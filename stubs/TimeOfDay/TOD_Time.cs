// Stand-in for the Time of Day package's TOD_Time: advances the TOD_Sky clock on its GameObject with game time,
// one day taking DayLengthInMinutes, rolling hour -> day -> month -> year with real month lengths.
using System;
using UnityEngine;

public class TOD_Time : MonoBehaviour {
	public float DayLengthInMinutes = 5f;

	void Update() {
		TOD_Sky sky = GetComponent<TOD_Sky>();
		if (sky == null || DayLengthInMinutes <= 0) return;
		TOD_Cycle c = sky.Cycle;
		c.Hour += Time.deltaTime / (DayLengthInMinutes * 60f) * 24f;
		while (c.Hour >= 24f) {
			c.Hour -= 24f;
			c.Day++;
			if (c.Day > DateTime.DaysInMonth(Math.Max(1, Math.Min(9999, c.Year)), Math.Max(1, Math.Min(12, c.Month)))) {
				c.Day = 1;
				c.Month++;
				if (c.Month > 12) {
					c.Month = 1;
					c.Year++;
				}
			}
		}
	}
}
