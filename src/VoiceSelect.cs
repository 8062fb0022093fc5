/*
 * Toggle button for the boy or girl voice preference. Onclick flips the chosen PlayerPrefs key
 * between 1 and 0, and Update tints the Image myColor1 while the key is 1 and myColor0 otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class VoiceSelect : MonoBehaviour {

	public Color myColor0;
	public Color myColor1;
	public bool girl = false;
	private bool clicked = true;
	private Image myImage;

	// Use this for initialization
	void Start () {
		myImage = GetComponent<Image> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (girl == false) {
			if (PlayerPrefs.GetInt ("boy") == 1) {
				myImage.color = myColor1;
			} else {
				myImage.color = myColor0;
			}
		} else {
			if (PlayerPrefs.GetInt ("girl") == 1) {
				myImage.color = myColor1;
			} else {
				myImage.color = myColor0;
			}
		}
	}

	public void Onclick(){
		if (girl == false) {
			// Any stored value other than 1, including a missing key, becomes 1.
			if (PlayerPrefs.GetInt ("boy") == 1) {
				PlayerPrefs.SetInt ("boy", 0);
			} else {
				PlayerPrefs.SetInt ("boy", 1);
			}
		} else {
			if (PlayerPrefs.GetInt ("girl") == 1) {
				PlayerPrefs.SetInt ("girl", 0);
			} else {
				PlayerPrefs.SetInt ("girl", 1);
			}
		}
	}
}
