/*
 * Runs a stage's creature bookkeeping every frame. Awake reads the control type, the creature
 * allowance, the saved date and the stage's dirt level from PlayerPrefs. Start switches the shared
 * creature materials to a shader chosen from the quality and shadow settings. Update raises
 * yukkuriUmeruyo while there are fewer than 20 + yukkuriPlusNumber objects tagged Yukkuri, clamps
 * and periodically saves yogoreLevel, recomputes temperatures through TempSystem and writes the
 * sky's date back every few seconds. Awake must find todSky before calling TempSystem, because
 * every temperature branch reads its cycle.
 */
using UnityEngine; //Unity
using System;

public class YukkuriSpawn : MonoBehaviour {

	//ゆっくりをスポーンさせます
	public GameObject donut01;//生成するゆっくりのプレファブを取得
	public GameObject yukkuribody01;//生成するゆっくりのプレファブを取得
	public bool pickMode = true;//pickモードなら生成位置を指定。pickモードじゃなければ、上の空から降ってきます。
	public bool yukkuriUmeruyo;//フィールドのゆっくりが少なすぎたら、チェックが外れて即生成
	public GameObject joystick;
	/// <summary>
	/// Awake sets this to 20 plus yukkuriPlusNumber, so the Inspector value is always replaced.
	/// </summary>
	public int maxYukkuriNum = 10;//最大で何匹ゆっくりが湧いて出ることが可能か
	public int controllType;
	public GameObject itemIconObj;
	/// <summary>
	/// Seconds since yogoreLevel was last written to PlayerPrefs; it goes back to zero at each
	/// save.
	/// </summary>
	float saveTime;
	public Color yogoreColor;
	/// <summary>
	/// Dirt amount that Update keeps between 0 and 1 on stages 0 and 4 and turns into yogoreColor
	/// there.
	/// </summary>
	public float yogoreLevel;
	public float fogDist;
	public float iconCheckTime;
	public int yukkuriPlusNumber;
	public AudioClip deadMusic;
	public GameObject babyPlant;
	public GameObject yukkuriFlower;
	public int stageNum;
	public GameObject starGold;
	public GameObject starSilber;
	public GameObject yogore;

	public GameObject rockBallObj;//ゆっくりのアイテム召喚元のプレファブのデータ取得
	public GameObject ballObj;
	public GameObject nutObj;
	public GameObject ringObj;
	public GameObject shoeObj;
	public GameObject antObj;
	public GameObject beeObj;
	public GameObject butterflyObj;
	public GameObject dragonflyObj;
	public GameObject frogObj;
	public GameObject ghostObj;
	public GameObject ladybugObj;
	public GameObject quailObj;
	public GameObject spiderObj;
	public GameObject kinokoObj;
	public GameObject donguriObj;
	public GameObject orangeObj;
	public GameObject bananaObj;
	public GameObject house01Obj;
	public GameObject house02Obj;
	
	public int nowFoodObj;
	
	public GameObject myObj;//作製した再生オブジェクト
	public GameObject myObj2;
	public GameObject myObj3;
	public GameObject myObj4;
	public GameObject myObj5;

	public GameObject DeathSound01;
	public GameObject DeathSound02;

	public TOD_Sky todSky;
	public int month;

	//ゆっくり帽子
	public GameObject hatReimu;
	public GameObject hatMarisa;
	public GameObject hatAlice;
	public GameObject hatPachu;
	public GameObject hatMyon;
	public GameObject hatSakuya;
	public GameObject hatChirno;
	public GameObject hatRemi;
	public GameObject hatFran;
	public GameObject hatAngel;
	public GameObject hatApple;
	public GameObject hatFrog;
	public GameObject hatGomi;
	public GameObject hatKotatsu;
	public GameObject hatLemon;
	public GameObject hatMelon;
	public GameObject hatRabbit;
	public GameObject hatSanta;
	public GameObject hatUnchi;
	public GameObject hatMugi;
	public GameObject hatKasa;
	public GameObject hatBalloon;
	public GameObject hatKaiA01;
	public GameObject hatKaiA02;
	public GameObject hatKaiB01;
	public GameObject hatKaiB02;
	public GameObject hatKaiC01;
	public GameObject hatKaiC02;
	public GameObject hatFish01;
	public GameObject hatFish02;
	public GameObject hatUkiwa01;
	public GameObject hatCrown01;
	public GameObject hatCrown02;
	//ゆっくり帽子

