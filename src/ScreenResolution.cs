/*
 * Picks a quality level from the saved shadow setting in Awake, quits on Escape off Android, and
 * holds a resolution-lowering step keyed by the saved kaizoudo value.
 */
using UnityEngine;

public class ScreenResolution : MonoBehaviour {
	
	void Awake () {
		// Any positive shadow value picks Fast; zero, which GetInt returns when the key was never
		// saved, or a negative value picks Fastest.
		if(PlayerPrefs.GetInt("shadow") > 0 ) {
			if(QualitySettings.currentLevel != QualityLevel.Fast) {
				QualitySettings.currentLevel = QualityLevel.Fast;
			}
		} else {
			if(QualitySettings.currentLevel != QualityLevel.Fastest) {
				QualitySettings.currentLevel = QualityLevel.Fastest;
			}
		}
	}
	void Start () {
		// The scaling below runs only when the loaded level index is above 99999.
		if (Application.loadedLevel > 99999) {
			float scale = 1.0f;
			// Each mode caps the height at maxPixel and keeps the aspect ratio: a 1920 by 1080
			// screen in mode 0 gets cap 700, scale 700/1080, about 0.648, so roughly 1244 by 700.
			if(PlayerPrefs.GetInt("kaizoudo") == 0) {
				float maxPixel = 360.0f;
				if(Screen.height > 800.0f) {
					maxPixel = 700.0f;
				}
				if(Screen.height > maxPixel) {
					scale = maxPixel / Screen.height;
					if(scale > 1.0f) {
						scale = 1.0f;
					}
					int width = (int)((float)Screen.width * scale);
					int height = (int)((float)Screen.height * scale);
					// The last argument is the preferred refresh rate, 15.
					Screen.SetResolution(width, height, true, 15);
				}
			} else if (PlayerPrefs.GetInt("kaizoudo") == -1) {
				float maxPixel = 200.0f;
				if(Screen.height > 600.0f) {
					maxPixel = 400.0f;
				}
				if(Screen.height > maxPixel) {
					scale = maxPixel / Screen.height;
					if(scale > 1.0f) {
						scale = 1.0f;
					}
					int width = (int)((float)Screen.width * scale);
					int height = (int)((float)Screen.height * scale);
					Screen.SetResolution(width, height, true, 15);
				}
			} else if (PlayerPrefs.GetInt("kaizoudo") == 1) {
				float maxPixel = 1000.0f;
				if(Screen.height > maxPixel) {
					scale = maxPixel / Screen.height;
					if(scale > 1.0f) {
						scale = 1.0f;
					}
					int width = (int)((float)Screen.width * scale);
					int height = (int)((float)Screen.height * scale);
					Screen.SetResolution(width, height, true, 15);
				}
			}
		}
	}
	void Update () {
		if(Application.platform != RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape)) {
			Application.Quit();
		}
	}
}
