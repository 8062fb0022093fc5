/*
 * Eats food placed on an offering spot, one at a time. Food that touches the trigger while none
 * is being eaten plays a sound and shrinks. Once small, its kuufuku is added and level 12 loads if
 * the total is positive.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using PathologicalGames;
using UnityStandardAssets.CrossPlatformInput;

public class Osonae : MonoBehaviour {
	public float kuufuku;
	GameObject myFood;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (myFood != null) {
			myFood.transform.localScale -= Vector3.one * Time.deltaTime * 0.1f;
			// Food shrinks by 0.1 per second, so an object at scale 1 takes about 8.5 seconds to
			// drop below 0.15.
			if (myFood.transform.localScale.x < 0.15f) {
				kuufuku += myFood.GetComponent<MoveLimitter>().kuufuku;
				if (kuufuku > 0) {
					Application.LoadLevel(12);
				}
				Destroy(myFood); 
			}
		}
	}
	
	void OnTriggerEnter(Collider col) {
		if (col.gameObject.tag == "Food" && myFood == null) {
			GetComponent<AudioSource>().Play();
			myFood = col.gameObject;
		}
	}
}
