/*
 * A hat that links itself to a Yukkuri master on Start. It can be dragged and thrown through the
 * MoveRoom on the camera's parent. It sells for 2 in a GomiBako trigger and is destroyed by
 * FireBall2 instances while unparented.
 */
using UnityEngine;

public class Hat : MonoBehaviour {

	public int myNumber;
	public GameObject myMaster;
	private bool osoraFlag, sold;

	// Use this for initialization
	void Start () {
		if (myMaster != null) {
			if (myMaster.tag == "Yukkuri") {
				myMaster.GetComponent<YukkuriMove2>().myHat = gameObject;
				myMaster.GetComponent<YukkuriMove2>().kanjouTime = -30;
			}
		}
	}

	void FixedUpdate() {
		if (osoraFlag) {
			if (Input.GetMouseButton (0)) {
				Vector3 mousePos = Input.mousePosition;
				mousePos.z++;
				GetComponent<Rigidbody> ().velocity = (Camera.main.ScreenToWorldPoint (mousePos) - this.transform.position + Camera.main.transform.forward * 0.5f) * 10;
			} else {
				Camera.main.transform.parent.GetComponent<MoveRoom> ().osoraFlag = false;
				osoraFlag = false;
				this.transform.parent = null;
				GetComponent<Rigidbody> ().velocity = Camera.main.transform.forward * 10;
			}
		}
	}

	/// <summary>
	/// Uses the same carry rules as other pickups: no right button, within 6 units and pickMode.
	/// The click then starts a drag if the hat is already carried, or requests carrying if no
	/// request is pending.
	/// </summary>
	void OnMouseDown2 () {
		if (!Input.GetMouseButton(1)) {
			if (Vector3.Distance (Camera.main.transform.position, transform.position) <= 6) {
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

	void OnTriggerStay(Collider col) {
		if (col.gameObject.tag == "GomiBako" && !sold) {
			// sold stops a second payment if OnTriggerStay runs again before the deferred Destroy
			// removes the hat.
			sold = true;
			PlayerPrefs.SetFloat ("money", PlayerPrefs.GetFloat ("money") + 2);
			GameObject summonObj = Instantiate (Camera.main.transform.GetComponent<YukkuriSpawn> ().DeathSound01, transform.position, transform.rotation) as GameObject;
			summonObj.transform.position = summonObj.transform.position;
			Destroy (gameObject);
		}
	}

	void OnTriggerEnter(Collider col) {
		if (transform.parent == null) {
			if (col.gameObject.tag == "FireBall") {
				// Only objects named FireBall2(Clone), the name Unity gives an instantiated
				// FireBall2, destroy the hat.
				if (col.gameObject.name == "FireBall2(Clone)") {
					Destroy (gameObject);
				}
			}
		}
	}
}
