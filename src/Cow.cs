/*
 * Drives a cow that picks a random idle, walk or kick action every 5 to 10 seconds and hops toward
 * a point. In scene 1 it only plays animation state 3. In scenes above 2 it walks or runs back
 * toward the main camera. Touching a "Yukkuri"-tagged object makes that object its target and
 * switches the cow to action 2. CowEat sets nowAction, actionTime and the animator on this
 * component from outside.
 */
using UnityEngine;

public class Cow : MonoBehaviour {

	private Rigidbody rigid;

	public Animator animator;

	public int nowAction = 0;//0.stay 1.walk 2.kick 3.run

	public float actionTime;

	private float moveTime;

	private Vector3 targetPos;

	private int scenenum;

	private GameObject target;

	// Use this for initialization
	void Start () {

		scenenum = Application.loadedLevel;
		
		animator = GetComponent<Animator>();

		rigid = GetComponent<Rigidbody>();

		// && binds tighter than ||, so the cow is destroyed when CarNumber is 0 in scene 1 or in
		// any scene above 2.
		if(scenenum>2 && PlayerPrefs.GetInt("CarNumber")==0 || scenenum==1 && PlayerPrefs.GetInt("CarNumber")==0){
			Destroy(gameObject);
		}

	}
	
	// Update is called once per frame
	void Update () {
		if(scenenum!=1){
			if(actionTime<=0.0f){
				actionTime=Random.Range(5.0f,10.0f);
				// The integer Random.Range excludes its upper bound, so this gives only 0, 1 or 2,
				// and run (3) comes only from the camera check below.
				nowAction = Random.Range(0,3);
				animator.SetInteger("AnimInt",nowAction);
				// Integer offsets of -20 to 19 on world x and z.
				targetPos=transform.position+Vector3.forward*Random.Range(-20,20)+Vector3.right*Random.Range(-20,20);
			} else{
				actionTime-=Time.deltaTime;
			}

			// A target only steers the cow while it is within 10 units and is dropped once it is
			// farther away.
			if(target!=null){
				if(Vector3.Distance(transform.position,target.transform.position)<=10.0f){
					targetPos=target.transform.position;
				} else{
					target=null;
				}
			}

			// This check runs every frame and overrides the random action: beyond 10 units from
			// the camera the cow walks, and beyond 15 it runs.
			if(scenenum>2 && Vector3.Distance(transform.position,Camera.main.transform.position)>10.0f){
				if(Vector3.Distance(transform.position,Camera.main.transform.position)>15.0f){
					nowAction = 3;
					animator.SetInteger("AnimInt",nowAction);
					targetPos=Camera.main.transform.position;
				} else{
					nowAction = 1;
					animator.SetInteger("AnimInt",nowAction);
					targetPos=Camera.main.transform.position;
				}
			}

			if(nowAction>=1){
				// Flattening y keeps the turn a pure yaw, and the deltaTime factor makes it
				// gradual.
				targetPos.y=transform.position.y;
				transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.LookRotation(targetPos-transform.position),1.0f*Time.deltaTime);
			}

			if(nowAction==1 || nowAction==3){
				if(moveTime<=0.0f){
					// A new hop impulse is given only when the cow is not falling faster than 0.1,
					// at most every 0.1 seconds.
					if(rigid.velocity.y>=-0.1f){
						moveTime=0.1f;
						if(nowAction==1){
							rigid.velocity=transform.forward*2.0f+Vector3.up*0.5f;
						} else{
							rigid.velocity=transform.forward*5.0f+Vector3.up*1.0f;
						}
					} else{
						moveTime-=Time.deltaTime;
					}
				} else{
					moveTime-=Time.deltaTime;
				}
			}

		} else{
			animator.SetInteger("AnimInt",3);
		}

	}

	void OnCollisionEnter(Collision col){

		if(col.gameObject.tag=="Yukkuri"){
			target=col.gameObject;
			nowAction=2;
			animator.SetInteger("AnimInt",nowAction);
		}

	}

	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag=="Yukkuri"){
			target=col.gameObject;
			nowAction=2;
			animator.SetInteger("AnimInt",nowAction);
		}
	}

}
