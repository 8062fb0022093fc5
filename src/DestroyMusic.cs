using UnityEngine;

public class DestroyMusic : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(gameObject);
	}
	//musicFlag
	//0はbgm専 1は効果音専
	// Update is called once per frame
	void Update () {
		if (PlayerPrefs.GetInt("musicFlag") != 0 || Application.loadedLevel == 0)
		{
			if (Application.loadedLevel == 0)
			{
			}
		}
	}
}
