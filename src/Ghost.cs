/*
 * A creature that moves by physics, can be dragged and thrown, and becomes food when its health
 * runs out. While alive, Update hops it toward a target on a random timer. The target is an
 * attacked object, the master of a Bed trigger it entered, or a random nearby point. It also runs
 * a despawn timer. OnMouseDown2 and FixedUpdate share osoraFlag with the MoveRoom on the camera's
 * parent to drag it under the mouse and throw it on release.
 */
using UnityEngine;

public class Ghost : MonoBehaviour {

	public float myHealth = 20;
	public float maxTime = 6;
	public float minTime = 1;
	public bool fish;
	public float moveSpeed = 200;
	public float jumpPower = 200;
	private float swimTime;
	public bool kienai;
	public AudioClip animalEat;
	public bool attack;
	public GameObject kyoufuObj;
	private GameObject sphere;
	private GameObject attackObj;
	private GameObject targetObj;
	private float moveTime;
	private float destroyTime;
	private Vector3 targetPos;
	private Rigidbody myRigid;
	private bool osoraFlag;

	// Use this for initialization
	void Start () {
		myRigid = GetComponent<Rigidbody>();
	}

	void FixedUpdate() {
		if (osoraFlag) {
			if (Input.GetMouseButton (0)) {
				Vector3 mousePos = Input.mousePosition;
				mousePos.z++;
				// The bumped z puts the mouse point 1 unit from the camera, so the goal is about
				// 1.5 units ahead. Velocity is ten times the gap, so 0.2 units off gives speed 2.
				myRigid.velocity = (Camera.main.ScreenToWorldPoint (mousePos) - this.transform.position + Camera.main.transform.forward * 0.5f) * 10;
			} else {
				// Releasing the button clears both flags, detaches the object and throws it
				// forward at speed 10.
				Camera.main.transform.parent.GetComponent<MoveRoom> ().osoraFlag = false;
				osoraFlag = false;
				this.transform.parent = null;
				myRigid.velocity = Camera.main.transform.forward * 10;
			}
		}
	}

