/*
 * Shows a GUI prefab while the player is inside this trigger: entering spawns it and leaving
 * destroys it.
 */
using UnityEngine;

public class DoorTrigger : MonoBehaviour {
	public GameObject guiObj;
	GameObject guiGobj;
	// Use this for initialization
	void Start () {
		
	}
	
	void OnTriggerExit(Collider col)
    {
		if (guiGobj != null)
		{
			if (col.gameObject.tag == "Player")
			{
				Destroy(guiGobj);
			}
		}
	}
    void OnTriggerEnter(Collider col)
    {
		// The null check keeps several player colliders entering from spawning duplicates.
		if (guiGobj == null)
		{
			if (col.gameObject.tag == "Player")
			{
				guiGobj = Instantiate(guiObj) as GameObject;
				guiGobj.transform.position = guiGobj.transform.position;
			}
		}
    }
}
