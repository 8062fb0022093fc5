/*
 * Holds public width, height and FPS settings; its Update does nothing.
 */
using UnityEngine;

public class WebCameraController : MonoBehaviour {

	public int Width = 1920;
	public int Height = 1080;
	public int FPS = 30;

	void Update () {
	}
}
