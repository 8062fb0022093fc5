/*
 * Gives a trigger zone a temperature and hands it to what enters: a Yukkuri gets it in
 * YukkuriMove2 with an inRoom flag, the player's goes into YukkuriSpawn. Update refreshes myTemp
 * each frame, from YukkuriSpawn.temp outdoors or roomTempPlus indoors, then fridge and
 * air-conditioner zones override it by month.
 */
using UnityEngine;

public class TempChanger : MonoBehaviour {

	/// <summary>
	/// With ofuro set and outSide unset, Update keeps this inspector value unless fridge or airCon
	/// overrides it.
	/// </summary>
	public float myTemp = 20;
	public bool airCon;
	public float outTemp = -999;
	public bool fridge;
	public bool ofuro;
	public bool outSide;
	private YukkuriSpawn yukkuriSpawn;

	// Use this for initialization
	void Start () {
		yukkuriSpawn = Camera.main.GetComponent<YukkuriSpawn>();
		if(outSide) {
			myTemp = yukkuriSpawn.temp;
		}
	}
	void Update () {
		// 外だったら現地温度を取得
		if(outSide) {
			myTemp = yukkuriSpawn.temp;
		} else if (!ofuro) {
			myTemp = yukkuriSpawn.roomTempPlus;
		}
		// 冷蔵庫の中の季節による温度
		if(fridge) {
			int month = yukkuriSpawn.todSky.Cycle.Month;
			// Every month branch gives -50, so a fridge zone is -50 all year.
			if(month <= 1 || month == 12) {
				myTemp = -50;
			} else if (month == 2) {
				myTemp = -50;
			} else if ( month >= 3 && month <= 6) {
				myTemp = -50;
			} else if ( month >= 7 && month <= 8) {
				myTemp = -50;
			} else if ( month >= 9 && month <= 10) {
				myTemp = -50;
			} else if (month == 11) {
				myTemp = -50;
			}
		// エアコンの中の季節による温度
		} else if(airCon) {
			int month = yukkuriSpawn.todSky.Cycle.Month;
			// Air-conditioner values: 20 in November to January, 15 in February, 10 in March to
			// June and September to October, 0 in July and August.
			if(month <= 1 || month == 12) {
				myTemp = 20;
			} else if (month == 2) {
				myTemp = 15;
			} else if ( month >= 3 && month <= 6) {
				myTemp = 10;
			} else if ( month >= 7 && month <= 8) {
				myTemp = 0;
			} else if ( month >= 9 && month <= 10) {
				myTemp = 10;
			} else if (month == 11) {
				myTemp = 20;
			}
		}
	}
	// プレイヤー・ゆっくりに温度と、外か、冷蔵庫なら冷やす
	void OnTriggerEnter(Collider col) {
		if(col.gameObject.tag == "Yukkuri") {
			// Temperature is passed only on entry, so a creature staying inside keeps the value
			// from the moment it entered.
			col.gameObject.GetComponent<YukkuriMove2>().temp = myTemp;
			if(!outSide) {
				col.gameObject.GetComponent<YukkuriMove2>().inRoom = true;
			} else {
				col.gameObject.GetComponent<YukkuriMove2>().inRoom = false;
			}
			// Creatures of myType 10 are not marked as chilled in the fridge.
			if(fridge && col.gameObject.GetComponent<YukkuriMove2>().myType != 10) {
				col.gameObject.GetComponent<YukkuriMove2>().fridgeFlag = true;
			}
		} else if(col.gameObject.tag == "Player") {
			yukkuriSpawn.playerTemp = myTemp;
			if(!outSide) {
				yukkuriSpawn.inRoom = true;
			} else {
				yukkuriSpawn.inRoom = false;
			}
		}
	}
	/* 冷えも実行終了 */
	void OnTriggerExit(Collider col) {
		// Only leaving a fridge resets temperature, to roomTempPlus; other zones leave the value
		// until the next zone is entered.
		if(fridge) {
			if(col.gameObject.tag == "Yukkuri") {
				col.gameObject.GetComponent<YukkuriMove2>().fridgeFlag = false;
				col.gameObject.GetComponent<YukkuriMove2>().temp = yukkuriSpawn.roomTempPlus;
			} else if (col.gameObject.tag == "Player") {
				yukkuriSpawn.playerTemp = yukkuriSpawn.roomTempPlus;
			}
		}
	}
}
