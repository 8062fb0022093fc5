/*
 * Matches the camera's background color to the fog color every frame, so cleared areas blend into
 * the fog.
 */
using UnityEngine;

public class SkyColor : MonoBehaviour {

	private Camera myCamera;
	private Light lightSky;

	// Use this for initialization
	void Awake () {
		myCamera = GetComponent<Camera>();
	}
	
	// Update is called once per frame
	void Update () {
		myCamera.backgroundColor = RenderSettings.fogColor;
	}
}
