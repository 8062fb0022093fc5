/*
 * Connects a ColorPicker to the Camera on this object by writing and reading its background color.
 */
using UnityEngine;

public class CameraBgColor : MonoBehaviour {

	void OnSetColor (Color color) {
		GetComponent<Camera>().backgroundColor = color;
	}

	void OnGetColor (ColorPicker picker) {
		picker.NotifyColor (GetComponent<Camera>().backgroundColor);
	}
}
