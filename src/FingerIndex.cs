using UnityEngine;

public class FingerIndex : MonoBehaviour {

	float moveTime;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		moveTime += Time.deltaTime;
		if (moveTime >= 0.8f)
		{
			moveTime = 0;
		}
       if (moveTime<0.4)
       {
    		transform.localRotation = Quaternion.Euler(0, 0, 40);
       }
       else if (moveTime < 8.0f)
       {
			transform.localRotation = Quaternion.Euler(30, 0, 40);
       }
	}
}
