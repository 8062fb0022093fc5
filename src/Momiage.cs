/*
 * A twitching, shrinking piece: unless single, its tip bone gets random velocity kicks whose
 * strength comes from an energy value that starts at 200 to 499 and falls by 5 per second.
 * Independently, every 5 seconds it shrinks to 90%, and it is destroyed below 0.14 scale or on
 * touching a GomiBako trigger. OnMouseDown2 and FixedUpdate form a pick-up handshake with
 * MoveRoom: the piece first asks to be carried through reqCarryObj; a later click while it is
 * carryObj starts dragging, and releasing the button throws it forward.
 */
using UnityEngine;

public class Momiage : MonoBehaviour {
	
	float moveOkTime;
	Rigidbody rootRigid;
	Rigidbody tipRigid;
	float energy;
	public bool single;
	float scale;
	float foodTime;
	
	bool osoraFlag;
	
	void Start () {
		
		if(single == false){
			rootRigid = GetComponent<Rigidbody>();
			tipRigid = transform.Find("MomiageBone04L").GetChild(0).GetChild(0).GetComponent<Rigidbody>();
			energy = Random.Range(200,500);
		}
	}
	
	void FixedUpdate(){
		if(osoraFlag){
			if(Input.GetMouseButton(0)){
        		Vector3 pos = Input.mousePosition;
				pos.z = pos.z + 1f;
        		// The target is 1 unit in front of the camera under the cursor, plus 0.5 along the
        		// camera's forward axis; velocity is ten times the gap, so the piece closes on the
        		// target quickly without teleporting.
        		GetComponent<Rigidbody>().velocity = (Camera.main.ScreenToWorldPoint(pos) - transform.position + Camera.main.transform.forward * 0.5f) * 10f;
			}else{
				// Letting go clears both flags, detaches the piece from its parent and launches it
				// at 10 units per second along the camera's view.
				Camera.main.transform.parent.GetComponent<MoveRoom>().osoraFlag = false;
				osoraFlag = false;
				transform.parent = null;
				GetComponent<Rigidbody>().velocity = Camera.main.transform.forward * 10f;
			}
		}
	}
	
	void Update () {
		if(single == false){
			if(moveOkTime <= 0){
				// The vertical spread is a tenth of the horizontal, so kicks are mostly sideways;
				// a new wait of 0.01 to 0.3 s is then drawn.
				tipRigid.velocity = energy * new Vector3(Random.Range(-moveOkTime,moveOkTime),Random.Range(-moveOkTime / 10f, moveOkTime / 10f),Random.Range(-moveOkTime,moveOkTime));
				moveOkTime = Random.Range(0.01f,0.3f);
			}else{
				moveOkTime -= Time.deltaTime;
			}
			
			if(energy > 0){
				energy -= Time.deltaTime * 5f;
			}
		}
		
		if(transform.localScale.x < 0.14f){
			Destroy(gameObject);
		}
		
		// At scale 0.2 the shrinks give 0.18, 0.162, 0.146 and then 0.131, so the piece disappears
		// about 20 seconds later.
		if(foodTime > 5){
			foodTime = 0;
			transform.localScale *= 0.9f;
		}else{
			foodTime += Time.deltaTime;
		}
	}
	
	public void OnMouseDown2(){
		// Needs the right mouse button up, the camera within 6 units and YukkuriSpawn's pickMode
		// on.
		if(!Input.GetMouseButton(1) && Vector3.Distance(Camera.main.transform.position,transform.position) <= 6f && Camera.main.transform.GetComponent<YukkuriSpawn>().pickMode == true){
			if(Camera.main.transform.parent.GetComponent<MoveRoom>().carryObj == gameObject){
				osoraFlag = true;
				Camera.main.transform.parent.GetComponent<MoveRoom>().osoraFlag = true;
			}else{
				// Only one request is held at a time; a pending one from another object is never
				// overwritten.
				if(Camera.main.transform.parent.GetComponent<MoveRoom>().reqCarryObj == null){
					Camera.main.transform.parent.GetComponent<MoveRoom>().reqCarryObj = gameObject;
				}
			}
		}
	}
	
	void OnTriggerStay(Collider col){
		if(col.gameObject.tag == "GomiBako"){
			// Plays the death sound by spawning its prefab at this position just before the piece
			// is removed.
			GameObject obj = (GameObject)Instantiate (Camera.main.transform.GetComponent<YukkuriSpawn>().DeathSound01,transform.position, transform.rotation);
			obj.transform.position = obj.transform.position;
			Destroy(gameObject);
		}
	}
}
