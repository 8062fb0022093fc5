/*
 * A dropping that shrinks over time and dirties yukkuri that touch it.
 */
using UnityEngine;

public class Unko : MonoBehaviour {
	private float masterTime;
	public GameObject myMaster;
	public bool spiderWeb = false;
	private bool colled = false;
	private float unkoTime = 0f;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
				// For its first 5 seconds while unparented, masterTime counts up; being parented
				// or reaching 5 seconds sets it to 999, which enables the collision effects and
				// clears myMaster.
				if (masterTime < 100f) {
						if (masterTime < 5f && transform.parent == null) {
								masterTime += Time.deltaTime;
						} else {
								masterTime = 999f;
								myMaster = null;
						}
				}

				if (spiderWeb == false) {
						// Each time unkoTime passes 5, the scale is cut by 10 percent. Untouched,
						// at 0.5 per second from scale 1, that is 22 cuts and then destruction at
						// the next, about 230 seconds.
						if (unkoTime > 5f) {
								unkoTime = 0f;
								if (transform.localScale.x > 0.1f) {
										transform.localScale = transform.localScale * 0.9f;
								} else {
										Destroy (gameObject);
								}
						} else {
								if (transform.localScale.y < 0f) {
										unkoTime += Time.deltaTime * 20f;
								} else if (colled == false) {
										unkoTime += Time.deltaTime * 0.5f;
								} else {
										unkoTime += Time.deltaTime * 1f;
								}
						}
				}
		}

		void OnCollisionEnter(Collision col){
				if(col.gameObject.tag == "Yukkuri"){
						transform.localScale = transform.localScale * 0.9f;
						if(masterTime >= 100f){
								if(transform.localScale.x > 0.1f){
										YukkuriMove2 ym = col.gameObject.GetComponent<YukkuriMove2>();
										ym.kusaitime = 10f;
										ym.smileTime = 0f;
										ym.yogoreTime += 2f;
										ym.sleepTime = 0f;
										if(ym.myType != 20 && ym.myType != 21){
												// Types 20 and 21 skip this. Others end at -4.5 or
												// lower: for example, 2 becomes -4.5 and -6 becomes
												// -6.5.
												if(ym.kanjouTime > -4f){
														ym.kanjouTime = -4f;
												}
												ym.kanjouTime -= 0.5f;
										}
								}
						}
				}
		}
}
