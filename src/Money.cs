/*
 * Writes money to a Text every frame: without carry, the saved total rounded down; with carry, the
 * reward for what the player holds, which is "+" and the price for a Yukkuri-tagged object and
 * "+1" for anything else or nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class Money : MonoBehaviour {
	
	public bool carry;
	MoveRoom moveRoom;
	public float money;
	Text myText;
	int language;
	
	void Start () {
		if(carry){
			moveRoom = GameObject.FindWithTag("Player").GetComponent<MoveRoom>();
		}
		language = PlayerPrefs.GetInt("language");
		myText = GetComponent<Text>();
	}
	
	void Update () {
		if(!carry){
			
			money = PlayerPrefs.GetFloat("money");
			
			myText.text = "" + Mathf.Floor(money);
			
		}else{
			
			if(moveRoom.carryObj != null){
				if(moveRoom.carryObj.tag == "Yukkuri"){
					myText.text = "+" + Mathf.Floor(moveRoom.carryObj.GetComponent<YukkuriMove2>().price);
				}else{
					myText.text = "+1";
				}
			}else{
				myText.text = "+1";
			}
		}
	}
}
