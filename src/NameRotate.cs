/*
 * Each frame this copies the main camera's rotation so the object always faces the same way as the
 * camera.
 */
using UnityEngine;

public class NameRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.rotation = Camera.main.transform.rotation;
	}
}
