/*
 * Marks an item that the hands can hold: the joint that holds it, its ammunition (object, count,
 * fire interval), its type, and whether it is a hat or an accessory that a creature can wear.
 */
using UnityEngine;

public class CatchItem : MonoBehaviour {

	public SpringJoint myJoint;
	public GameObject ammoObj;
	public int maxAmmoNum;
	public int ammoNum;
	public float maxFireTime;
	public int itemType;
	public bool thiIsHat;
	public bool akusesari;
}
