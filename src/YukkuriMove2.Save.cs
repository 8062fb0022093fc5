using UnityEngine;
using System;
using UnityEngine.UI;

public partial class YukkuriMove2 : MonoBehaviour
{
	void RigidMove()
	{
		if (!sliced)
		{
			if (rigidY.mass > 1) { rigidY.mass -= Time.deltaTime; }
			if (rigidY.drag > 4) { rigidY.drag -= Time.deltaTime; }
			
			if (myTakara != null) {
				if (myTakara.transform.parent != null || transform.parent != null) { myTakara = null; }
				else{
					if (takaraRigid == null) { takaraRigid = myTakara.GetComponent<Rigidbody>(); }
					if (myTakara.tag == "Yukkuri" && takaraPlayTime < -10)
					{
						if (Vector3.Distance(transform.position, myTakara.transform.position) < taichou + myTakara.transform.localScale.x)
						{
							if (myTakara.transform.localScale.x <= taichou)
							{
								if (myTakara.GetComponent<YukkuriMove2>().reqHatNumber < 76) {
									takaraRigid.velocity = 2 * (carryPos.position + (Vector3.up * (myTakara.transform.localScale.x * 0.8f)) - myTakara.transform.position);
								}
							}
							else if (myTakara.transform.localScale.x > taichou && reqHatNumber < 76)
							{ 
								rigidY.velocity = 2 * (myTakara.GetComponent<YukkuriMove2>().carryPos.position + (Vector3.up * (taichou * 0.8f)) - transform.position); 
							}
						}
					}
				}
			}else if(takaraRigid != null){takaraRigid = null;}

			if (carryPos.childCount != 0) {
				if (carryPos.GetChild(0).tag != "Rocket") {
					if (carryRigid == null) { carryRigid = carryPos.GetChild(0).GetComponent<Rigidbody>(); }
					carryRigid.velocity = (carryPos.position - carryPos.GetChild(0).position) * 1;
				}
			}
		}
	}
	void LateUpdate()
	{
		if (!sliced)
		{
			if (myType == 1) {
				arm0R.parent.localRotation = Quaternion.Euler (90, 0, 18);
			}
			else if (myType >= 2 && myType != 5 && !osoraFlag && animator.speed <= 2 && swimTime <= 0) 
			{
				if (myType == 3 || myType == 4) 
				{
					arm0R.parent.localRotation = Quaternion.Euler (90, 0, 0);
					arm0L.parent.localRotation = Quaternion.Euler (-90, 0, 0);
				} else if(myType >= 20) {
					arm0R.parent.localRotation = Quaternion.Euler (90, 0, 45);
					arm0L.parent.localRotation = Quaternion.Euler (-90, 0, 45);
				}else {
					arm0R.parent.localRotation = Quaternion.Euler (90, 0, 18);
					arm0L.parent.localRotation = Quaternion.Euler (-90, 0, 18);
				}
			}

			if (deadCount == 0) {
				if (weaponPos != null && !iamBaby && sleepTime < 490)
				{
					weaponTime += Time.deltaTime;
					if (weaponTime > 0)
					{
						if (myType <= 1){
							if (rich)
							{
								if (weaponPos.gameObject.active) {weaponPos.gameObject.SetActive(false);}
								if (!weaponPos02.gameObject.active) {weaponPos02.gameObject.SetActive(true);}
							}else {
								if (!weaponPos.gameObject.active) {weaponPos.gameObject.SetActive(true);}
								if (weaponPos02.gameObject.active) {weaponPos02.gameObject.SetActive(false);}
							}
						}else if(!weaponPos.gameObject.active) {weaponPos.gameObject.SetActive(true);}

						if (weaponTime > 60) { weaponTime = UnityEngine.Random.Range(-120, 30); }
					}
					else
					{
						if (myType <= 1) 
						{
							if (weaponPos.gameObject.active) {weaponPos.gameObject.SetActive(false);}
							if (weaponPos02.gameObject.active) {weaponPos02.gameObject.SetActive(false);}
						}else if (weaponPos.gameObject.active) {weaponPos.gameObject.SetActive(false);}
					}
				}

				Face();
			}
			else{
				mabutaUpR.transform.localRotation = Quaternion.Euler(60, 0, 0);
				mabutaDownR.transform.localRotation = Quaternion.Euler(-20, 0, 0);
				mabutaUpL.transform.localRotation = Quaternion.Euler(60, 0, 0);
				mabutaDownL.transform.localRotation = Quaternion.Euler(-20, 0, 0);
			}
		}
	}