	//ゆっくりの種類
	public GameObject reimu;
	public GameObject marisa;
	public GameObject alice;

	public GameObject pachu;
	public GameObject myon;
	public GameObject sakuya;

	public GameObject chirno;
	public GameObject remi;
	public GameObject fran;
	//ゆっくりの種類

	public bool inRoom;
	public bool test;

	public float temp;
	public float roomTempPlus;
	public float playerTemp;

	public Shader basic;
	public Shader lighted;
	public Shader lighted00;

	public Color lightedColor;
	public Color lightedColor00;

	//材質グループ
	public Material normal01;
	public Material yogore01;
	public Material hot01;
	public Material hotHot01;
	public Material cold01;

	public Material normal01Old;
	public Material yogore01Old;
	public Material hot01Old;
	public Material hotHot01Old;
	public Material cold01Old;

	public Material okurumiPink;
	public Material okurumiMizu;
	public Material okurumiYellow;
	public Material okurumiGreen;
	public Material okurumiOrange;
	public Material okurumiPerple;
	public Material okurumiBinbou;
	//材質グループ

	public int language;
	/// <summary>
	/// Countdown in seconds to the next date save; it starts at zero, so the first Update saves at
	/// once.
	/// </summary>
	float hourTime;
    
	// Use this for initialization
	void Awake () {
		
		// Off Android the control type is forced to 2 whatever was saved, so touch controls are
		// never set up there.
		if(Application.platform != RuntimePlatform.Android){//Androidで動作していない場合
			controllType = 2;
		}else{
			controllType = PlayerPrefs.GetInt("controll");
		}

		// The && binds before the ||, so DualPad is destroyed either when control isn't 1 and the
		// pad exists, or always on level 13.
		if(controllType != 1 && GameObject.FindGameObjectWithTag("DualPad") != null || Application.loadedLevel == 13){
			Destroy(GameObject.FindGameObjectWithTag("DualPad"));
		}

		fogDist = PlayerPrefs.GetFloat("skyAlphaTime2");

		iconCheckTime = 0.1f;

		// On Android a saved allowance above 40 is written back as 40 before it is used; on other
		// platforms it is read as stored.
		if(PlayerPrefs.GetInt("yukkuriPlusNumber") > 40 && Application.platform == RuntimePlatform.Android){//Androidで動作している、かつプラス上限解放がされている場合
			PlayerPrefs.SetInt("yukkuriPlusNumber",40);
		}
		yukkuriPlusNumber = PlayerPrefs.GetInt("yukkuriPlusNumber");
		// Example: a saved yukkuriPlusNumber of 15 gives a maxYukkuriNum of 35.
		maxYukkuriNum = 20 + yukkuriPlusNumber;

		// Maps scene indices 2 to 13 onto stageNum 0 to 11; any other scene keeps the serialized
		// stageNum.
		switch(Application.loadedLevel){
			case 2:
			stageNum = 0;
			break;
			case 3:
			stageNum = 1;
			break;
			case 4:
			stageNum = 2;
			break;
			case 5:
			stageNum = 3;
			break;
			case 6:
			stageNum = 4;
			break;
			case 7:
			stageNum = 5;
			break;
			case 8:
			stageNum = 6;
			break;
			case 9:
			stageNum = 7;
			break;
			case 10:
			stageNum = 8;
			break;
			case 11:
			stageNum = 9;
			break;
			case 12:
			stageNum = 10;
			break;
			case 13:
			stageNum = 11;
			break;
		}

		language = PlayerPrefs.GetInt("language");
		
		todSky = GameObject.FindWithTag("Sky").GetComponent<TOD_Sky>();

		// The date is restored before TempSystem runs, so the first temperatures follow the saved
		// month and hour; missing keys read as 0.
		todSky.Cycle.Year = PlayerPrefs.GetInt("year");
		todSky.Cycle.Month = PlayerPrefs.GetInt("month");
		todSky.Cycle.Day = PlayerPrefs.GetInt("day");
		todSky.Cycle.Hour = PlayerPrefs.GetFloat("hour");

		// Stage 10 takes month 8 here, while the other stages take the restored cycle's month.
		if(stageNum != 10){
			month = todSky.Cycle.Month;//月を教えてください
		}else{
			month = 8;
		}

		TempSystem();

		// Only stages 0 and 4 keep a dirt level, each under its own key, and the tint uses the
		// same formula as Update.
		if(stageNum == 0){
		yogoreLevel = PlayerPrefs.GetFloat("Yogore0101");// 汚れの状態で初期化
		yogoreColor = new Color(1.0f - yogoreLevel, 1.0f - (yogoreLevel * 0.8f), 1.0f - yogoreLevel);// 汚れ色を決定
		}else if(stageNum == 4){
		yogoreLevel = PlayerPrefs.GetFloat("Yogore0201");// 汚れの状態で初期化
		yogoreColor = new Color(1.0f - yogoreLevel, 1.0f - (yogoreLevel * 0.8f), 1.0f - yogoreLevel);// 汚れ色を決定
		}
	}

