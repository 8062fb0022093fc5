/*
 * Applies the dirt state held by YukkuriSpawn on the main camera. After half a second it copies
 * yogoreColor into one material every frame, and a main house also shows dirt children by level.
 */
using UnityEngine;

public class Yogore : MonoBehaviour {

	public bool mainHouse = false;
	private float yogoreTime = 0f;
	private YukkuriSpawn yspawn;
	private Material mymat;
	public int matNum = 0;
	// Use this for initialization
	void Start () {
		yspawn = Camera.main.GetComponent<YukkuriSpawn> ();
		mymat = GetComponent<MeshRenderer>().materials[matNum];
		if (mainHouse == true) {
			// Example: a level of 0.25 enables children 0 and 1; 0.3 or more adds child 2.
			if (yspawn.yogoreLevel > 0.05f) {
				transform.GetChild (0).gameObject.SetActive (true);
				if (yspawn.yogoreLevel >= 0.2f) {
					transform.GetChild (1).gameObject.SetActive (true);
				}
				if (yspawn.yogoreLevel >= 0.3f) {
					transform.GetChild (2).gameObject.SetActive (true);
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (yogoreTime < 0.5f) {
			yogoreTime += Time.deltaTime;
		}else{
			mymat.color = yspawn.yogoreColor;
		}
	}
}
