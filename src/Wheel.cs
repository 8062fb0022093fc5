using UnityEngine;

public class Wheel : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		transform.Rotate (40f, 0, 0);
	}
}