	// Use this for initialization
	void Start () {
		// With touch control (1) on any stage scene, the tutorial object is removed, and a
		// joystick is spawned on every level except 13.
		if(Application.loadedLevel >= 2 && controllType == 1){//チュートリアルステージの場合で、画面タッチによる操作だったら
			var tutorial = GameObject.FindGameObjectWithTag("Tutorial");
			if(tutorial != null){
				Destroy(tutorial);//そのゲームオブジェクトを削除
			}
			if(controllType == 1 && Application.loadedLevel != 13){//使用するコントロールが1番なら
			Instantiate(joystick);
			}		
		}

		// These are shared material assets, so the shader and colour set here affect every
		// renderer that uses them; if normal01 is assigned, every other material in the group must
		// be too.
		if(normal01 != null){
				// The Fastest quality level gets the basic shader with white, except on level 13.
				// Otherwise a saved shadow value of 1 picks lighted and any other value picks
				// lighted00.
				if(QualitySettings.currentLevel == QualityLevel.Fastest && Application.loadedLevel != 13){
					
					normal01.shader = basic;
					normal01.color = Color.white;
					
					// The hot and cold materials get only the shader; their colours are left as
					// they were.
					hot01.shader = basic;
					hotHot01.shader = basic;
					cold01.shader = basic;

					yogore01.shader = basic;
					yogore01.color = Color.white;

					normal01Old.shader = basic;
					normal01Old.color = Color.white;
					
					hot01Old.shader = basic;
					hotHot01Old.shader = basic;
					cold01Old.shader = basic;

					yogore01Old.shader = basic;
					yogore01Old.color = Color.white;

				}else{
					if(PlayerPrefs.GetInt("shadow") == 1){
					normal01.shader = lighted;
					normal01.color = lightedColor;
					
					hot01.shader = lighted;
					hotHot01.shader = lighted;
					cold01.shader = lighted;

					yogore01.shader = lighted;
					yogore01.color = lightedColor;

					normal01Old.shader = lighted;
					normal01Old.color = lightedColor;
					
					hot01Old.shader = lighted;
					hotHot01Old.shader = lighted;
					cold01Old.shader = lighted;

					yogore01Old.shader = lighted;
					yogore01Old.color = lightedColor;

					}else{
					normal01.shader = lighted00;
					normal01.color = lightedColor00;
					
					hot01.shader = lighted00;
					hotHot01.shader = lighted00;
					cold01.shader = lighted00;
					
					yogore01.shader = lighted00;
					yogore01.color = lightedColor00;

					normal01Old.shader = lighted00;
					normal01Old.color = lightedColor00;
					
					hot01Old.shader = lighted00;
					hotHot01Old.shader = lighted00;
					cold01Old.shader = lighted00;
					
					yogore01Old.shader = lighted00;
					yogore01Old.color = lightedColor00;

					}
				}
			}
			
	}
	
