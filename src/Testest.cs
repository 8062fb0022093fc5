/*
 * On Android the first tap fetches the current activity; from then on each frame posts a task to
 * its UI thread that adds the frame's Time.deltaTime (read on the main thread) to castTime and, at
 * 2 seconds, resets it and calls the static castTestTest on a native class.
 */
using UnityEngine;

public class Testest : MonoBehaviour {
	
	private float castTime;
	private AndroidJavaClass unity;
	private AndroidJavaObject activity;
	private bool switchon = false;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// for android
		if(!switchon) {
			if(Input.GetMouseButtonDown(0)) {
				unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				activity = unity.GetStatic<AndroidJavaObject>("currentActivity");
				// switchon stops later taps from fetching the activity again once one was found.
				if(activity != null)
					switchon = true;
			}
		}
		// 中身
		float deltaTime = Time.deltaTime;
		if(activity != null)
			activity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
		{
			if(castTime >= 2.0f) {
				AndroidJavaClass gameClass = new AndroidJavaClass("jp.gr.jave_conf.jalviza.myapplication.AndroidNativeActivity");
				castTime = 0;
				gameClass.CallStatic("castTestTest");
			} else {
				castTime += deltaTime;
			}
		}));
	}
}
