/*
 * Forwards a touch to the main camera's parent as a Clicked message.
 */
using UnityEngine;

public class TouchEventTrigger : MonoBehaviour {

	public void OnTouchOver () {
		Camera.main.transform.parent.SendMessage ("Clicked");
	}

}
