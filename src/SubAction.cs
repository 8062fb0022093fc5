/*
 * Toggles an aim mode for weapon 1: a click shows the GunTarget image, narrows the field of view
 * from 70 to 20 and moves the weapon to a sight position, and a second click reverses all three.
 */
using UnityEngine;
using UnityEngine.UI;

public class SubAction : MonoBehaviour {

	private Image gunTargetImage;
	private Item item;

	// Use this for initialization
	void Start () {
		item = transform.parent.Find("Item").GetComponent<Item>();
		gunTargetImage = transform.parent.Find("GunTarget").GetComponent<Image>();
		gunTargetImage.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		// If the held weapon disappears during aim mode, the target is hidden and the field of
		// view goes back to 70.
		if(gunTargetImage.enabled && item.weapon == null) {
			gunTargetImage.enabled = false;
			Camera.main.fieldOfView = 70;
		}
	}
	// TargetUI
	public void OnClick () {
		if(item.nowWeapon == 1) {
			if(!gunTargetImage.enabled) {
				gunTargetImage.enabled = true;
				Camera.main.fieldOfView = 20;
				item.weapon.transform.localPosition = new Vector3(0,-0.036f,0.02f);
			} else {
				gunTargetImage.enabled = false;
				Camera.main.fieldOfView = 70;
				item.weapon.transform.localPosition = new Vector3(0.03f,-0.04f,0.07f);
			}
		}
	}
}
