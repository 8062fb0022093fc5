/*
 * Grabs a "Yukkuri"-tagged object that enters this trigger, unparents it and puts the root Cow
 * into action 2 for 10 seconds. FixedUpdate then drags the object here and damages it at random
 * intervals until it is released.
 */
using UnityEngine;

public class CowEat : MonoBehaviour {

	private GameObject target;

	private Rigidbody rigidT;

	private float eatTime;

	// Use this for initialization
	void Start () {
	
	}

	void FixedUpdate(){

		if(target!=null){
			if(target.transform.parent==null){
				if(rigidT==null){
					rigidT=target.GetComponent<Rigidbody>();
				}
				// Velocity proportional to the offset, so a gap of 0.5 units gives a speed of 5
				// toward this object.
				rigidT.velocity=(transform.position-target.transform.position)*10.0f;
				if(eatTime<=0.0f){
					eatTime=Random.Range(0.5f,3.0f);
					target.GetComponent<YukkuriMove2>().Damage(gameObject);
					// Once the target's x scale is above 0.2, each bite has a 1 in 6 chance of
					// letting it go.
					if(target.transform.localScale.x>0.2f && Random.Range(0,6)==1){
						target=null;
						rigidT=null;
					}
				} else{
					eatTime-=Time.deltaTime;
				}
			} else{
				target=null;
				rigidT=null;
			}
		} else if(rigidT!=null){
			rigidT=null;
		}

	}

	void OnTriggerEnter(Collider col){

		if(target==null){
			if(col.gameObject.tag=="Yukkuri"){
				target=col.gameObject;
				target.transform.parent=null;
				transform.root.GetComponent<Cow>().nowAction=2;
				transform.root.GetComponent<Cow>().actionTime=10.0f;
				transform.root.GetComponent<Cow>().animator.SetInteger("AnimInt",2);
			}
		}

	}

}
