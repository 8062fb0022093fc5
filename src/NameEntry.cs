/*
 * Lets the player edit myName on the carried creature. OnClick turns on an immediate-mode text
 * field drawn in OnGUI. On Android it also opens the on-screen keyboard, whose text is copied back
 * once it reports done.
 */
using UnityEngine;

public class NameEntry : MonoBehaviour {
	TouchScreenKeyboard keyboard;
	public bool nameEntryStart;
	GameObject carryTarget;
	GUIStyle style;
	// Use this for initialization
	void Start () {
		style = new GUIStyle();
		// Font size scales with screen height, e.g. a 1024-pixel-tall screen gives 32.
		style.fontSize = Screen.height / 32;
		style.normal.textColor = Color.white;
		style.alignment = TextAnchor.MiddleCenter;
	}
	
	// Update is called once per frame
	void Update () {
	if (Application.platform == RuntimePlatform.Android && keyboard != null && keyboard.done) {
			carryTarget.GetComponent<YukkuriMove2>().myName = keyboard.text;
	}
	}
	
	void OnGUI() {
		if (nameEntryStart == true) {
			Rect nameBox = new Rect(Screen.width / 2 - 200, 20, 400, 60);
			// The field is capped at 10 characters; reading and writing myName every GUI pass
			// keeps the field and the creature in step.
			carryTarget.GetComponent<YukkuriMove2>().myName = GUI.TextField (nameBox, carryTarget.GetComponent<YukkuriMove2>().myName , 10, style);
		}
	}
	
	public void OnClick() {
		carryTarget = GameObject.FindWithTag("Player").GetComponent<MoveRoom>().carryObj;
		nameEntryStart = true;
		if (Application.platform == RuntimePlatform.Android) {
			keyboard = TouchScreenKeyboard.Open(carryTarget.GetComponent<YukkuriMove2>().myName , TouchScreenKeyboardType.Default);
		}
	}
}
