using UnityEngine;

public class WaterRotate : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
		if (Camera.main.transform.position.y < transform.position.y) {
			transform.rotation = Quaternion.Euler (0, transform.eulerAngles.y, 180);
		} else {
			transform.rotation = Quaternion.Euler (0, transform.eulerAngles.y, 0);
		}
	}
}
