using UnityEngine;

/// <summary>
/// Hides its first child once myObj has been destroyed; nothing here shows it again.
/// </summary>
public class SwordShow : MonoBehaviour {

	public GameObject myObj;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// 親が消えてたら子も消す
		if(myObj == null && transform.GetChild(0).gameObject.active){
			transform.GetChild(0).gameObject.SetActive(false);
		}
	}
}
