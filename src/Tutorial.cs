/*
 * Fills its Text with movement instructions in the language saved under the language preference, 0
 * to 3, and other values leave the text unchanged. It then destroys its grandparent once the main
 * camera's z passes its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tutorial : MonoBehaviour {
	private int language;
	private Text myText;
	// Use this for initialization
	void Start () {
		myText = GetComponent<Text> ();
		language = PlayerPrefs.GetInt ("language");
		if (language == 0) {
			myText.text = "\"How to move\"\n\nKeep touching screen.\nAnd, do not move a finger.";
		} else if (language == 1) {
			myText.text = "\"移動方法\"\n\nタッチしたまま\n指をしばらく動かさない";
		} else if (language == 2) {
			myText.text = "\"走法\"\n\n继续触摸屏\n不要移动手指";
		} else if (language == 3) {
			myText.text = "\"걷는 방법\"\n\n화면 을 터치 하고 계속\n손가락 중지";
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Camera.main.transform.position.z > transform.position.z) {
			Destroy (transform.parent.parent.gameObject);
		}
	}
}
