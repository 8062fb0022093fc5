/*
 * Scatters prefabs from trees near the main camera, attempting at most one per frame while this
 * object has fewer than limiter children. Each attempt picks a random point, casts a ray down
 * against the ground layer, checks the hit's distance to the camera, then spawns, scales and
 * parents a random prefab and adds DestroyTree to it. Parenting each spawn here is what lets
 * childCount enforce the limit.
 */
using UnityEngine;

public class CreateGrassRock : MonoBehaviour {

	public bool forward;
	public bool treeCreate;

	public bool rockCreater;

	public GameObject[] trees;

	[SerializeField]
	private LayerMask ground;

	/// <summary>
	/// Vertical offset from the ground hit; the default of -0.1 sinks the spawn slightly.
	/// </summary>
	public float height = -0.1f;

	/// <summary>
	/// Each spawn gets a uniform scale drawn between minSize and maxSize.
	/// </summary>
	public float minSize = 2.0f;

	public float maxSize = 4.0f;

	public int limiter = 10;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// With limiter 10 and 9 children, one more spawn is allowed this frame.
		if(gameObject.transform.childCount<limiter){
			if(treeCreate==false){
				if(forward==false){
					// World z, not camera-relative, is sampled between -8 and -4. The integer y
					// offset is 0 to 4 above the camera.
					Vector3 vec=new Vector3(Camera.main.transform.position.x+Random.Range(-15.0f,15.0f),Camera.main.transform.position.y+Random.Range(0,5),Random.Range(-8.0f,-4.0f));
					RaycastHit hit;
					// Only z between -7 and -5 is accepted, so samples outside that band waste the
					// frame's attempt.
					if((vec.z<=-5.0f && vec.z>=-7.0f) && Physics.Raycast(vec,-Vector3.up,out hit,20.0f,ground)){
						float distance=Vector3.Distance(Camera.main.transform.position,hit.point);
						// For this back band any distance up to 30 is accepted.
						if(distance>=0.0f && distance<=30.0f){
							float size=Random.Range(minSize,maxSize);
							vec=new Vector3(hit.point.x,hit.point.y+height,hit.point.z);
							float rot=Random.Range(0,360);
							GameObject tree=Instantiate(trees[Random.Range(0,trees.Length)],vec,Quaternion.Euler(0,rot,0)) as GameObject;
							tree.transform.parent=gameObject.transform;
							tree.transform.localScale=new Vector3(size,size,size);
							tree.AddComponent<DestroyTree>();
							if(rockCreater==true){
								// Rocks replace the y-only rotation with a random rotation on all
								// three axes.
								tree.transform.rotation=Quaternion.Euler(Random.Range(0,360),Random.Range(0,360),Random.Range(0,360));
							}
						}
					}
				} else{
					Vector3 vec=new Vector3(Camera.main.transform.position.x+Random.Range(-15.0f,15.0f),Camera.main.transform.position.y+Random.Range(0,5),Random.Range(0f,4.0f));
					RaycastHit hit;
					// The forward band accepts z from 1 to 3 out of the 0 to 4 sampled.
					if((vec.z<=3.0f && vec.z>=1.0f) && Physics.Raycast(vec,-Vector3.up,out hit,20.0f,ground)){
						float distance=Vector3.Distance(Camera.main.transform.position,hit.point);
						// Unlike the back band, hits closer than 15 units to the camera are
						// rejected.
						if(distance>=15.0f && distance<=30.0f){
							float size=Random.Range(minSize,maxSize);
							vec=new Vector3(hit.point.x,hit.point.y+height,hit.point.z);
							float rot=Random.Range(0,360);
							GameObject tree=Instantiate(trees[Random.Range(0,trees.Length)],vec,Quaternion.Euler(0,rot,0)) as GameObject;
							tree.transform.parent=gameObject.transform;
							tree.transform.localScale=new Vector3(size,size,size);
							tree.AddComponent<DestroyTree>();
							if(rockCreater==true){
								tree.transform.rotation=Quaternion.Euler(Random.Range(0,360),Random.Range(0,360),Random.Range(0,360));
							}
						}
					}
				}
			} else{
				// When treeCreate is set, z is sampled from 3 to 7 and only the 4 to 6 band is
				// accepted, with the same 15 to 30 distance window.
				Vector3 vec=new Vector3(Camera.main.transform.position.x+Random.Range(-15.0f,15.0f),Camera.main.transform.position.y+Random.Range(0,5),Random.Range(3.0f,7.0f));
				RaycastHit hit;
				if((vec.z<=6.0f && vec.z>=4.0f) && Physics.Raycast(vec,-Vector3.up,out hit,20.0f,ground)){
					float distance=Vector3.Distance(Camera.main.transform.position,hit.point);
					if(distance>=15.0f && distance<=30.0f){
						float size=Random.Range(minSize,maxSize);
						vec=new Vector3(hit.point.x,hit.point.y+height,hit.point.z);
						float rot=Random.Range(0,360);
						GameObject tree=Instantiate(trees[Random.Range(0,trees.Length)],vec,Quaternion.Euler(0,rot,0)) as GameObject;
						tree.transform.parent=gameObject.transform;
						tree.transform.localScale=new Vector3(size,size,size);
						tree.AddComponent<DestroyTree>();
						if(rockCreater==true){
							tree.transform.rotation=Quaternion.Euler(Random.Range(0,360),Random.Range(0,360),Random.Range(0,360));
						}
					}
				}
			}
		}
	}

}
