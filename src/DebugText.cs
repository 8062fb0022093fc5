/*
 * Shows once at start, in this object's UI Text, either the vSync count or the target frame rate,
 * depending on vSync.
 */
using UnityEngine;
using UnityEngine.UI;
public class DebugText : MonoBehaviour {

	Text text;
	public bool vSync;
	// Use this for initialization
	void Start () {
		text = GetComponent<Text>();
		if (vSync)
		{
			text.text = "vSync = " + QualitySettings.vSyncCount;
		}
		else
		{
			text.text = "FrameRate = " + Application.targetFrameRate;
		}
	}
}
