/*
 * A click spawns myObj as a canvas bound to the main camera, zeroes a nested rect's rotation, and
 * removes the whole hierarchy holding this button.
 */
using UnityEngine;

public class SelectIcon : MonoBehaviour {
	// Option配置
	public GameObject myObj;

	void Start () {
	
	}

	public void OnTouchOver () {
		Camera.main.transform.parent.SendMessage("Clicked");
	}

	public void OnClick () {
		if(myObj != null) {
			GameObject IconObj = (GameObject)Instantiate(myObj);
			IconObj.GetComponent<Canvas>().worldCamera = Camera.main.GetComponent<Camera>();
			IconObj.transform.GetChild(0).GetChild(0).GetComponent<RectTransform>().localRotation = Quaternion.Euler(0,0,0);
			Destroy(transform.parent.root.gameObject);
		}
	}
}
