/*
 * A toolbar button that, on Start, sends its pickup mode and touch number to YukkuriSpawn and the
 * Player's MoveRoom, then hides its panel (child 0). OnClick toggles the panel. Update closes it
 * once an active ItemIcons object is found.
 */
using UnityEngine;

public class Icons : MonoBehaviour {

	public int myTouchNumber;
	public bool myPickupMode;
	private GameObject touchIcon;
	private float clicked;

	// Use this for initialization
	void Start () {
		transform.GetChild (0).gameObject.SetActive (false);
		Camera.main.GetComponent<YukkuriSpawn> ().pickMode = myPickupMode;
		GameObject.FindGameObjectWithTag ("Player").GetComponent<MoveRoom> ().touchMode = myTouchNumber;
	}
	
	// Update is called once per frame
	void Update () {
		if (clicked <= 0) {
			if (transform.GetChild (0).gameObject.active) {
				if (touchIcon == null) {
					touchIcon = GameObject.FindGameObjectWithTag ("ItemIcons");
				} else {
					if (touchIcon.active) {
						transform.GetChild (0).gameObject.SetActive (false);
					}
				}
			}
		} else {
			clicked -= Time.deltaTime;
		}
	}

	public void OnTouchOver() {
		Camera.main.transform.parent.SendMessage ("Clicked");
	}
	
	public void OnClick () {
		// Holds off the auto-close in Update for 0.1 seconds so that this click's toggle stays in
		// effect.
		clicked = 0.1f;
		if (!transform.GetChild (0).gameObject.active) {
			transform.GetChild (0).gameObject.SetActive (true);
		} else {
			transform.GetChild (0).gameObject.SetActive (false);
		}
	}
}
