/*
 * A creature's search sphere, kept for reuse: it grows by a tenth each frame up to limitSize, then
 * shrinks back to 0.1 and deactivates until its master shows it again. myMaster is the creature
 * that sent it.
 */
using UnityEngine;

public class DestroySphere2 : MonoBehaviour {

	public GameObject myMaster;
	public float limitSize = 1.0f;

	void Update () {
		transform.localScale *= 1.1f;
		if (transform.localScale.x > limitSize)
		{
			transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
			gameObject.SetActive(false);
		}
	}
}