	public void SaveSystem(int saveScene)
	{
		if (!sliced)
		{
			if ((Application.loadedLevel >= 2 && gameObject.tag == "Yukkuri") || (myPlant != null && gameObject.tag != "Food"))
			{
				if (saveTime <= 0 || saveScene != 0) {
					saveTime = UnityEngine.Random.Range (3f, 6f);

					sceneNum = yukkuriSpawn.stageNum;
					if ((saveScene == 0 && sceneNum != 3 && sceneNum != 10 && sceneNum != 11 && sceneNum < 17) || (saveScene != 0)) {

						//ゆっくり識別番号系
						string sceneNumStr = null;
						if (saveScene != 0) {
							sceneNumStr = string.Format ("{0, 2}", saveScene);
							myNumber = 0;
						} else {
							sceneNumStr = string.Format ("{0, 2}", sceneNum);
						}

						string strName = null;
						if (myNumber == 0)
						{
							int forNum = 1;
							int forNum2 = 0;
							int forNum3 = 1;

							if (saveScene != 0) {
								forNum3 = (saveScene * 100)+1;
								forNum2 = (saveScene * 100) + 20;
							} else if (sceneNum == 0) {
								forNum2 = 20;
							} else if (sceneNum == 1) {
								forNum3 = 101;
								forNum2 = 120;
							} else if (sceneNum == 2) {
								forNum3 = 201;
								forNum2 = 220;
							} else if (sceneNum == 3) {
								forNum3 = 301;
								forNum2 = 320;
							} else if (sceneNum == 4) {
								forNum3 = 401;
								forNum2 = 420;
							} else if (sceneNum == 5) {
								forNum3 = 501;
								forNum2 = 520;
							} else if (sceneNum == 6) {
								forNum3 = 601;
								forNum2 = 620;
							} else if (sceneNum == 7) {
								forNum3 = 701;
								forNum2 = 720;
							} else if (sceneNum == 8) {
								forNum3 = 801;
								forNum2 = 820;
							} else if (sceneNum == 9) {
								forNum3 = 901;
								forNum2 = 920;
							}

							forNum2 += yukkuriSpawn.yukkuriPlusNumber;

							bool found = false;
							for (forNum = forNum3; forNum <= forNum2 && !found; forNum++) {
								strName = "yukkuri" + sceneNumStr + string.Format ("{0, 3}", forNum);
								if (PlayerPrefs.GetInt (strName) == 0) {
									myNumber = forNum;
									PlayerPrefs.SetInt (strName, 1);
									found = true;
								}else if(saveScene != 0 && forNum == forNum2){
									forNum = UnityEngine.Random.Range(forNum3, forNum2+1);
									PlayerPrefs.SetInt ("yukkuri" + sceneNumStr + string.Format ("{0, 3}", forNum), 0);
									forNum = forNum - 1;
								}
							}
						}

						if (myNumber > 0)
						{
							strName = "yukkuri" + sceneNumStr + string.Format ("{0, 3}", myNumber);

							string stat0 = string.Format ("{0, 2}", myType);               //ゆっくりタイプ
							string stat1 = null;
							if (saveScene != 0) {
								stat1 = string.Format("{0, 3}", 99f);
							} else {
								if (healthTime < 1f) {
									stat1 = string.Format ("{0, 3}", 0);
								} else {
									stat1 = string.Format ("{0, 3}", Mathf.FloorToInt(healthTime));    //体調
								}
							}

							string stat2 = null;
							if (saveScene != 0) {
								stat2 = "1";
							}else if (!inRoom) {
								stat2 = "0";
							} else {
								stat2 = "1";
							}

							string stat3 = string.Format ("{0, 1}", ninshinType);
							int forNum;
							string stat4;
							if (ninshinTime >= 10 && ninshinTime < 60) {
								forNum = 60;
								stat4 = string.Format ("{0, 3}", forNum);
							} else {
								forNum = Mathf.FloorToInt(ninshinTime);
								stat4 = string.Format ("{0, 3}", forNum);
							}

							int forNum2 = babyModelNum;
							string stat5 = string.Format ("{0, 2}", forNum2);

							if (saveScene != 0) {
								jumyouTime = UnityEngine.Random.Range (5000, 9000);
							} else {
								if (jumyouTime < 0) { jumyouTime = 0; }
								if (jumyouTime > 9000) { jumyouTime = 9000; }
							}
							float forNum3 = (float)(Mathf.FloorToInt(jumyouTime));
							string stat6 = string.Format("{0, 4}", forNum3);

							if (saveScene != 0) {
								kuufukuTime = 60 * 60;
							}else if(kuufukuTime < 0){ kuufukuTime = 0; }
							float forNum4 = (float)(Mathf.FloorToInt(kuufukuTime));
							string stat7 = string.Format ("{0, 4}", forNum4);

							if (seikaku00 > 99) { seikaku00 = 99; }
							else if (seikaku00 < 0) { seikaku00 = 0; }
							float forNum5 = (float)(Mathf.FloorToInt(seikaku00));
							string stat8 = string.Format ("{0, 2}", forNum5);

							if (reqHairNumber > 2) {
								if (!newType) { reqHairNumber = 2; }else if(reqHairNumber > 99){reqHairNumber = 99;}
							}
							int forNum6 = reqHairNumber;
							string stat9 = string.Format ("{0, 2}", forNum6);

							int forNum7 = reqHatNumber;
							string stat10 = string.Format ("{0, 2}", forNum7);
							int forNum8 = reqCostume;
							string stat11 = string.Format ("{0, 2}", forNum8);

							if (swimLevel < 0) { swimLevel = 0; }
							float forNum9 = (float)(Mathf.FloorToInt(swimLevel));
							string stat12 = string.Format ("{0, 1}", forNum9);

							float forNum11 = (float)(Mathf.FloorToInt(seiyoku));
							string stat13 = string.Format ("{0, 4}", forNum11);

							if (koukando < 0) { koukando = 0; }else if(koukando > 99){koukando = 99;}
							float forNum12 = (float)(Mathf.FloorToInt(koukando));
							string stat14 = string.Format ("{0, 2}", forNum12);

							int forNum13 = orijinalMomiStyleR;
							string stat15 = string.Format ("{0, 1}", forNum13);
							int forNum14 = orijinalMomiStyleL;
							string stat16 = string.Format ("{0, 1}", forNum14);

							int forNum15 = reqMomiStyleR;
							string stat17 = string.Format ("{0, 1}", forNum15);
							int forNum16 = reqMomiStyleL;
							string stat18 = string.Format ("{0, 1}", forNum16);

							int forNum17 = babyHatModelNum;
							string stat19 = string.Format ("{0, 2}", forNum17);
							if (yogoreTime > 20) { yogoreTime = 20; } else if (yogoreTime < 0) { yogoreTime = 0; }
							float forNum18 = (float)(Mathf.FloorToInt(yogoreTime));
							string stat20 = string.Format ("{0, 2}", forNum18);

							if (sutoresu < 0) { sutoresu = 0; }
							if (sutoresu > 99) { sutoresu = 99; }
							float forNum19 = (float)(Mathf.FloorToInt(sutoresu));
							string stat21 = string.Format ("{0, 2}", forNum19);

							string statEnd = stat0 + stat1 + stat2 + stat3 + stat4 + stat5 + stat6 + stat7 + stat8 + stat9 + stat10 + stat11 + stat12 + 
								stat13 + stat14 + stat15 + stat16 + stat17 + stat18 + stat19 + stat20 + stat21;
							PlayerPrefs.SetString(strName + "Stat", statEnd);
						
							PlayerPrefs.SetString(strName + "Name", myName);            //保存時指定された名前

							if (saveScene != 0 && taichou < 0.2f) {
								PlayerPrefs.SetFloat (strName + "Taichou", 0.2f);
							} else {
								PlayerPrefs.SetFloat (strName + "Taichou", taichou);
							}

							yukkuries = new GameObject[GameObject.FindGameObjectsWithTag("Yukkuri").Length];
							yukkuries = GameObject.FindGameObjectsWithTag("Yukkuri");
							if (yukkuries.Length > 0) {
								KazokuSearch(0);
								KazokuSearch(1);
								KazokuSearch(2);
								KazokuSearch(3);
								KazokuSearch(4);
								KazokuSearch(5);
								KazokuSearch(6);
								KazokuSearch(7);
								KazokuSearch(8);
								KazokuSearch(9);
								KazokuSearch(10);
								KazokuSearch(11);
							}
							yukkuries = new GameObject[0];

							string statEnd2 = string.Format ("{0, 4}", myId) + string.Format ("{0, 4}", koibitoId) + string.Format ("{0, 4}", mamaId) + 
								string.Format ("{0, 4}", papaId) + string.Format ("{0, 4}", child1Id) + string.Format ("{0, 4}", child2Id) + 
								string.Format ("{0, 4}", child3Id) + string.Format ("{0, 4}", ane1Id) + string.Format ("{0, 4}", ane2Id) + 
								string.Format ("{0, 4}", ane3Id) + string.Format ("{0, 4}", imo1Id) + string.Format ("{0, 4}", imo2Id) + 
								string.Format ("{0, 4}", imo3Id);
							PlayerPrefs.SetString(strName + "Id", statEnd2);
						}
					}
				}else{
					saveTime -= Time.deltaTime;
				}
			}
		}
	}

