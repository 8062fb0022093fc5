/*
 * Loads the scene at build index 1 whenever OnClick is called.
 */
using UnityEngine;

public class Return : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnClick() {

		Application.LoadLevel(1);
	}
}
