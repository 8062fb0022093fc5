/*
 * Clicking the object plays its sound and toggles a lamp: the first click spawns lightObj as a
 * child, and the next click destroys it.
 */
using UnityEngine; //Unity

public class lampOnOff : MonoBehaviour {

	public GameObject lightObj;
	GameObject light00;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown(){
		GetComponent<AudioSource>().Play();
        if (light00 == null)
        {
            light00 = (GameObject)Instantiate(lightObj);
            light00.transform.parent = this.transform;
            light00.transform.localPosition = new Vector3(0.0f, 0.376f, 0.0f);
        }
        else {
            Destroy(light00);
        }
	}
}
