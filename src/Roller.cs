/*
 * A component with nonzero masterSpeed only sets its sound pitch from it; one left at zero turns
 * its own Rigidbody each frame by its parent Roller's masterSpeed.
 */
using UnityEngine;

public class Roller : MonoBehaviour {
	
	public float masterSpeed;
	private Roller roller;
	private AudioSource audioS;
	private Rigidbody rigidB;

	void Start () {
		if(masterSpeed == 0) {
			roller = transform.parent.GetComponent<Roller>();
			rigidB = GetComponent<Rigidbody>();
		} else {
			audioS = GetComponent<AudioSource>();
		}
	}

	void Update () {
		if(masterSpeed == 0) {
			rigidB.MoveRotation(rigidB.rotation * Quaternion.Euler(0,roller.masterSpeed,0));
		} else {
			// Pitch is a tenth of the speed, so masterSpeed 10 plays at normal pitch 1.
			audioS.pitch = masterSpeed / 10;
		}
	}
}
