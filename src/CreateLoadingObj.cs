/*
 * Moves this object left at 80 units per second while it carries a random model as a child. Once
 * the camera has passed it by more than 50 units on x, the object jumps ahead of the car or cow
 * object and drops the model, so the next Update spawns a fresh one.
 */
using UnityEngine;

public class CreateLoadingObj : MonoBehaviour {

	public GameObject[] model;

	private GameObject obj;

	private GameObject car;

	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("CarNumber")==0){
			car=GameObject.Find("Car");
		} else{
			car=GameObject.Find("Cow");
		}
		GetComponent<Rigidbody>().velocity=Vector3.left*80.0f;
	}
	
	// Update is called once per frame
	void Update () {
		if(obj==null){
			obj=Instantiate(model[Random.Range(0,model.Length)]) as GameObject;
			obj.transform.position=transform.position;
			obj.transform.parent=transform;
		}
		if(Camera.main.transform.position.x-50.0f>transform.position.x){
			Vector3 vec=transform.position;
			// The new x is an integer 10 to 299 units beyond the followed object.
			vec.x=car.transform.position.x+Random.Range(10,300);
			transform.position=vec;
			Destroy(obj);
		}
	}

}
