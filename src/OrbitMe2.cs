/*
 * The orbit camera of the hand scene's player: while the left button drags, the player turns with
 * the pointer and the main camera tilts, within minimumTilt..maximumTilt degrees. HandAction turns
 * it off while a hand holds something.
 */
using UnityEngine;

public class OrbitMe2 : MonoBehaviour {

	public float rotationSpeed = 4.0f;
	public float minimumTilt = -30.0f;
	public float maximumTilt = 30.0f;
	float rotationY;

	void Update () {
		if (Input.GetMouseButton(0) && !Input.GetMouseButton(1))
		{
			transform.Rotate(0, Input.GetAxis("Mouse X") * rotationSpeed, 0, Space.World);
			rotationY = Mathf.Clamp(rotationY - Input.GetAxis("Mouse Y") * rotationSpeed, minimumTilt, maximumTilt);
			Camera.main.transform.localRotation = Quaternion.Euler(rotationY, 0, 0);
		}
	}
}
