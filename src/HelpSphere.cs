/*
 * Grows the object by 10% every 0.1 seconds and destroys it once its x scale exceeds size. Growing
 * from 1 past 10 takes 25 steps.
 */
using UnityEngine;

public class HelpSphere : MonoBehaviour {

	public GameObject owner;
	private float sizeTime;
	public float size = 10;

	// Update is called once per frame
	void Update () {
		if (sizeTime <= 0) {
			sizeTime = 0.1f;
			transform.localScale *= 1.1f;
			if (transform.localScale.x > size) {
				Destroy (gameObject);
			}
		} else {
			sizeTime -= Time.deltaTime;
		}
	}
}
