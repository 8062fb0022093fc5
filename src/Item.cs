/*
 * Toggles a gun. The first click spawns it at half scale as a child of the main camera at a fixed
 * local pose, and the next click destroys it.
 */
using UnityEngine;

public class Item : MonoBehaviour {

	public int nowWeapon;
	public GameObject gun;
	public GameObject weapon;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnClick() {
		if (nowWeapon == 0) {
			nowWeapon = 1;
			weapon = Instantiate (gun) as GameObject;
			weapon.transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
			weapon.transform.parent = Camera.main.transform;
			weapon.transform.localPosition = new Vector3 (0.03f, -0.04f, 0.07f);
			weapon.transform.localRotation = Quaternion.Euler (270, 0, 0);
		} else {
			nowWeapon = 0;
			if (weapon != null) {
				Destroy (weapon);
			}
		}
	}
}
