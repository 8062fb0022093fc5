/*
 * Grows this object by 10% per frame until its x scale passes limitSize, then destroys it or, with
 * dontDestroy, resets it to 0.1 and deactivates it for reuse. For example, from 0.1 with limitSize
 * 1 it takes 25 frames. A limitSize of -999 turns growth off and binds myMaster to the main
 * camera.
 */
using UnityEngine;

public class DestroySphere : MonoBehaviour {

	public float limitSize = 1.0f;
	public bool dontDestroy;
	public float yukkuriSize;
	public GameObject myMaster;
	public string voiceType;
	public int voiceHealth;
	// Use this for initialization
	void Start () {
		if (limitSize == -999)
		{
			myMaster = Camera.main.gameObject;
		}
	}

	// Update is called once per frame
	void Update () {
		if (limitSize != -999)
		{
			transform.localScale *= 1.1f;
			if (transform.localScale.x > limitSize)
			{
				
				if (!dontDestroy)Destroy(gameObject);
				else
				{
					transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
					gameObject.SetActive(false);
				}
			}
		}
	}
}
