/*
 * Swaps the held item in YukkuriSpawn.itemIconObj for a fresh copy of myObj, destroying any
 * previous one first, then hides the menu two levels above this button.
 */
using UnityEngine;

public class SelectItem : MonoBehaviour {
	// アイテム配置
	public GameObject myObj;

	public void OnTouchOver () {
		Camera.main.transform.parent.SendMessage("Clicked");
	}

	public void OnClick () {
		// 持っているアイテムを回収
		if(Camera.main.GetComponent<YukkuriSpawn>().itemIconObj != null) {
			Destroy(Camera.main.GetComponent<YukkuriSpawn>().itemIconObj);
		}
		// アイテム配置
		Camera.main.GetComponent<YukkuriSpawn>().itemIconObj = (GameObject)Instantiate(myObj);
		transform.parent.parent.gameObject.SetActive(false);
	}
}
