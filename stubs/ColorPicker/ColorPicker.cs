// Stand-in for the color picker package's ColorPicker: when it starts it asks its receiver for the current color
// (OnGetColor(this), answered through NotifyColor), and a picked color goes to the receiver as OnSetColor(Color).
// The host picks a color with Host.PickColor.
using UnityEngine;

public class ColorPicker : MonoBehaviour {
	public GameObject receiver;
	internal Color color = Color.white;

	void Start() {
		if (receiver != null) receiver.SendMessage("OnGetColor", this);
	}

	public void NotifyColor(Color color) {
		this.color = color;
	}

	internal void Pick(Color color) {
		this.color = color;
		if (receiver != null) receiver.SendMessage("OnSetColor", color);
	}
}
