/*
 * Tints the money icon white and yellow when the saved money is zero or more, and red when
 * negative. It checks each frame for a change, pops to double size on a decrease and pins any
 * amount below -9999 to -9999999.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoneyIcon : MonoBehaviour {

	Image myimage;
	Text mytext;
	
	float mymoney;
	
	RectTransform myrec;
	
	void Start () {
		myrec = GetComponent<RectTransform>();
		mymoney = PlayerPrefs.GetFloat("money");
		
		myimage = transform.Find("Image").GetComponent<Image>();
		mytext = transform.Find("Money").GetComponent<Text>();
		
		if(PlayerPrefs.GetFloat("money") >= 0){
			myimage.color = Color.white;
			mytext.color = Color.yellow;
		}else{
			myimage.color = Color.red;
			mytext.color = Color.red;
		}
	}
	
	void Update () {
		float money = PlayerPrefs.GetFloat("money");
		
		if(mymoney != money){
			if(money >= 0){
				myimage.color = Color.white;
				mytext.color = Color.yellow;
			}else{
				myimage.color = Color.red;
				mytext.color = Color.red;
			}
			if(mymoney > money) myrec.localScale = new Vector3(2,2,2);
			
			if(money < -9999f){
				PlayerPrefs.SetFloat("money",-9999999f);
				mymoney = PlayerPrefs.GetFloat("money");
			}else{
				mymoney = money;
			}
		}
		
		// Shrinks 9% per frame while above 1: from 2 it takes 8 frames, ending near 0.94.
		if(myrec.localScale.x > 1) myrec.localScale *= 0.91f;
	}
}
