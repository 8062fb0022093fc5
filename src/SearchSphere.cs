/*
 * A growing trigger that finds a movement target for its owner: it grows 10% every 0.02 seconds
 * until its x scale passes limit, and the first suitable collider tagged strTag, other than the
 * owner, becomes the owner's moveTarget before the sphere destroys itself.
 */
using UnityEngine;

public class SearchSphere : MonoBehaviour {

	public float limit = 10.0f;
	private bool destroyOK;
	private float scaleTime;
	public GameObject owner;
	public string strTag;
	public float floatHensu;
	
	void Start () {
	
	}
	
	void Update () {
		if(scaleTime <= 0.0f) {
			scaleTime = 0.02f;
			// Growth compounds: from scale 1 with limit 10 it takes 25 steps, since 1.1 to the
			// 25th is about 10.8.
			transform.localScale *= 1.1f;
			if(transform.localScale.x > limit) {
				Destroy(gameObject);
			}
		} else {
			scaleTime -= Time.deltaTime;
		}
	}
	void OnTriggerEnter(Collider col) {
		if(owner != null && col.gameObject.tag == strTag && col.gameObject != owner) {
			if(col.gameObject.tag == "Genkan") {
				// A Genkan counts only if its grandparent is at least floatHensu tall and half as
				// wide, e.g. floatHensu 2 needs y of 2 and x of 1.
				if(col.gameObject.transform.parent.parent.localScale.y >= floatHensu) {
					if(col.gameObject.transform.parent.parent.localScale.x >= floatHensu / 2.0f) {
						owner.GetComponent<YukkuriMove>().moveTarget = col.gameObject;
						destroyOK = true;
					}
				}
			} else if (col.gameObject.tag == "Yukkuri") {
				// Babies are skipped, so the sphere keeps growing past them.
				if(col.gameObject.GetComponent<YukkuriMove>().iAmBaby == false) {
					owner.GetComponent<YukkuriMove>().moveTarget = col.gameObject;
					destroyOK = true;
				}
			} else {
				owner.GetComponent<YukkuriMove>().moveTarget = col.gameObject;
				destroyOK = true;
			}
			if(destroyOK) {
				Destroy(gameObject);
			}
		}
	}
}
