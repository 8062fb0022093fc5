/*
 * Optionally gives this sound object a random pitch, then destroys it once its clip length in
 * seconds has passed.
 */
using UnityEngine;

public class DestroySound : MonoBehaviour {

	public bool pitchChange;
	// Use this for initialization
	void Start () {
		if (pitchChange)
		{
			GetComponent<AudioSource>().pitch = Random.Range(0.5f, 1.2f);
		}
		Destroy(gameObject, GetComponent<AudioSource>().clip.length);
	}
}
