/*
 * While a Player-tagged collider is inside this trigger, the renderers of the children of the
 * sibling "_00Obj" are hidden and the main camera's orthographic size is set to 3; leaving
 * restores them and sets size 5.
 */
using UnityEngine;

public class Genkan : MonoBehaviour {
	Transform hideObj;
	int childNumber;
	bool nowHide;
	bool requestHide;
	void Start () {
		hideObj=transform.parent.Find("_00Obj");
		childNumber=hideObj.childCount;
	}

	void Update () {
		// Work runs only when the request differs from the applied state, so the loops run once
		// per enter or exit.
		if(requestHide!=nowHide){
			if(requestHide==true){
				for(int i=0;i<childNumber;i++){
					hideObj.GetChild(i).GetComponent<MeshRenderer>().enabled=false;
				}
				Camera.main.orthographicSize=3;
			}else{
				for(int i=0;i<childNumber;i++){
					hideObj.GetChild(i).GetComponent<MeshRenderer>().enabled=true;
				}
				Camera.main.orthographicSize=5;
			}
			nowHide=requestHide;
		}
	}
	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag=="Player"){
			requestHide=true;
		}
	}
	void OnTriggerExit(Collider col){
		if(col.gameObject.tag=="Player"){
			requestHide=false;
		}
	}
}
