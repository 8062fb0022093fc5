/*
 * Picks up a Tree object, or a Ball's Tree parent, on trigger contact and holds it kinematic under
 * the first child; each frame it sets the held collider's trigger flag and drops the hold once the
 * object loses its parent.
 */
using UnityEngine;

public class YukkuriHip : MonoBehaviour {
	GameObject myObj;
	Collider myObjColl;
	Transform myMaster;

	// Use this for initialization
	void Start () {
		// Needs at least two ancestors, or this throws.
		myMaster = transform.parent.parent;
	}
	
	// Update is called once per frame
	void Update () {
		if(myObj != null){
			// The held collider is solid only while the grandparent has no parent.
			if(myMaster.parent == null){
				myObjColl.isTrigger = false;
			} else {
				myObjColl.isTrigger = true;
			}

			//if dead
			if(myObj.transform.parent == null){
				myObjColl.isTrigger = false;
				myObj.transform.localScale = Vector3.one;
				myObj = null;
			}
		}
	}

	void OnTriggerEnter(Collider col){
		// Grab only when nothing is held and the holding slot is empty.
		if(myObj == null && transform.GetChild(0).childCount == 0){
			if(col.gameObject.tag == "Tree"){
				myObj = col.gameObject;
			} else if(col.gameObject.tag == "Ball" && col.gameObject.transform.parent != null && col.gameObject.transform.parent.tag == "Tree"){
				myObj = col.gameObject.transform.parent.gameObject;
			}
			if(myObj != null){
				myObj.GetComponent<Rigidbody>().useGravity = false;
				myObj.GetComponent<Rigidbody>().isKinematic = true;
				myObjColl = myObj.transform.GetChild(0).GetComponent<Collider>();
				myObj.transform.parent = transform.GetChild(0);
				myObj.transform.localPosition = Vector3.zero;
				myObj.transform.localRotation = Quaternion.Euler(0,0,0);
				myObj.transform.localScale = Vector3.one;
				myObj.GetComponent<AudioSource>().Play();
			}
		}
	}

}
