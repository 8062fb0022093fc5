using UnityEngine;

public class Furin : MonoBehaviour {
	AudioSource audioS;
	TOD_Sky todSky;
	// Use this for initialization
	void Start () {
		audioS = GetComponent<AudioSource>();
		todSky = GameObject.FindWithTag("Sky").GetComponent<TOD_Sky>();
		audioS.volume = 0;
	}
	
	// Update is called once per frame
	void Update () {
		int mon = todSky.Cycle.Month;
		if (mon == 7 || mon == 8)
		{
			if (audioS.volume<1.0f)
			{
				audioS.volume = 1.0f;
			}
		}
		else
		{
			if (audioS.volume>0)
			{
				audioS.volume-=Time.deltaTime;
			}
		}
	}
}