	// Update is called once per frame
    void Update () {

		// The threshold is recomputed from yukkuriPlusNumber each frame; with 15 it stays true
		// until 35 creatures are tagged.
		if(GameObject.FindGameObjectsWithTag("Yukkuri").Length < 20 + yukkuriPlusNumber){//ゆっくりがフィールドより少なかったら
			yukkuriUmeruyo = true;//ゆっくり召喚するぞ
		}else{
			yukkuriUmeruyo = false;//もうゆっくり召喚せんでもいい5
		}

		//ゆっくりの汚れの色処理
		if(stageNum == 0){
            // Clamped so the tint channels below stay between 0 and 1.
            if (yogoreLevel > 1.0f)
            {
                // 最大値にする
                yogoreLevel = 1.0f;
            }
            else if (yogoreLevel < 0.0f)
            {
                // 最低値にする
                yogoreLevel = 0.0f;
            }
			
			// Example: a yogoreLevel of 0.5 gives (0.5, 0.6, 0.5); a level of 1 gives (0, 0.2, 0).
			yogoreColor = new Color(1.0f - yogoreLevel, 1.0f - (yogoreLevel * 0.8f), 1.0f - yogoreLevel);// 汚れ色を決定

			// The save happens only once saveTime passes 5 seconds, so the stored level can trail
			// the live one by about that long.
			if(saveTime > 5){
				saveTime = 0;
			PlayerPrefs.SetFloat("Yogore0101",yogoreLevel);
			}else{
				saveTime += Time.deltaTime;
			}
		}else if(stageNum == 4){
            if (yogoreLevel > 1.0f)
            {
                // 最大値にする
                yogoreLevel = 1.0f;
            }
            else if (yogoreLevel < 0.0f)
            {
                // 最低値にする
                yogoreLevel = 0.0f;
            }
			
			yogoreColor = new Color(1.0f - yogoreLevel, 1.0f - (yogoreLevel * 0.8f), 1.0f - yogoreLevel);// 汚れ色を決定

			if(saveTime > 5){
				saveTime = 0;
			// Same handling as stage 0, stored under the second stage's key.
			PlayerPrefs.SetFloat("Yogore0201",yogoreLevel);
			}else{
				saveTime += Time.deltaTime;
			}
		}
		//ゆっくりの汚れの色処理
			
	if(iconCheckTime > 0){
		// Counts down from 0.1 and is never reset here.
		iconCheckTime -= Time.deltaTime;
	}
	
	if(yukkuriPlusNumber > 80){//ゆっくりプラスの上限分発動
			yukkuriPlusNumber = 80;
		}
		
	// Runs every frame so the temperatures follow the sky's advancing hour and month.
	TempSystem();
	
	// The date is saved at random intervals of 3 to 6 seconds; stage 10 never writes it, so date
	// changes made there are not kept.
	if(hourTime <= 0){
		hourTime = UnityEngine.Random.Range(3.0f,6.0f);
		if(stageNum != 10){
		PlayerPrefs.SetInt("year",todSky.Cycle.Year);
		PlayerPrefs.SetInt("month",todSky.Cycle.Month);
		PlayerPrefs.SetInt("day",todSky.Cycle.Day);
		PlayerPrefs.SetFloat("hour",todSky.Cycle.Hour);
		}
	}else{
		hourTime -= Time.deltaTime;
	}
	
		if(test == true){
		if (Input.GetMouseButtonDown(2)) {
			CreateYukkuri();}
		}
		
	}
	
