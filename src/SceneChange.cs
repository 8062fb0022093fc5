/*
 * A click either saves the sky's current hour and loads sceneName, or, when optionObj is set,
 * plays a sound and toggles a single spawned copy of optionObj.
 */
using UnityEngine;

public class SceneChange : MonoBehaviour {

	public string sceneName;
	public GameObject optionObj;
	private GameObject option;

	void Start () {
	
	}

	public void OnTouchOver () {
		Camera.main.transform.parent.SendMessage("Clicked");
	}
	public void OnClick () {
		if(optionObj == null) {
			PlayerPrefs.SetFloat("hour", GameObject.FindWithTag("Sky").GetComponent<TOD_Sky>().Cycle.Hour);
			Application.LoadLevel(sceneName);
		} else {
			GetComponent<AudioSource>().Play();
			if( option == null ) {
				option = (GameObject)Instantiate(optionObj);
			} else {
				Destroy(option);
			}
		}
	}
}
