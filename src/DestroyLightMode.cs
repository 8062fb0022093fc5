/*
 * When the saved shadow setting is -1 or lower, destroys this object or, if mymesh is assigned,
 * only hides that mesh.
 */
using UnityEngine;

public class DestroyLightMode : MonoBehaviour {

	public MeshRenderer mymesh;
	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetInt("shadow") <= -1)
		{
			if (mymesh==null)Destroy(gameObject);
			else mymesh.enabled = false;
		}
	}
}
