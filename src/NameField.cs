/*
 * Drives one of two UI elements for the creature the player carries. With thiIsMessage false it is
 * a name InputField that shows and edits the carried creature's name and saves it to PlayerPrefs.
 * With it true it is a status Text that shows a capacity count or the creature's line, tinted by
 * health. Both modes localize by YukkuriSpawn.language (0 to 3) on the main camera. Update finds
 * MoveRoom on the Player-tagged object lazily, and its carryObj is the state both modes read.
 */
using UnityEngine;
using UnityEngine.UI;

public class NameField : MonoBehaviour {
	InputField nameText;
	Text messageText;
	/// <summary>
	/// Countdown in seconds between PlayerPrefs writes, so the name is saved about ten times a
	/// second rather than every frame.
	/// </summary>
	float nameSaveTime;
	MoveRoom moveRoom;
	/// <summary>
	/// Picks the mode: false needs an InputField on this object, true needs a Text; Start fetches
	/// the matching one and Update uses it every frame.
	/// </summary>
	public bool thiIsMessage;
	/// <summary>
	/// Last carried object seen; it tells a newly picked-up creature (load its name into the field)
	/// from the same one (write the field back into it).
	/// </summary>
	GameObject oldObj;
	// Use this for initialization
	void Start () {
		if (thiIsMessage == false) {
			nameText = GetComponent<InputField>();
			// A language value outside 0 to 3 leaves the placeholder text as set in the scene.
			if (Camera.main.GetComponent<YukkuriSpawn>().language == 0) {
				transform.Find("Placeholder").GetComponent<Text>().text = "「Name」";
			} else if (Camera.main.GetComponent<YukkuriSpawn>().language == 1) {
				transform.Find("Placeholder").GetComponent<Text>().text = "「なまえ」";
			} else if (Camera.main.GetComponent<YukkuriSpawn>().language == 2) {
				transform.Find("Placeholder").GetComponent<Text>().text = "「命名」";
			} else if (Camera.main.GetComponent<YukkuriSpawn>().language == 3) {
				transform.Find("Placeholder").GetComponent<Text>().text = "「이름」";
			}
		} else {
			messageText = GetComponent<Text>();
			if (Camera.main.GetComponent<YukkuriSpawn>().language == 0) {
				messageText.text = "No message";
			} else if (Camera.main.GetComponent<YukkuriSpawn>().language == 1) {
				messageText.text = "メッセージなし";
			} else if (Camera.main.GetComponent<YukkuriSpawn>().language == 2) {
				messageText.text = "・・・";
			} else if (Camera.main.GetComponent<YukkuriSpawn>().language == 3) {
				messageText.text = "・・・";
			}
		}
	}
	
	void Update() {
		if (moveRoom != null) {
			if (moveRoom.carryObj != null) {
				if (thiIsMessage == false) {
					if (moveRoom.carryObj != null && moveRoom.carryObj.tag == "Yukkuri") {
						// On the first frame with a new creature the field is filled from it; on
						// later frames edits flow the other way, into myName.
						if (oldObj != moveRoom.carryObj) {
							nameText.text = moveRoom.carryObj.GetComponent<YukkuriMove2>().myName;
							oldObj = moveRoom.carryObj;
						} else {
							moveRoom.carryObj.GetComponent<YukkuriMove2>().myName = nameText.text;
						}
						
						if (nameSaveTime <= 0f) {
							nameSaveTime = 0.1f;
							// The key is "yukkuri", stageNum right-aligned to width 2, and myNumber
							// right-aligned to width 3; e.g. stage 2 and number 7 give
							// "yukkuri 2  7", and "Name" is appended.
							string saveName = "yukkuri" + string.Format("{0, 2}",Camera.main.GetComponent<YukkuriSpawn>().stageNum) + string.Format("{0, 3}",moveRoom.carryObj.GetComponent<YukkuriMove2>().myNumber);
							PlayerPrefs.SetString(saveName + "Name", moveRoom.carryObj.GetComponent<YukkuriMove2>().myName);
						} else {
							nameSaveTime -= Time.deltaTime;
						}
					}
				} else {
					Color color = messageText.color;
					// With more than two children on the main camera, the capacity line replaces
					// the creature's message; e.g. 4 children shows "3/ 5".
					if (Camera.main.transform.childCount > 2) {
						messageText.color = Color.white;
						if (Camera.main.GetComponent<YukkuriSpawn>().language == 0) {
							messageText.text = "Capacity: " + (Camera.main.transform.childCount - 1) + "/ 5";
						} else if (Camera.main.GetComponent<YukkuriSpawn>().language == 1) {
							messageText.text = "あと: " + (Camera.main.transform.childCount - 1) + "/ 5";
						} else if (Camera.main.GetComponent<YukkuriSpawn>().language == 2) {
							messageText.text = "容量: " + (Camera.main.transform.childCount - 1) + "/ 5";
						} else if (Camera.main.GetComponent<YukkuriSpawn>().language == 3) {
							messageText.text = "용량: " + (Camera.main.transform.childCount - 1) + "/ 5";
						}
					} else if (moveRoom.carryObj.tag == "Yukkuri" ) {
						if (moveRoom.carryObj.GetComponent<YukkuriMove2>().healthTime > 0) {
							// With r = healthTime / maxHealth, red is 1.25 - r and green is 4r.
							// For example, r = 1 gives (0.25, 4, 0), which shows as green, and r =
							// 0.1 gives (1.15, 0.4, 0), which shows mostly red. A creature with no
							// health left is drawn black.
							color = new Color( 1.25f - 1 * (moveRoom.carryObj.GetComponent<YukkuriMove2>().healthTime / moveRoom.carryObj.GetComponent<YukkuriMove2>().maxHealth) , 4 * (1 * (moveRoom.carryObj.GetComponent<YukkuriMove2>().healthTime / moveRoom.carryObj.GetComponent<YukkuriMove2>().maxHealth)) , 0);
						} else {
							color = Color.black;
						}
						messageText.color = color;
						string msg = moveRoom.carryObj.GetComponent<YukkuriMove2>().serifu;
						// A null or empty line falls back to the localized no-message text;
						// otherwise the line is wrapped in corner brackets.
						if (msg == null || msg == string.Empty) {
							if (Camera.main.GetComponent<YukkuriSpawn>().language == 0) {
								messageText.text = "No message";
							} else if (Camera.main.GetComponent<YukkuriSpawn>().language == 1) {
								messageText.text = "メッセージなし";
							} else if (Camera.main.GetComponent<YukkuriSpawn>().language == 2) {
								messageText.text = "・・・";
							} else if (Camera.main.GetComponent<YukkuriSpawn>().language == 3) {
								messageText.text = "・・・";
							}
						} else {
							messageText.text = "「" + msg + "」";
						}
					}
				}
			}
		} else {
			// Until MoveRoom is found, each frame searches for it. Setting oldObj here means the
			// next frame writes the field back instead of reloading it.
			moveRoom = GameObject.FindWithTag("Player").GetComponent<MoveRoom>();
			if (thiIsMessage == false) {
				oldObj = moveRoom.carryObj;
				if (moveRoom != null && moveRoom.carryObj != null && moveRoom.carryObj.tag == "Yukkuri") {
					nameText.text = moveRoom.carryObj.GetComponent<YukkuriMove2>().myName;
				}
			}
		}
	}
}
