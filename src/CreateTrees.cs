/*
 * Runs in one of two modes chosen by yukkuriCreator. Tree mode spawns tree01 at random ground
 * points 7 to 30 units from the camera while the child count is below limiter. Spawner mode uses a
 * timer to drop a reimu or marisa prefab on the ground below this object.
 */
using UnityEngine;

public class CreateTrees : MonoBehaviour {

	public GameObject TsuuchiObj;

	private float yukkuriTime;
	private int nowCount;

	public bool yukkuriCreator;
	public GameObject reimu;
	public GameObject marisa;

	public bool rockCreater;

	public GameObject tree01;

	[SerializeField]
	private LayerMask ground;

	public float height = -0.1f;

	public float minSize = 2.0f;

	public float maxSize = 4.0f;

	public int limiter = 10;

	// Use this for initialization
	void Start () {
		nowCount=GameObject.FindGameObjectsWithTag("Yukkuri").Length;
		// Update clamps this to 3 on its first frame, so the first spawner attempt comes after
		// about 3 seconds.
		yukkuriTime+=6+GameObject.FindGameObjectsWithTag("Yukkuri").Length*200;
	}
	
	// Update is called once per frame
	void Update () {

		if(yukkuriCreator==false){
			if(transform.childCount<limiter){
				// Samples within 30 units of the camera on x and z and up to 9 units above it.
				Vector3 vec=new Vector3(Camera.main.transform.position.x+Random.Range(-30.0f,30.0f),Camera.main.transform.position.y+Random.Range(0,10),Camera.main.transform.position.z+Random.Range(-30.0f,30.0f));
				RaycastHit hit;
				if(Physics.Raycast(vec,-Vector3.up,out hit,100.0f,ground)){
					float distance=Vector3.Distance(Camera.main.transform.position,hit.point);
					if(distance>=7.0f && distance<=30.0f){
						float size=Random.Range(minSize,maxSize);
						vec=new Vector3(hit.point.x,hit.point.y+height,hit.point.z);
						float rot=Random.Range(0,360);
						GameObject tree=Instantiate(tree01,vec,Quaternion.Euler(0,rot,0)) as GameObject;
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
			// The clamp caps every wait at 3 seconds, including the count*5 reset below.
			if(yukkuriTime>3){
				yukkuriTime=3;
			}
			if(yukkuriTime<=0.0f){
				// An attempt needs a 1 in 3 roll, this spawner more than 40 units from the camera,
				// fewer than limiter Yukkuri, and the same Yukkuri count as was recorded at the
				// last attempt or at Start.
				if(Random.Range(0,3)==1 && Vector3.Distance(transform.position,Camera.main.transform.position)>40.0f && GameObject.FindGameObjectsWithTag("Yukkuri").Length<limiter && nowCount==GameObject.FindGameObjectsWithTag("Yukkuri").Length){
					Vector3 vec=transform.position+Vector3.up;
					RaycastHit hit;
					if(Physics.Raycast(vec,-Vector3.up,out hit,100.0f,ground)){
						float distance=Vector3.Distance(Camera.main.transform.position,hit.point);
						if(distance>=8.0f && distance<=60.0f){
							vec=new Vector3(hit.point.x,hit.point.y,hit.point.z);
							int kind=Random.Range(0,2);
							if(kind==0){
								// In spawner mode tree01 is reused as the slot for the chosen
								// prefab.
								tree01=reimu;
							} else{
								tree01=marisa;
							}
							Instantiate(tree01,vec,transform.rotation);
						}
					}
				}
				// With 4 Yukkuri this gives 20, which the clamp cuts to 3. With none it is 0, so
				// another attempt comes on the next frame.
				yukkuriTime=GameObject.FindGameObjectsWithTag("Yukkuri").Length*5;
				nowCount=GameObject.FindGameObjectsWithTag("Yukkuri").Length;
			} else{
				yukkuriTime-=Time.deltaTime;
			}
		}
	}
}