	 /// <summary>
	 /// Sets temp, the outdoor value, and roomTempPlus, what a room adds to it, from the month and
	 /// hour, using milder values on stage 2. Daytime runs from 5.5 to 17.5, or from 7.0 in months
	 /// 7 and 8, and the else-if covers the remaining hours. Example: outside stage 2, month 2 at
	 /// hour 10 gives temp 2 and roomTempPlus 15, while hour 20 gives -10 and 10.
	 /// </summary>
	 void TempSystem () {
		 if(stageNum != 10){
			 month = todSky.Cycle.Month;
		 }
		 
		 if(stageNum != 2){
			// Month 0, which an unset date reads as, falls into this winter branch; a month above
			// 12 matches no branch and keeps the previous values.
			if (month <= 1 || month == 12){
				if (todSky.Cycle.Hour >= 5.5f && todSky.Cycle.Hour <= 17.5f){
					temp = -10.0f;//外の気温
					roomTempPlus = 10.0f;//室内の気温（外の気温 + 室内気温）
				}else if (todSky.Cycle.Hour > 17.5f || todSky.Cycle.Hour < 5.5f){
					temp = -10.0f;
					roomTempPlus = 10.0f;
				}
			}else if(month == 2){
				if (todSky.Cycle.Hour >= 5.5f && todSky.Cycle.Hour <= 17.5f){
					temp = 2.0f;
					roomTempPlus = 15.0f;
				}else if (todSky.Cycle.Hour > 17.5f || todSky.Cycle.Hour < 5.5f){
					temp = -10.0f;
					roomTempPlus = 10.0f;
				}
			}else if(month >= 3 && month <= 5){
				if (todSky.Cycle.Hour >= 5.5f && todSky.Cycle.Hour <= 17.5f){
					temp = 10.0f;
					roomTempPlus = 15.0f;
				}else if (todSky.Cycle.Hour > 17.5f || todSky.Cycle.Hour < 5.5f){
					temp = 1.0f;
					roomTempPlus = 15.0f;
				}
			}else if(month == 6){
				if (todSky.Cycle.Hour >= 5.5f && todSky.Cycle.Hour <= 17.5f){
					temp = 1.0f;
					roomTempPlus = 10.0f;
				}else if (todSky.Cycle.Hour > 17.5f || todSky.Cycle.Hour < 5.5f){
					temp = 1.0f;
					roomTempPlus = 10.0f;
				}
			}else if(month >= 7 && month <= 8){
				if (todSky.Cycle.Hour >= 7.0f && todSky.Cycle.Hour <= 17.5f){
					temp = 20.0f;
					roomTempPlus = 20.0f;
				}else if (todSky.Cycle.Hour > 17.5f || todSky.Cycle.Hour < 7.0f){
					temp = 15.0f;
					roomTempPlus = 15.0f;
				}
			}else if(month >= 9 && month <= 10){
				if (todSky.Cycle.Hour >= 5.5f && todSky.Cycle.Hour <= 17.5f){
					temp = 15.0f;
					roomTempPlus = 15.0f;
				}else if (todSky.Cycle.Hour > 17.5f || todSky.Cycle.Hour < 5.5f){
					temp = 1.0f;
					roomTempPlus = 10.0f;
				}
			}else if(month == 11){
				if (todSky.Cycle.Hour >= 5.5f && todSky.Cycle.Hour <= 17.5f){
					temp = 2.0f;
					roomTempPlus = 10.0f;
				}else if (todSky.Cycle.Hour > 17.5f || todSky.Cycle.Hour < 5.5f){
					temp = -10.0f;
					roomTempPlus = 10.0f;
				}
			}
		   

		}else{
			// On stage 2 the outdoor value never drops below 1 in any month or hour.
			if (month <= 1 || month == 12){
				if (todSky.Cycle.Hour >= 5.5f && todSky.Cycle.Hour <= 17.5f){
					temp = 1.0f;
					roomTempPlus = 10.0f;
				}else if (todSky.Cycle.Hour > 17.5f || todSky.Cycle.Hour < 5.5f){
					temp = 1.0f;
					roomTempPlus = 10.0f;
				}
			}else if(month == 2){
				if (todSky.Cycle.Hour >= 5.5f && todSky.Cycle.Hour <= 17.5f){
					temp = 1.0f;
					roomTempPlus = 15.0f;
				}else if (todSky.Cycle.Hour > 17.5f || todSky.Cycle.Hour < 5.5f){
					temp = 1.0f;
					roomTempPlus = 10.0f;
				}
			}else if(month >= 3 && month <= 5){
				if (todSky.Cycle.Hour >= 5.5f && todSky.Cycle.Hour <= 17.5f){
					temp = 10.0f;
					roomTempPlus = 15.0f;
				}else if (todSky.Cycle.Hour > 17.5f || todSky.Cycle.Hour < 5.5f){
					temp = 10.0f;
					roomTempPlus = 15.0f;
				}
			}else if(month == 6){
				if (todSky.Cycle.Hour >= 5.5f && todSky.Cycle.Hour <= 17.5f){
					temp = 10.0f;
					roomTempPlus = 10.0f;
				}else if (todSky.Cycle.Hour > 17.5f || todSky.Cycle.Hour < 5.5f){
					temp = 10.0f;
					roomTempPlus = 10.0f;
				}
			}else if(month >= 7 && month <= 8){
				if (todSky.Cycle.Hour >= 7.0f && todSky.Cycle.Hour <= 17.5f){
					temp = 15.0f;
					roomTempPlus = 15.0f;
				}else if (todSky.Cycle.Hour > 17.5f || todSky.Cycle.Hour < 7.0f){
					temp = 15.0f;
					roomTempPlus = 15.0f;
				}
			}else if(month >= 9 && month <= 10){
				if (todSky.Cycle.Hour >= 5.5f && todSky.Cycle.Hour <= 17.5f){
					temp = 10.0f;
					roomTempPlus = 15.0f;
				}else if (todSky.Cycle.Hour > 17.5f || todSky.Cycle.Hour < 5.5f){
					temp = 1.0f;
					roomTempPlus = 10.0f;
				}
			}else if(month == 11){
				if (todSky.Cycle.Hour >= 5.5f && todSky.Cycle.Hour <= 17.5f){
					temp = 1.0f;
					roomTempPlus = 10.0f;
				}else if (todSky.Cycle.Hour > 17.5f || todSky.Cycle.Hour < 5.5f){
					temp = 1.0f;
					roomTempPlus = 10.0f;
				}
			}
		}

		// playerTemp copies only the outdoor temp; roomTempPlus is not added to it here.
		playerTemp = temp;//室内気温(プレイヤー自身の気温)
	   }
	
	 void CreateYukkuri () {
		
		// With int bounds the upper one is excluded, so the result is 0 or 1 and each prefab has
		// an even chance.
		int kind = UnityEngine.Random.Range(0,2);
		
		GameObject prefab = reimu;
		
		if(kind == 1){
			prefab = marisa;
		}
		// In test mode the creature appears 0.2 units in front of the main camera at a random yaw
		// and is thrown forward at speed 6. Otherwise it drops from (0, 3, 0), facing 180 degrees,
		// with a downward speed of 1.
		if (test == true){
		GameObject clone = (GameObject)Instantiate (
		prefab,
		Camera.main.transform.position + Camera.main.transform.forward * 0.2f,
		Quaternion.Euler(0, UnityEngine.Random.Range(0, 360), 0)
		);
			// The prefab must carry a Rigidbody, or this line fails on a null component.
			clone.GetComponent<Rigidbody> ().velocity = Camera.main.transform.forward * 6.0f;
		}else{
		GameObject clone2 = (GameObject)Instantiate (
		prefab,
		new Vector3(0f,3f,0f),
		Quaternion.Euler(0,180,0)
		);
			clone2.GetComponent<Rigidbody> ().velocity = new Vector3 (0,-1.0f,0);
		}
	}
}
