using UnityEngine;

public class WindowLight : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}

}
