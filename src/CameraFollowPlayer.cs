/*
 * Keeps this name tag over the creature it follows, height units above it.
 */
using UnityEngine;

public class CameraFollowPlayer : MonoBehaviour {

	public GameObject follow;
	public float height;

	void LateUpdate () {
		if (follow != null)
		{
			transform.position = follow.transform.position + Vector3.up * height;
		}
	}
}
