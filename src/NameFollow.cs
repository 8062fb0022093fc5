/*
 * Component with no behaviour: Start and Update both have empty bodies.
 */
using UnityEngine;

public class NameFollow : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
