/*
 * Loads the scene named in sceneName when a Player-tagged collider enters.
 */
using UnityEngine;

public class SceneChanger : MonoBehaviour {
	public string sceneName;


	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag == "Player"){
			Application.LoadLevel(sceneName);
		}
	}
}