	void KazokuSearch(int type)
	{
		if (!sliced)
		{
			int forNum = 0;
			bool found = false;
			GameObject strYukino = null;
			string StrName = null;

			if (type == 0) {
				strYukino = myKoibito;
				StrName = koibitoId;
			}else if(type == 1){
				strYukino = myMama;
				StrName = mamaId;
			}else if(type == 2){
				strYukino = myPapa;
				StrName = papaId;
			}else if(type == 3){
				strYukino = myChild1;
				StrName = child1Id;
			}else if(type == 4){
				strYukino = myChild2;
				StrName = child2Id;
			}else if(type == 5){
				strYukino = myChild3;
				StrName = child3Id;
			}else if(type == 6){
				strYukino = myAne1;
				StrName = ane1Id;
			}else if(type == 7){
				strYukino = myAne2;
				StrName = ane2Id;
			}else if(type == 8){
				strYukino = myAne3;
				StrName = ane3Id;
			}else if(type == 9){
				strYukino = myImo1;
				StrName = imo1Id;
			}else if(type == 10){
				strYukino = myImo2;
				StrName = imo2Id;
			}else{
				strYukino = myImo3;
				StrName = imo3Id;
			}
		
			if (StrName != "   0" && StrName != "    " && strYukino == null)
			{
				forNum = 0;
				while (yukkuries.Length > 0 && GameObject.FindGameObjectsWithTag("Yukkuri").Length > 0 &&
					forNum < GameObject.FindGameObjectsWithTag ("Yukkuri").Length && !found) {

					if (yukkuries [forNum] != null && yukkuries [forNum].GetComponent<YukkuriMove2> ().myId != null && 
						yukkuries [forNum].GetComponent<YukkuriMove2> ().myId != string.Empty && StrName == yukkuries [forNum].
						GetComponent<YukkuriMove2> ().myId) {
						if (type == 0) {
							myKoibito = yukkuries [forNum];
						} else if (type == 1) {
							myMama = yukkuries [forNum];
						} else if (type == 2) {
							myPapa = yukkuries [forNum];
						} else if (type == 3) {
							myChild1 = yukkuries [forNum];
						} else if (type == 4) {
							myChild2 = yukkuries [forNum];
						} else if (type == 5) {
							myChild3 = yukkuries [forNum];
						} else if (type == 6) {
							myAne1 = yukkuries [forNum];
						} else if (type == 7) {
							myAne2 = yukkuries [forNum];
						} else if (type == 8) {
							myAne3 = yukkuries [forNum];
						} else if (type == 9) {
							myImo1 = yukkuries [forNum];
						} else if (type == 10) {
							myImo2 = yukkuries [forNum];
						} else {
							myImo3 = yukkuries [forNum];
						}
						found = true;
					} else if (forNum == yukkuries.Length - 1) {
						if (type == 0) {
							koibitoId = string.Format ("{0,4}", 0);
						} else if (type == 1) {
							mamaId = string.Format ("{0,4}", 0);
						} else if (type == 2) {
							papaId = string.Format ("{0,4}", 0);
						} else if (type == 3) {
							child1Id = string.Format ("{0,4}", 0);
						} else if (type == 4) {
							child2Id = string.Format ("{0,4}", 0);
						} else if (type == 5) {
							child3Id = string.Format ("{0,4}", 0);
						} else if (type == 6) {
							ane1Id = string.Format ("{0,4}", 0);
						} else if (type == 7) {
							ane2Id = string.Format ("{0,4}", 0);
						} else if (type == 8) {
							ane3Id = string.Format ("{0,4}", 0);
						} else if (type == 9) {
							imo1Id = string.Format ("{0,4}", 0);
						} else if (type == 10) {
							imo2Id = string.Format ("{0,4}", 0);
						} else {
							imo3Id = string.Format ("{0,4}", 0);
						}
					}
					forNum += 1;
				}
			}
		}
	}

	public void DeleteData(int saveNum)
	{
		DestroyOther();
		if (gameObject.tag == "Yukkuri")
		{
			string StrName = "yukkuri" + string.Format ("{0, 2}", yukkuriSpawn.stageNum) + string.Format ("{0, 3}", myNumber);
			PlayerPrefs.SetInt(StrName, 0);
			PlayerPrefs.SetFloat(StrName + "posRange", 0);
			if (saveNum != 0) {
				SaveSystem (saveNum);
			}
			gameObject.tag = "YukkuriBaby";
		}
		else if (myPlant != null)
		{
			SaveSystem (8);
			if (myPlant.tag == "Flower") {myPlant.GetComponent<YukkuriFlower>().DeleteData();}

			Destroy(myPlant);
		}
	}
}
