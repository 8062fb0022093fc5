using UnityEngine;

public class UnderWaterRotate : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		transform.Rotate (new Vector3 (0, 50f, 0) * Time.deltaTime);
		
		if (transform.parent.parent == Camera.main.transform && transform.parent.localPosition == Vector3.zero) {
			transform.parent.parent = Camera.main.transform.parent;
		}
	}
}
