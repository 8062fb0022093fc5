/*
 * Moves an unparented object. With kikyuu set it floats like a balloon: it hops up off nearby
 * ground, drifts toward a random point that changes every 2 to 4 seconds, and sinks once it is
 * more than 2 units above the camera. Otherwise it eases to face world forward. The Rigidbody is
 * cached only for kikyuu, which is the only case that uses it.
 */
using UnityEngine;

public class Hanabi : MonoBehaviour {

	[SerializeField]
	private LayerMask ground;
	public bool kikyuu;
	private float kikyuuMoveTime;
	private float kikyuuRotTime;
	private Rigidbody rigid;
	public Vector3 kikyuuTargetPos;

	// Use this for initialization
	void Start () {
		if (kikyuu) {
			rigid = GetComponent<Rigidbody>();
			kikyuuTargetPos = transform.position + Vector3.forward * Random.Range (-10, 10) + Vector3.right * Random.Range (-10, 10);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (transform.parent == null) {
			if (kikyuu) {
				if (kikyuuMoveTime <= 0) {
					if (transform.position.y > Camera.main.transform.position.y + 2) {
						rigid.velocity = Vector3.up * -1;
					} else {
						RaycastHit hit;
						// Ground within 2.5 units below gives a short hop upward, at speed 3 if
						// child 0 holds more than two children and 2 otherwise.
						if (Physics.SphereCast (transform.position, 0.1f, Vector3.down, out hit, 2.5f, ground)) {
							kikyuuMoveTime = Random.Range (0.1f, 0.2f);
							rigid.constraints = RigidbodyConstraints.None;
							if (transform.GetChild (0).childCount > 2) {
								rigid.velocity = Vector3.up * 3;
							} else {
								rigid.velocity = Vector3.up * 2;
							}
						} else {
							kikyuuMoveTime = Random.Range (0.5f, 1);
							// In the air, height is frozen and the push is twice the offset, so a
							// target 5 units away gives a force of 10.
							rigid.constraints = RigidbodyConstraints.FreezePositionY;
							rigid.AddForce ((kikyuuTargetPos - transform.position)* 2);
						}
					}
				} else {
					kikyuuMoveTime -= Time.deltaTime;
				}
				if (kikyuuRotTime <= 0) {
					kikyuuTargetPos = transform.position + Vector3.forward * Random.Range (-10, 10) + Vector3.right * Random.Range (-10, 10);
					kikyuuRotTime = Random.Range (2f, 4f);
				} else {
					kikyuuRotTime -= Time.deltaTime;
				}
				transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (kikyuuTargetPos - transform.position), 0.06f);
			} else {
				transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation(Vector3.forward), 0.1f);
			}
		} else {
			if (kikyuu) {
				rigid.constraints = RigidbodyConstraints.None;
			}
		}
	}
}
