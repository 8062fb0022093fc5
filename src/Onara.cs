/*
 * Holds a public myMaster reference; Start and Update do nothing.
 */
using UnityEngine;

public class Onara : MonoBehaviour {
	public GameObject myMaster;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
