/*
 * Moves a creature's carried object or companion by setting Rigidbody velocities, poses its arms
 * and weapon objects each frame, and persists its state to PlayerPrefs. RigidMove pulls a target
 * onto a carry point, and LateUpdate runs after animation so its fixed rotations override the
 * animated pose. SaveSystem claims a numbered slot key, then writes a fixed-width stat string, the
 * name, the size and a family-ID string. Before the ID string it fills the yukkuries array, which
 * KazokuSearch needs to resolve each relation. DeleteData frees the slot, can re-save the creature
 * into another scene's range, and retags it.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public partial class YukkuriMove2 : MonoBehaviour
{
	void RigidMove()
	{
		if (!sliced)
		{
			// Mass and drag only decrease here, by deltaTime per frame, toward floors of 1 and 4,
			// so any raised value eases back over a few seconds.
			if (rigidY.mass > 1) { rigidY.mass -= Time.deltaTime; }
			if (rigidY.drag > 4) { rigidY.drag -= Time.deltaTime; }
			
			if (myTakara != null) {
				// If either object has a parent, the target is dropped and the velocity steering
				// below stops.
				if (myTakara.transform.parent != null || transform.parent != null) { myTakara = null; }
				else{
					// Cached lazily; the cache is cleared when myTakara becomes null, so the next
					// target gets its own Rigidbody.
					if (takaraRigid == null) { takaraRigid = myTakara.GetComponent<Rigidbody>(); }
					if (myTakara.tag == "Yukkuri" && takaraPlayTime < -10)
					{
						// Reach is this creature's size plus the target's x scale, e.g. taichou
						// 0.5 and target scale 0.3 act within 0.8 units.
						if (Vector3.Distance(transform.position, myTakara.transform.position) < taichou + myTakara.transform.localScale.x)
						{
							// The smaller (or equal) body is moved onto the larger one's carryPos,
							// raised by 0.8 of its own scale. Velocity is twice the remaining
							// offset, so a 0.5 gap gives speed 1 and it slows as it closes. A hat
							// number of 76 or more on the body being moved blocks the pull.
							if (myTakara.transform.localScale.x <= taichou)
							{
								if (myTakara.GetComponent<YukkuriMove2>().reqHatNumber < 76) {
									takaraRigid.velocity = 2 * (carryPos.position + (Vector3.up * (myTakara.transform.localScale.x * 0.8f)) - myTakara.transform.position);
								}
							}
							else if (myTakara.transform.localScale.x > taichou && reqHatNumber < 76)
							{ 
								// Mirror case: the target is larger, so this creature is pulled
								// onto the target's carry point instead.
								rigidY.velocity = 2 * (myTakara.GetComponent<YukkuriMove2>().carryPos.position + (Vector3.up * (taichou * 0.8f)) - transform.position); 
							}
						}
					}
				}
			}else if(takaraRigid != null){takaraRigid = null;}

			// Any child of carryPos not tagged Rocket is pulled with a velocity equal to its
			// offset. The Rigidbody is cached from the first child seen.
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
			// Type 1 sets only the right arm. The other types need a matching pose on both arms
			// and skip it while osoraFlag is set, swimming, or when the animator runs faster than
			// 2.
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

			// A nonzero deadCount skips weapons and Face and pins the eyelids at 60 and -20
			// degrees.
			if (deadCount == 0) {
				if (weaponPos != null && !iamBaby && sleepTime < 490)
				{
					// weaponTime cycles: weapons are shown while it is above 0 and hidden below.
					// After 60 it resets to an integer in -120..29. A reset to -40 hides them for
					// 40 seconds, then shows them for 60.
					weaponTime += Time.deltaTime;
					if (weaponTime > 0)
					{
						// Types 0 and 1 have two weapon objects and show exactly one, chosen by
						// rich.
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

	/// <summary>
	/// saveScene 0 is the throttled autosave of the current stage; a nonzero value forces an
	/// immediate save into that scene's slot range.
	/// </summary>
	public void SaveSystem(int saveScene)
	{
		if (!sliced)
		{
			if ((Application.loadedLevel >= 2 && gameObject.tag == "Yukkuri") || (myPlant != null && gameObject.tag != "Food"))
			{
				if (saveTime <= 0 || saveScene != 0) {
					// The next autosave comes 3–6 seconds later; saveTime counts down only in the
					// else branch.
					saveTime = UnityEngine.Random.Range (3f, 6f);

					sceneNum = yukkuriSpawn.stageNum;
					// Autosave skips stages 3, 10, 11 and 17 upward; forced saves ignore the
					// stage.
					if ((saveScene == 0 && sceneNum != 3 && sceneNum != 10 && sceneNum != 11 && sceneNum < 17) || (saveScene != 0)) {

						//ゆっくり識別番号系
						string sceneNumStr = null;
						if (saveScene != 0) {
							// Width-2 right alignment makes keys such as "yukkuri" + " 1" + "101"
							// = "yukkuri 1101". Clearing myNumber forces a fresh slot in the
							// target scene.
							sceneNumStr = string.Format ("{0, 2}", saveScene);
							myNumber = 0;
						} else {
							sceneNumStr = string.Format ("{0, 2}", sceneNum);
						}

						string strName = null;
						if (myNumber == 0)
						{
							// Scene n uses slots n*100+1 to n*100+20 and scene 0 uses 1–20. A
							// stage above 9 keeps the range 1..0, and yukkuriPlusNumber then
							// widens whichever range was chosen.
							int slot = 1;
							int lastSlot = 0;
							int firstSlot = 1;

							if (saveScene != 0) {
								firstSlot = (saveScene * 100)+1;
								lastSlot = (saveScene * 100) + 20;
							} else if (sceneNum == 0) {
								lastSlot = 20;
							} else if (sceneNum == 1) {
								firstSlot = 101;
								lastSlot = 120;
							} else if (sceneNum == 2) {
								firstSlot = 201;
								lastSlot = 220;
							} else if (sceneNum == 3) {
								firstSlot = 301;
								lastSlot = 320;
							} else if (sceneNum == 4) {
								firstSlot = 401;
								lastSlot = 420;
							} else if (sceneNum == 5) {
								firstSlot = 501;
								lastSlot = 520;
							} else if (sceneNum == 6) {
								firstSlot = 601;
								lastSlot = 620;
							} else if (sceneNum == 7) {
								firstSlot = 701;
								lastSlot = 720;
							} else if (sceneNum == 8) {
								firstSlot = 801;
								lastSlot = 820;
							} else if (sceneNum == 9) {
								firstSlot = 901;
								lastSlot = 920;
							}

							lastSlot += yukkuriSpawn.yukkuriPlusNumber;

							bool found = false;
							for (slot = firstSlot; slot <= lastSlot && !found; slot++) {
								strName = "yukkuri" + sceneNumStr + string.Format ("{0, 3}", slot);
								// GetInt returns 0 for a missing key, so unused slots read as
								// free; writing 1 claims the slot.
								if (PlayerPrefs.GetInt (strName) == 0) {
									myNumber = slot;
									PlayerPrefs.SetInt (strName, 1);
									found = true;
								}else if(saveScene != 0 && slot == lastSlot){
									slot = UnityEngine.Random.Range(firstSlot, lastSlot+1);
									PlayerPrefs.SetInt ("yukkuri" + sceneNumStr + string.Format ("{0, 3}", slot), 0);
									slot = slot - 1;
								}
							}
						}

						if (myNumber > 0)
						{
							strName = "yukkuri" + sceneNumStr + string.Format ("{0, 3}", myNumber);

							// With every value in its width, the stat fields add up to 45
							// characters. Alignment pads but never truncates, so an oversized
							// value shifts every later field; hence the clamps below.
							string stat0 = string.Format ("{0, 2}", myType);               //ゆっくりタイプ
							string stat1 = null;
							if (saveScene != 0) {
								// Forced saves store 99 health, " 99".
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
							string stat4;
							// A pregnancy time between 10 and 60 is saved as 60, e.g. 25 becomes "
							// 60". Other values are floored.
							if (ninshinTime >= 10 && ninshinTime < 60) {
								stat4 = string.Format ("{0, 3}", 60);
							} else {
								stat4 = string.Format ("{0, 3}", Mathf.FloorToInt(ninshinTime));
							}

							string stat5 = string.Format ("{0, 2}", babyModelNum);

							if (saveScene != 0) {
								// Forced saves get a fresh lifespan of 5000–8999. Autosaves clamp
								// it to 0..9000 so it fits four characters.
								jumyouTime = UnityEngine.Random.Range (5000, 9000);
							} else {
								if (jumyouTime < 0) { jumyouTime = 0; }
								if (jumyouTime > 9000) { jumyouTime = 9000; }
							}
							string stat6 = string.Format("{0, 4}", Mathf.FloorToInt(jumyouTime));

							if (saveScene != 0) {
								// Forced saves reset hunger to 3600.
								kuufukuTime = 60 * 60;
							}else if(kuufukuTime < 0){ kuufukuTime = 0; }
							string stat7 = string.Format ("{0, 4}", Mathf.FloorToInt(kuufukuTime));

							if (seikaku00 > 99) { seikaku00 = 99; }
							else if (seikaku00 < 0) { seikaku00 = 0; }
							string stat8 = string.Format ("{0, 2}", Mathf.FloorToInt(seikaku00));

							// Hair numbers above 2 fall back to 2 unless newType is set, which
							// allows up to 99.
							if (reqHairNumber > 2) {
								if (!newType) { reqHairNumber = 2; }else if(reqHairNumber > 99){reqHairNumber = 99;}
							}
							string stat9 = string.Format ("{0, 2}", reqHairNumber);

							string stat10 = string.Format ("{0, 2}", reqHatNumber);
							string stat11 = string.Format ("{0, 2}", reqCostume);

							if (swimLevel < 0) { swimLevel = 0; }
							string stat12 = string.Format ("{0, 1}", Mathf.FloorToInt(swimLevel));

							string stat13 = string.Format ("{0, 4}", Mathf.FloorToInt(seiyoku));

							if (koukando < 0) { koukando = 0; }else if(koukando > 99){koukando = 99;}
							string stat14 = string.Format ("{0, 2}", Mathf.FloorToInt(koukando));

							string stat15 = string.Format ("{0, 1}", orijinalMomiStyleR);
							string stat16 = string.Format ("{0, 1}", orijinalMomiStyleL);

							string stat17 = string.Format ("{0, 1}", reqMomiStyleR);
							string stat18 = string.Format ("{0, 1}", reqMomiStyleL);

							string stat19 = string.Format ("{0, 2}", babyHatModelNum);
							if (yogoreTime > 20) { yogoreTime = 20; } else if (yogoreTime < 0) { yogoreTime = 0; }
							string stat20 = string.Format ("{0, 2}", Mathf.FloorToInt(yogoreTime));

							if (sutoresu < 0) { sutoresu = 0; }
							if (sutoresu > 99) { sutoresu = 99; }
							string stat21 = string.Format ("{0, 2}", Mathf.FloorToInt(sutoresu));

							string statEnd = stat0 + stat1 + stat2 + stat3 + stat4 + stat5 + stat6 + stat7 + stat8 + stat9 + stat10 + stat11 + stat12 + 
								stat13 + stat14 + stat15 + stat16 + stat17 + stat18 + stat19 + stat20 + stat21;
							PlayerPrefs.SetString(strName + "Stat", statEnd);
						
							PlayerPrefs.SetString(strName + "Name", myName);            //保存時指定された名前

							if (saveScene != 0 && taichou < 0.2f) {
								PlayerPrefs.SetFloat (strName + "Taichou", 0.2f);
							} else {
								PlayerPrefs.SetFloat (strName + "Taichou", taichou);
							}

							// The array is filled only so KazokuSearch can match IDs, and is
							// emptied afterwards so it holds no object references between saves.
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

							// Thirteen IDs of width 4 give 52 characters.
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

	/// <summary>
	/// Types 0–11 pick one relation; any other value falls to imo3. A relation with a known ID but
	/// no object is resolved by matching myId among the yukkuries array.
	/// </summary>
	void KazokuSearch(int type)
	{
		if (!sliced)
		{
			int index = 0;
			bool found = false;
			GameObject kazokuObj = null;
			string kazokuId = null;

			if (type == 0) {
				kazokuObj = myKoibito;
				kazokuId = koibitoId;
			}else if(type == 1){
				kazokuObj = myMama;
				kazokuId = mamaId;
			}else if(type == 2){
				kazokuObj = myPapa;
				kazokuId = papaId;
			}else if(type == 3){
				kazokuObj = myChild1;
				kazokuId = child1Id;
			}else if(type == 4){
				kazokuObj = myChild2;
				kazokuId = child2Id;
			}else if(type == 5){
				kazokuObj = myChild3;
				kazokuId = child3Id;
			}else if(type == 6){
				kazokuObj = myAne1;
				kazokuId = ane1Id;
			}else if(type == 7){
				kazokuObj = myAne2;
				kazokuId = ane2Id;
			}else if(type == 8){
				kazokuObj = myAne3;
				kazokuId = ane3Id;
			}else if(type == 9){
				kazokuObj = myImo1;
				kazokuId = imo1Id;
			}else if(type == 10){
				kazokuObj = myImo2;
				kazokuId = imo2Id;
			}else{
				kazokuObj = myImo3;
				kazokuId = imo3Id;
			}
		
			// "   0" is the width-4 form of 0 that marks an unset ID; blank IDs are skipped too.
			if (kazokuId != "   0" && kazokuId != "    " && kazokuObj == null)
			{
				index = 0;
				// The loop ends on a match or when index reaches the current count of
				// Yukkuri-tagged objects, which is looked up again on each pass.
				while (yukkuries.Length > 0 && GameObject.FindGameObjectsWithTag("Yukkuri").Length > 0 &&
					index < GameObject.FindGameObjectsWithTag ("Yukkuri").Length && !found) {

					if (yukkuries [index] != null && yukkuries [index].GetComponent<YukkuriMove2> ().myId != null && 
						yukkuries [index].GetComponent<YukkuriMove2> ().myId != string.Empty && kazokuId == yukkuries [index].
						GetComponent<YukkuriMove2> ().myId) {
						if (type == 0) {
							myKoibito = yukkuries [index];
						} else if (type == 1) {
							myMama = yukkuries [index];
						} else if (type == 2) {
							myPapa = yukkuries [index];
						} else if (type == 3) {
							myChild1 = yukkuries [index];
						} else if (type == 4) {
							myChild2 = yukkuries [index];
						} else if (type == 5) {
							myChild3 = yukkuries [index];
						} else if (type == 6) {
							myAne1 = yukkuries [index];
						} else if (type == 7) {
							myAne2 = yukkuries [index];
						} else if (type == 8) {
							myAne3 = yukkuries [index];
						} else if (type == 9) {
							myImo1 = yukkuries [index];
						} else if (type == 10) {
							myImo2 = yukkuries [index];
						} else {
							myImo3 = yukkuries [index];
						}
						found = true;
					} else if (index == yukkuries.Length - 1) {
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
					index += 1;
				}
			}
		}
	}

	public void DeleteData(int saveNum)
	{
		// Clearing the slot key afterwards makes the number reusable by the slot search in
		// SaveSystem.
		DestroyOther();
		if (gameObject.tag == "Yukkuri")
		{
			// The key uses stageNum and myNumber, matching the autosave key for the current stage.
			string StrName = "yukkuri" + string.Format ("{0, 2}", yukkuriSpawn.stageNum) + string.Format ("{0, 3}", myNumber);
			PlayerPrefs.SetInt(StrName, 0);
			PlayerPrefs.SetFloat(StrName + "posRange", 0);
			// SaveSystem only runs for objects tagged Yukkuri, so the copy into scene saveNum has
			// to happen before the retag. The retag also drops the creature from Yukkuri tag
			// searches.
			if (saveNum != 0) {
				SaveSystem (saveNum);
			}
			gameObject.tag = "YukkuriBaby";
		}
		else if (myPlant != null)
		{
			// The plant branch passes SaveSystem's gate through myPlant and saves into scene 8's
			// range (801–820 plus yukkuriPlusNumber).
			SaveSystem (8);
			if (myPlant.tag == "Flower") {myPlant.GetComponent<YukkuriFlower>().DeleteData();}

			Destroy(myPlant);
		}
	}
}