	// Update is called once per frame
	void Update () {
		// Destroyed when it falls 30 units below the camera, or when it is dead while tagged
		// Mezamashi. Other dead ones become food below.
		if (transform.position.y < Camera.main.transform.position.y - 30 || (myHealth <= 0 && gameObject.tag == "Mezamashi")) {
			Destroy (gameObject);
		}
		if (myHealth > 0) {
			// A maxTime of 999 or more turns off wandering and the despawn timer. In that case
			// health drops to 0 once the x scale falls below 0.3.
			if (maxTime < 999) {
				if (transform.parent == null && !kienai) {
					// Counts only while unparented and without kienai. Clicks and Yukkuri
					// collisions reset it, so 60 seconds without them removes the object.
					destroyTime += Time.deltaTime;
				}
				if (destroyTime > 60) {
					Destroy (gameObject);
				}
				if (moveTime <= 0) {
					moveTime = Random.Range (minTime, maxTime);
					// The rotation below faces away from targetPos, so this push along -forward
					// hops the object toward the target.
					myRigid.AddForce (-transform.forward * moveSpeed + Vector3.up * jumpPower);
					if (targetObj != null) {
						if (attackObj == null) {
							targetPos = targetObj.transform.position;
						}
					} else {
						if (attackObj == null) {
							targetPos = transform.position + Vector3.forward * Random.Range (-10, 10) + Vector3.right * Random.Range (-10, 10);
						}
					}
					if (attackObj != null) {
						targetPos = attackObj.transform.position;
					}
					// Only one kyoufuObj sphere exists at a time. A new one spawns only after the
					// previous one is destroyed and compares equal to null.
					if (kyoufuObj != null && sphere == null) {
						sphere = Instantiate (kyoufuObj, transform.position, transform.rotation) as GameObject;
						sphere.tag = "Kyoufu";
						sphere.GetComponent<DestroySphere> ().limitSize = 4;
						sphere.GetComponent<DestroySphere> ().myMaster = gameObject;
					}
				} else {
					if (maxTime < 999) {
						moveTime -= Time.deltaTime;
					}
				}
				if (kienai) {
					targetPos.y = transform.position.y;
				}
				transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (transform.position - targetPos), 0.1f);
			} else {
				if (transform.localScale.x < 0.3f) {
					myHealth = 0;
				}
			}
		} else {
			// Runs every frame once health is 0 or less. It switches the object to food and its
			// sound to a non-looping animalEat.
			gameObject.tag = "Food";
			GetComponent<MoveLimitter> ().food = true;
			GetComponent<MoveLimitter> ().animal = false;
			GetComponent<AudioSource> ().clip = animalEat;
			GetComponent<AudioSource> ().loop = false;

		}
	}

	/// <summary>
	/// Acts only when the right button is not held, the object is within 6 units, and pickMode is
	/// on. A click on the object MoveRoom already carries starts dragging. Otherwise the object
	/// requests to be carried unless another request is pending.
	/// </summary>
	void OnMouseDown2 () {
		if (!Input.GetMouseButton(1)) {
			if (Vector3.Distance (Camera.main.transform.position, transform.position) <= 6) {
				destroyTime = 0;

				if (Camera.main.transform.GetComponent<YukkuriSpawn> ().pickMode) {
					if (Camera.main.transform.parent.GetComponent<MoveRoom> ().carryObj == gameObject) {
						osoraFlag = true;
						Camera.main.transform.parent.GetComponent<MoveRoom> ().osoraFlag = true;
					} else {
						if (Camera.main.transform.parent.GetComponent<MoveRoom> ().reqCarryObj == null) {
							Camera.main.transform.parent.GetComponent<MoveRoom> ().reqCarryObj = gameObject;
						}
					}
				}
			}
		}
	}

	void OnCollisionEnter(Collision col) {        
		if (col.gameObject.tag == "Yukkuri") {
			if (!kienai) {
				destroyTime = 0;
				if (col.gameObject.GetComponent<YukkuriMove2> ().myType < 20) {
					// One chance in six per collision. With kienai set, and before the object
					// becomes food, the chance is one in thirty.
					if (myHealth > 0 && attack && Random.Range (0, 6) == 1) {
						attackObj = col.gameObject;
						col.gameObject.GetComponent<YukkuriMove2> ().Damage(gameObject);
					}
				}
			} else {
				if (gameObject.tag != "Food") {
					if (col.gameObject.GetComponent<YukkuriMove2> ().myType < 20) {
						if (myHealth > 0 && attack && Random.Range (0, 30) == 3) {
							attackObj = col.gameObject;
							col.gameObject.GetComponent<YukkuriMove2> ().Damage (gameObject);
						}
					}
				}
			}
		}
	}

	void OnTriggerEnter(Collider col) { 
		if (col.gameObject.tag == "Bed") {
			targetObj = col.gameObject.GetComponent<DestroySphere> ().myMaster;
		}
	}

	void OnTriggerStay(Collider col) {
		if (col.gameObject.tag == "GomiBako") {
			PlayerPrefs.SetFloat ("money", PlayerPrefs.GetFloat ("money") + 10);
			GameObject summonObj = Instantiate (Camera.main.transform.GetComponent<YukkuriSpawn> ().DeathSound01, transform.position, transform.rotation) as GameObject;
			summonObj.transform.position = summonObj.transform.position;
			Destroy (gameObject);
		} else {
			if (col.gameObject.tag == "Water" && myHealth > 0) {
				if (fish) {
					if (swimTime <= 0) {
						// Fish swim in water by pushing along -forward every 0.1 to 0.3 seconds.
						swimTime = Random.Range (0.1f, 0.3f);
						myRigid.AddForce (-transform.forward * 80 + Vector3.up * 0.1f);
					} else {
						swimTime -= Time.deltaTime;
					}
				}
			}
		}
	}
}
