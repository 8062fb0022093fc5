/*
 * Runs a seven-page option menu. The instance with thisIsSelecterNum 0 is the controller: it finds
 * the panels beside it under its parent and, each frame, shows only the one matching selectNum.
 * Instances with a nonzero number are buttons placed under the controller. OnClick adds a button's
 * number to the controller's selectNum, so +1 and -1 buttons step through the pages.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq; //配列に.Containsを追加

public class TitleSelect : MonoBehaviour {

	/// <summary>
	/// Zero marks the controller; any other value is the step this button adds per click.
	/// </summary>
	public int thisIsSelecterNum = 0;
	public int selectNum = 0;
	private GameObject language;
	private GameObject gameStart;
	private GameObject animalLevel;
	private GameObject yukkuriNumber;
	private GameObject shadow;
	private GameObject quickSale;
	private GameObject controll;
	private TitleSelect titleSelect;

	// Use this for initialization
	void Start () {
		
		if (thisIsSelecterNum != 0) {
			// A button's parent must carry the controller.
			titleSelect = transform.parent.GetComponent<TitleSelect> ();
		} else {
			// The panels are siblings of the controller and must all exist, or Find returns null
			// and reading gameObject throws.
			language = transform.parent.Find ("Language").gameObject;
			gameStart = transform.parent.Find ("GameStart").gameObject;
			animalLevel = transform.parent.Find ("AnimalLevel").gameObject;
			yukkuriNumber = transform.parent.Find ("YukkuriNumber").gameObject;
			shadow = transform.parent.Find ("Shadow").gameObject;
			quickSale = transform.parent.Find ("QuickSale").gameObject;
			controll = transform.parent.Find ("Controll").gameObject;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (thisIsSelecterNum == 0) {
			// Wrapping handles one step past either end: 7 becomes 0 and -1 becomes 6, but 8 would
			// also become 0.
			if (selectNum > 6) {
				selectNum = 0;
			} else if (selectNum < 0) {
				selectNum = 6;
			}
			// Page order is Language, AnimalLevel, YukkuriNumber, Shadow, QuickSale, Controll,
			// then GameStart at 6.
			if (selectNum == 0) {
				language.SetActive (true);
				gameStart.SetActive (false);
				animalLevel.SetActive (false);
				yukkuriNumber.SetActive (false);
				shadow.SetActive (false);
				quickSale.SetActive (false);
				controll.SetActive (false);
			} else if (selectNum == 1) {
				language.SetActive (false);
				gameStart.SetActive (false);
				animalLevel.SetActive (true);
				yukkuriNumber.SetActive (false);
				shadow.SetActive (false);
				quickSale.SetActive (false);
				controll.SetActive (false);
			} else if (selectNum == 2) {
				language.SetActive (false);
				gameStart.SetActive (false);
				animalLevel.SetActive (false);
				yukkuriNumber.SetActive (true);
				shadow.SetActive (false);
				quickSale.SetActive (false);
				controll.SetActive (false);
			} else if (selectNum == 3) {
				language.SetActive (false);
				gameStart.SetActive (false);
				animalLevel.SetActive (false);
				yukkuriNumber.SetActive (false);
				shadow.SetActive (true);
				quickSale.SetActive (false);
				controll.SetActive (false);
			} else if (selectNum == 4) {
				language.SetActive (false);
				gameStart.SetActive (false);
				animalLevel.SetActive (false);
				yukkuriNumber.SetActive (false);
				shadow.SetActive (false);
				quickSale.SetActive (true);
				controll.SetActive (false);
			} else if (selectNum == 5) {
				language.SetActive (false);
				gameStart.SetActive (false);
				animalLevel.SetActive (false);
				yukkuriNumber.SetActive (false);
				shadow.SetActive (false);
				quickSale.SetActive (false);
				controll.SetActive (true);
			} else if (selectNum == 6) {
				language.SetActive (false);
				gameStart.SetActive (true);
				animalLevel.SetActive (false);
				yukkuriNumber.SetActive (false);
				shadow.SetActive (false);
				quickSale.SetActive (false);
				controll.SetActive (false);
			}
		}
	}

	public void OnClick(){
		// The controller has no titleSelect, so clicks on it change nothing.
		if (titleSelect != null) {
			titleSelect.selectNum += thisIsSelecterNum;
		}
	}

}
