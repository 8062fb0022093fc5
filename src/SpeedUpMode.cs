/*
 * One script serves two buttons, chosen by nextMonth. The speed-up button flips the saved
 * speedUpFlag, and Update sets the day length to 1 or 5 minutes and tints its label; the
 * next-month button spends 500 money to jump to day 1 of the next month, saves the date and spawns
 * seasonTexModel.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpeedUpMode : MonoBehaviour {

	private Text label;
	private TOD_Sky todSky;
	public bool nextMonth;
	private int reqFlag;
	/// <summary>
	/// nowFlag starts at 0, so a saved flag of 1 is applied on the first Update, while a saved 0
	/// leaves the day length as the scene set it.
	/// </summary>
	private int nowFlag;
	public GameObject seasonTexModel;

	// Use this for initialization
	void Start () {
		if(!nextMonth) {
			label = transform.GetChild(0).GetComponent<Text>();
			reqFlag = PlayerPrefs.GetInt("speedUpFlag");
			label.color = Color.grey;
		} else {
			todSky = GameObject.FindWithTag("Sky").GetComponent<TOD_Sky>();
		}
	}

	// Update is called once per frame
	void Update () {
		if(!nextMonth) {
			if(nowFlag != reqFlag) {
				if(reqFlag == 1) {
					GameObject.FindWithTag("Sky").GetComponent<TOD_Time>().DayLengthInMinutes = 1;
					label.color = Color.white;
				} else {
					GameObject.FindWithTag("Sky").GetComponent<TOD_Time>().DayLengthInMinutes = 5;
					label.color = Color.grey;
				}
				nowFlag = reqFlag;
			}
		}
	}
	public void OnClick () {
		GetComponent<AudioSource>().Play();
		if(!nextMonth) {
			if(reqFlag == 1) {
				reqFlag = 0;
			} else {
				reqFlag = 1;
			}
			PlayerPrefs.SetInt("speedUpFlag",reqFlag);
		} else {
			// Below 500 money the click only plays its sound.
			if(PlayerPrefs.GetFloat("money") >= 500) {
				PlayerPrefs.SetFloat("money",PlayerPrefs.GetFloat("money")-500);
				todSky.Cycle.Day = 1;
				todSky.Cycle.Month = todSky.Cycle.Month % 12 + 1;
				// The new month also goes to YukkuriSpawn, where a freshly spawned SeaSonTexture
				// reads it, and to PlayerPrefs for the next load.
				Camera.main.GetComponent<YukkuriSpawn>().month = todSky.Cycle.Month;
				PlayerPrefs.SetInt("month",todSky.Cycle.Month);
				PlayerPrefs.SetInt("day",todSky.Cycle.Day);
				PlayerPrefs.SetFloat("hour",todSky.Cycle.Hour);
				if(seasonTexModel != null) {
					GameObject seasonTexObj = (GameObject)Instantiate(seasonTexModel);
					seasonTexObj.transform.position = Vector3.zero;
				}
			}
		}
	}
}
