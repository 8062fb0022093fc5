/*
 * Fades the attached AudioSource up while the left mouse button is held and down otherwise,
 * destroying the object once silent.
 */
using UnityEngine;

public class RainSound : MonoBehaviour {

	AudioSource audioS;

	// Use this for initialization
	void Start () {

		audioS = GetComponent<AudioSource>();
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (Input.GetMouseButton(0)) {

			// bring the volume up
			if (audioS.volume < 1) {
				// At 0.4 per second, a full fade takes 2.5 seconds.
				audioS.volume += Time.deltaTime * .4f;
			}
		
		} else {
		
			audioS.volume -= Time.deltaTime * .4f;
			
			if (audioS.volume <= 0) {
			
				Destroy(gameObject);
			
			}
		
		}
	
	}
}
