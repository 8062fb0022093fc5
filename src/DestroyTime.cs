/*
 * Ends an effect object after a time: with dontDestroyTime at zero it is destroyed after desTime
 * seconds, otherwise it plays its audio and is deactivated after dontDestroyTime seconds so it can
 * be reused.
 */
using UnityEngine;

public class DestroyTime : MonoBehaviour {
	public float desTime = 3.0f;
	public bool dynamite;
	public GameObject myMaster;
	public float dontDestroyTime = 0;
	float nowDontDestroyTime = 0;
	AudioSource myAudio;

	public AudioClip aclip;//9.75追加 ○昼 ×夜
	// Use this for initialization
	void Start () {
		if (aclip!=null && PlayerPrefs.GetFloat("skyAlphaTime2") >= 1500.0f)
		{
			GetComponent<AudioSource>().clip = aclip;
			GetComponent<AudioSource>().Play();
		}

		if (dontDestroyTime == 0)
		{
			// The lifetime scales with the x scale as desTime * scale / 0.2, so desTime 3 at scale
			// 0.4 gives 6 seconds.
			if (dynamite)Destroy(gameObject, desTime / (0.2f / transform.localScale.x));
			else Destroy(gameObject, desTime);
		}
		else
		{
			myAudio = GetComponent<AudioSource>();
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (dontDestroyTime != 0)
		{
			if (nowDontDestroyTime > dontDestroyTime)
			{
				// Resetting to zero makes the next activation replay the audio, because playback
				// starts only while the timer is exactly zero.
				nowDontDestroyTime = 0;
				gameObject.SetActive(false);
			}
			else
			{
				if (nowDontDestroyTime == 0 && myAudio!=null)
				{
					myAudio.Play();
				}
				nowDontDestroyTime += Time.deltaTime;
			}
		}
	}
}
