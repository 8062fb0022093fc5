/*
 * Spawns a copy of sphereObj at this object's position, tags it, and passes its size, yukkuriSize
 * and this object as master to the copy's DestroySphere. A new one spawns only when the previous
 * one is gone and the wait has run out.
 */
using UnityEngine;

public class EventSphere : MonoBehaviour {

	float sphereTime;
	public float maxSphereTime = 3.0f;
	public GameObject sphereObj;
	GameObject sphere;
	public string tagName;

	public float yukkuriSize = 999.0f;
	public float size = 1.0f;
	// Use this for initialization
	void Start () {
		// A random first delay keeps several emitters from spawning at the same moment.
		sphereTime = Random.Range(0.0f, maxSphereTime);
	}
	
	// Update is called once per frame
	void Update () {
		// Hat-tagged objects emit only when unparented or parented directly to the main camera.
		if (gameObject.tag != "Hat" || 
		    (gameObject.tag == "Hat" && transform.parent==null) || 
		    (gameObject.tag == "Hat" && transform.parent!=null && transform.parent == Camera.main.transform))
		{
		if (sphereTime <= 0 && sphere == null)
		{
				// The next wait is between one and two times maxSphereTime, for example 3 to 6
				// seconds with the default.
				sphereTime = Random.Range(maxSphereTime, maxSphereTime*2.0f);
				sphere = (GameObject)Instantiate(sphereObj, transform.position, transform.rotation);
				sphere.tag = tagName;
				sphere.GetComponent<DestroySphere>().yukkuriSize = yukkuriSize;
				sphere.GetComponent<DestroySphere>().myMaster = gameObject;
				sphere.GetComponent<DestroySphere>().limitSize = size;
		}
		else
		{
			sphereTime -= Time.deltaTime;
		}
		}
	}
}
