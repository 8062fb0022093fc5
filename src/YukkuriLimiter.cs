/*
 * On Android only, this object's Text is set to x60.
 */
using UnityEngine;
using UnityEngine.UI;

public class YukkuriLimiter : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (Application.platform == RuntimePlatform.Android) {
			GetComponent<Text>().text = "x60";
		}
	}
}
