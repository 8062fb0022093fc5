/*
 * Fills a stage with yukkuri and small creatures when it loads, and keeps adding them while it
 * runs. Start gets the stage number from the YukkuriSpawn on the main camera. It then does one of
 * three things: rebuilds saved yukkuri from numbered PlayerPrefs slot records (packing them toward
 * the low end of the stage's range and placing carried ones near the player), rebuilds saved plant
 * babies on new flower objects, or rolls fresh random yukkuri or month- and hour-dependent
 * creatures around this object's child spawn points. In sea mode, Update keeps spawning yukkuri at
 * the waterside, or creatures, on a timer. When vend is set, OnMouseDown sells one random yukkuri
 * for 100 money. All paths share maxYukkuri as the population cap and take their prefabs and sky
 * clock from the same YukkuriSpawn.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


/// <summary>
/// Sits on a spawn-area object whose children act as spawn points. Most paths pick a random child,
/// so those paths need at least one child to exist.
/// </summary>
public class CreateYukkuri : MonoBehaviour {
	/// <summary>
	/// Optional objects that Start switches on at every load, before any spawning.
	/// </summary>
	public GameObject special01;
	public GameObject special02;

	/// <summary>
	/// Switches Start to the plant-baby restore path and turns off both spawning branches in
	/// Update.
	/// </summary>
	public bool plant;
	/// <summary>
	/// Layer mask for the downward rays in Update that find waterside ground.
	/// </summary>
	[SerializeField]
	private LayerMask ground;
	/// <summary>
	/// When set, Start deletes every PlayerPrefs key before it reads any of them.
	/// </summary>
	public bool reset;
	/// <summary>
	/// Countdown in seconds to the next waterside spawn in Update.
	/// </summary>
	private float seaTime;
	/// <summary>
	/// Turns on Update's spawning. It also blocks the saved-slot restore and the creature roll in
	/// Start, though fresh yukkuri can still spawn there.
	/// </summary>
	public bool sea;
	/// <summary>
	/// Skips all fresh spawning in Start. Start also sets this when no animal record exists.
	/// </summary>
	public bool dontCreate;
	/// <summary>
	/// Switches spawning from yukkuri to creatures, both in Start and in sea-mode Update.
	/// </summary>
	public bool animals;
	/// <summary>
	/// Countdown to the next creature roll in Update. It starts at 0, so the first roll happens on
	/// the first eligible frame.
	/// </summary>
	private float animalTime;
	/// <summary>
	/// Makes this object a click-to-buy machine. Start then skips restoring saved yukkuri and
	/// rolling fresh ones.
	/// </summary>
	public bool vend;
	/// <summary>
	/// Population cap shared by every spawn path. Start and Update overwrite it depending on the
	/// mode and season.
	/// </summary>
	public int maxYukkuri = 6;
	/// <summary>
	/// Lower bound for the random target count drawn in Start.
	/// </summary>
	public int minYukkuri;

	/// <summary>
	/// Copied from YukkuriSpawn.stageNum. It selects the slot range and the per-stage rules below.
	/// </summary>
	private int sceneNum;
	/// <summary>
	/// Cached spawner from the main camera. It supplies every prefab and the sky clock.
	/// </summary>
	private YukkuriSpawn ySpawn;

	/// <summary>
	/// Runs once. The reset wipe comes first, so every later PlayerPrefs read in this method sees
	/// the emptied store. If plant is set, the plant path runs. Otherwise vend and animals set the
	/// cap, saved records load only when sea, vend and animals are all off, and fresh spawning
	/// follows unless dontCreate is set.
	/// </summary>
	void Start()
	{	if(reset)
		{	PlayerPrefs.DeleteAll();
		}

		// Needs a YukkuriSpawn on the object tagged MainCamera. Without it, Start cannot read the
		// stage number.
		ySpawn = Camera.main.GetComponent<YukkuriSpawn>();
		sceneNum = ySpawn.stageNum;

		//ゆっくり発生
		if(special01 != null)
		{	special01.SetActive(true);
		}
		if(special02 != null)
		{	special02.SetActive(true);
		}
		// Non-plant path. On stage 3 without animals, the cap is half of 20 plus
		// yukkuriPlusNumber, using integer division; a bonus of 5 gives (20+5)/2 = 12.
		if(!plant)
		{	if(sceneNum == 3 && !animals)
			{	maxYukkuri =  (20 + ySpawn.yukkuriPlusNumber) / 2;
			}
			//特殊な生き物。
			if(animals)
			{	int month = ySpawn.todSky.Cycle.Month;
				// Sets the creature cap by month and in-game hour. Day is 5.5 to 17.5 inclusive
				// and everything else is night. Stage 2 skips this and keeps the inspector value.
				// Example: month 4 at hour 20 gives 4, while months 7 and 8 give 6 at any hour.
				if(sceneNum != 2)
				{	if(month <= 1 || month == 12)
					{	if(ySpawn.todSky.Cycle.Hour >= 5.5f && ySpawn.todSky.Cycle.Hour <= 17.5f)
						{	maxYukkuri = 4;
						}else if(ySpawn.todSky.Cycle.Hour > 17.5f || ySpawn.todSky.Cycle.Hour < 5.5f)
						{	maxYukkuri = 3;
						}
					}else if(month == 2)
					{	if(ySpawn.todSky.Cycle.Hour >= 5.5f && ySpawn.todSky.Cycle.Hour <= 17.5f)
						{	maxYukkuri = 4;
						}else if(ySpawn.todSky.Cycle.Hour > 17.5f || ySpawn.todSky.Cycle.Hour < 5.5f)
						{	maxYukkuri = 3;
						}
					}else if(month >= 3 && month <= 6)
					{	if(ySpawn.todSky.Cycle.Hour >= 5.5f && ySpawn.todSky.Cycle.Hour <= 17.5f)
						{	maxYukkuri = 6;
						}else if(ySpawn.todSky.Cycle.Hour > 17.5f || ySpawn.todSky.Cycle.Hour < 5.5f)
						{	maxYukkuri = 4;
						}
					}else if(month >= 7 && month <= 8)
					{	if(ySpawn.todSky.Cycle.Hour >= 5.5f && ySpawn.todSky.Cycle.Hour <= 17.5f)
						{	maxYukkuri = 6;
						}else if(ySpawn.todSky.Cycle.Hour > 17.5f || ySpawn.todSky.Cycle.Hour < 5.5f)
						{	maxYukkuri = 6;
						}
					}else if(month >= 9 && month <= 10)
					{	if(ySpawn.todSky.Cycle.Hour >= 5.5f && ySpawn.todSky.Cycle.Hour <= 17.5f)
						{	maxYukkuri = 6;
						}else if(ySpawn.todSky.Cycle.Hour > 17.5f || ySpawn.todSky.Cycle.Hour < 5.5f)
						{	maxYukkuri = 4;
						}
					}else if(month == 11)
					{	if(ySpawn.todSky.Cycle.Hour >= 5.5f && ySpawn.todSky.Cycle.Hour <= 17.5f)
						{	maxYukkuri = 4;
						}else if(ySpawn.todSky.Cycle.Hour > 17.5f || ySpawn.todSky.Cycle.Hour < 5.5f)
						{	maxYukkuri = 3;
						}
					}
				}
			}
			// A vending machine replaces every cap above with 20 plus the bonus. That same value
			// limits purchases in OnMouseDown.
			if(vend)
			{	maxYukkuri = 20+ySpawn.yukkuriPlusNumber;
			}

			// Pads the stage number to width two with a leading space, so stage 3 appears in every
			// slot key as a space followed by 3.
			string sceneNumber = string.Format("{0, 2}",sceneNum);//Doubleは使えない
			GameObject yObj = null;
			// carryObj through carry5Obj collect, in load order, up to five restored yukkuri whose
			// slot number lies in the top five of the range (myNumber >= k-4). When the range is
			// full, the carry pass destroys the most recently collected one.
			GameObject carryObj = null;
			GameObject carry2Obj = null;
			GameObject carry3Obj = null;
			GameObject carry4Obj = null;
			GameObject carry5Obj = null;
			// Counts how many of Carry slots 1 to 5 hold a nonzero record.
			int yLevel = 0;
			// j walks the slot numbers and is later reused as a head count. k is the last slot of
			// the stage's range and is later reused as a running total in the spawn loop.
			int j = 1;
			int k = 20;
			// First slot of the stage's block. Stage n owns numbers from n*100+1 upward.
			int firstSlot = 1;

			//ゆっくりの発生
			if(!sea && !vend && !animals)
			{	string yStat = null;
				int yStatLength = 0;
				YukkuriMove2 yMove = null;
				Vector3 pos = Vector3.zero;
				float posRange = 0;
				int typeGet = 0;
				// Holds the Carry prefix for the counting loop, then is reassigned to each
				// per-slot key.
				string saveTitle = "Carry";

				//大事な物を持っているか調べる
				int check = 1;
				string checkTitle = null;
				// Carry keys pad the slot number to width three, so slot 1 is read from Carry, two
				// spaces, then 1.
				for(check = 1;check <= 5;check ++)
				{	if(PlayerPrefs.GetInt(saveTitle+string.Format("{0, 3}",check)) != 0)
					{	yLevel++;
					}
				}
				// Each stage's range is 20 slots wide: stage 0 uses 1 to 20 and stage 3 uses 301
				// to 320. A stageNum outside 0 to 9 keeps the defaults 1 and 20.
				if(sceneNum == 0)
				{	firstSlot = 1;
					k = 20;
				}else if(sceneNum == 1)
				{	firstSlot = 101;
					k = 120;
				}else if(sceneNum == 2)
				{	firstSlot = 201;
					k = 220;
				}else if(sceneNum == 3)
				{	firstSlot = 301;
					k = 320;
				}else if(sceneNum == 4)
				{	firstSlot = 401;
					k = 420;
				}else if(sceneNum == 5)
				{	firstSlot = 501;
					k = 520;
				}else if(sceneNum == 6)
				{	firstSlot = 601;
					k = 620;
				}else if(sceneNum == 7)
				{	firstSlot = 701;
					k = 720;
				}else if(sceneNum == 8)
				{	firstSlot = 801;
					k = 820;
				}else if(sceneNum == 9)
				{	firstSlot = 901;
					k = 920;
				}
				// The bonus widens the range; stage 2 with a bonus of 5 scans slots 201 to 225.
				k = k+ySpawn.yukkuriPlusNumber;
				// Each key is "yukkuri" plus the padded stage plus the padded slot. A nonzero int
				// under that key marks the slot as occupied, and sub-keys such as posX, Stat, Name
				// and Id hold its data.
				for(j = firstSlot;j <= k;j ++)
				{	saveTitle = "yukkuri" + sceneNumber + string.Format("{0, 3}",j);
					//新規ではないとき。
					if(PlayerPrefs.GetInt(saveTitle) != 0)
					{	posRange = PlayerPrefs.GetFloat(saveTitle+"posRange");
						//シーン間の移動ではない
						if(sceneNum != 5)
						{	if(posRange != 0)
							{	pos = new Vector3(PlayerPrefs.GetFloat(saveTitle+"posX")+Random.Range(-posRange,posRange),PlayerPrefs.GetFloat(saveTitle+"posY")+Random.Range(0,posRange),PlayerPrefs.GetFloat(saveTitle+"posZ")+Random.Range(-posRange,posRange));
							}else
							{	pos = transform.GetChild(Random.Range(0,transform.childCount)).position+Vector3.forward*Random.Range(-2f,2f)+Vector3.up*Random.Range(-2f,2f)+Vector3.right*Random.Range(-2f,2f);
							}
						}else //シーン間の移動
						{	pos = transform.GetChild(Random.Range(0,transform.childCount)).position;
						}
						// Stat is a fixed-width digit string. Each field is parsed only if the
						// string is long enough to contain it, so shorter records leave the prefab
						// defaults in place. Characters 0 and 1 give the type code.
						yStat = PlayerPrefs.GetString(saveTitle+"Stat");
						yStatLength = yStat.Length;
						if(yStatLength >= 2)
						{	typeGet = int.Parse(yStat.Substring(0,2));
						}
						// Saved type codes 0 to 5, 10, 20 and 21 map to the nine prefabs. This
						// numbering differs from the 0 to 8 index used when rolling fresh spawns.
						if(typeGet == 0)
						{	yObj = Instantiate(ySpawn.reimu,pos,Quaternion.Euler(0,Random.Range(0,360),0));
						}else if(typeGet == 1)
						{	yObj = Instantiate(ySpawn.marisa,pos,Quaternion.Euler(0,Random.Range(0,360),0));
						}else if(typeGet == 2)
						{	yObj = Instantiate(ySpawn.alice,pos,Quaternion.Euler(0,Random.Range(0,360),0));
						}else if(typeGet == 3)
						{	yObj = Instantiate(ySpawn.pachu,pos,Quaternion.Euler(0,Random.Range(0,360),0));
						}else if(typeGet == 4)
						{	yObj = Instantiate(ySpawn.myon,pos,Quaternion.Euler(0,Random.Range(0,360),0));
						}else if(typeGet == 5)
						{	yObj = Instantiate(ySpawn.sakuya,pos,Quaternion.Euler(0,Random.Range(0,360),0));
						}else if(typeGet == 10)
						{	yObj = Instantiate(ySpawn.chirno,pos,Quaternion.Euler(0,Random.Range(0,360),0));
						}else if(typeGet == 20)
						{	yObj = Instantiate(ySpawn.remi,pos,Quaternion.Euler(0,Random.Range(0,360),0));
						}else if(typeGet == 21)
						{	yObj = Instantiate(ySpawn.fran,pos,Quaternion.Euler(0,Random.Range(0,360),0));
						}
						// The prefab must carry YukkuriMove2. myNumber starts as the slot the
						// record was read from, and the packing step below can lower it.
						yMove = yObj.GetComponent<YukkuriMove2>();
						//番号再定義
						yMove.myNumber = j;

						int checkNumber;
						// The packing search covers the stage block from its first slot up to, but
						// not including, the slot just read.
						int checkNumberMax = j;
						int checkNumberMin = 0;
						if(sceneNum == 0)
						{	checkNumberMin = 1;
						}else if(sceneNum == 1)
						{	checkNumberMin = 101;
						}else if(sceneNum == 2)
						{	checkNumberMin = 201;
						}else if(sceneNum == 3)
						{	checkNumberMin = 301;
						}else if(sceneNum == 4)
						{	checkNumberMin = 401;
						}else if(sceneNum == 5)
						{	checkNumberMin = 501;
						}else if(sceneNum == 6)
						{	checkNumberMin = 601;
						}else if(sceneNum == 7)
						{	checkNumberMin = 701;
						}else if(sceneNum == 8)
						{	checkNumberMin = 801;
						}else if(sceneNum == 9)
						{	checkNumberMin = 901;
						}
						// Looks for the lowest free slot below j. If one exists, the record's
						// posRange, position, Taichou, Name and Stat are copied there, the yukkuri
						// is renumbered, and the source slot's flag and posRange are cleared.
						// Example: if 301 and 303 are used and 302 is free, the yukkuri read from
						// 303 moves to 302. Later slots in the same pass see the slot this frees.
						for(checkNumber = checkNumberMin;checkNumber < checkNumberMax;checkNumber ++)
						{	checkTitle = "yukkuri" + sceneNumber + string.Format("{0, 3}",checkNumber);
							if(PlayerPrefs.GetInt(checkTitle) == 0)
							{	PlayerPrefs.SetInt(checkTitle,1);
								PlayerPrefs.SetFloat(checkTitle+"posRange",PlayerPrefs.GetFloat(saveTitle+"posRange"));
								PlayerPrefs.SetFloat(checkTitle+"posX",PlayerPrefs.GetFloat(saveTitle+"posX"));
								PlayerPrefs.SetFloat(checkTitle+"posY",PlayerPrefs.GetFloat(saveTitle+"posY"));
								PlayerPrefs.SetFloat(checkTitle+"posZ",PlayerPrefs.GetFloat(saveTitle+"posZ"));
								PlayerPrefs.SetFloat(checkTitle+"Taichou",PlayerPrefs.GetFloat(saveTitle+"Taichou"));
								PlayerPrefs.SetString(checkTitle+"Name",PlayerPrefs.GetString(saveTitle+"Name"));
								PlayerPrefs.SetString(checkTitle+"Stat",PlayerPrefs.GetString(saveTitle+"Stat"));
								yMove.myNumber = checkNumber;
								PlayerPrefs.SetFloat(saveTitle+"posRange",0);
								PlayerPrefs.SetInt(saveTitle,0);
								// Pushing the counter past the limit ends the loop after the first
								// move, so a record is copied to at most one slot.
								checkNumber = checkNumberMax + 999;	
							}
						}
						//元の場所のゆっくり削除
						if(yStatLength >= 5)
						{	yMove.healthTime = float.Parse(yStat.Substring(2,3));
						}
						// These reads still use the source key. The move above cleared only that
						// key's flag and posRange, so Taichou and Name are still stored there.
						yMove.taichou = PlayerPrefs.GetFloat(saveTitle+"Taichou");
						yMove.myName = PlayerPrefs.GetString(saveTitle+"Name");
						// Character 5 is a single digit: 0 means outdoors and any other digit
						// means indoors.
						if(yStatLength >= 6)
						{	if(int.Parse(yStat.Substring(5,1)) == 0)
							{	yMove.inRoom = false;
							}else
							{	yMove.inRoom = true;
							}
						}
						// Character 6, characters 7 to 9 and characters 10 to 11 fill ninshinType,
						// ninshinTime and babyModelNum.
						if(yStatLength >= 7)
						{	yMove.ninshinType = int.Parse(yStat.Substring(6,1));
						}
						if(yStatLength >= 10)
						{	yMove.ninshinTime = float.Parse(yStat.Substring(7,3));
						}
						if(yStatLength >= 12)
						{	yMove.babyModelNum = int.Parse(yStat.Substring(10,2));
						}
						// Characters 12 to 15 give the lifespan, capped at 9000; a stored 9500
						// loads as 9000.
						if(yStatLength >= 16)
						{	float jumyou = float.Parse(yStat.Substring(12,4));
							if(jumyou > 9000)
							{	jumyou = 9000;
							}
							yMove.jumyouTime = jumyou;
						}
						// Characters 16 to 19 give kuufukuTime. Any value above 400 gets 15 added,
						// so 410 becomes 425. The Carry load below does not add this.
						if(yStatLength >= 20)
						{	yMove.kuufukuTime = float.Parse(yStat.Substring(16,4));
							if(yMove.kuufukuTime > 400)
							{	yMove.kuufukuTime = yMove.kuufukuTime+15;
							}
						}
						// Characters 20 and 21 set both seikaku00 and the current seikaku, so the
						// live value starts equal to the stored base.
						if(yStatLength >= 22)
						{	yMove.seikaku00 = float.Parse(yStat.Substring(20,2));
							yMove.seikaku = yMove.seikaku00;
						}
						if(yStatLength >= 24)
						{	int hairNumber = int.Parse(yStat.Substring(22,2));
							if(hairNumber > 2)
							{	hairNumber = 2;
							}
							if(hairNumber < 0)
							{	hairNumber = 0;
							}
							yMove.reqHairNumber = int.Parse(yStat.Substring(22,2));
						}
						// Remaining fields by offset: 24 to 25 hat, 26 to 27 costume, 28
						// swimLevel, 29 to 32 seiyoku, 33 to 34 koukando, 35 to 38 the four
						// single-digit momi styles, 39 to 40 baby hat, 41 to 42 yogoreTime, 43 to
						// 44 sutoresu. A 45-character string fills all of them.
						if(yStatLength >= 26)
						{	yMove.reqHatNumber = int.Parse(yStat.Substring(24,2));
						}
						if(yStatLength >= 28)
						{	yMove.reqCostume = int.Parse(yStat.Substring(26,2));
						}
						if(yStatLength >= 29)
						{	yMove.swimLevel = float.Parse(yStat.Substring(28,1));
						}
						if(yStatLength >= 33)
						{	yMove.seiyoku = float.Parse(yStat.Substring(29,4));
						}
						if(yStatLength >= 35)
						{	yMove.koukando = float.Parse(yStat.Substring(33,2));
						}
						if(yStatLength >= 36)
						{	yMove.orijinalMomiStyleR = int.Parse(yStat.Substring(35,1));
						}
						if(yStatLength >= 37)
						{	yMove.orijinalMomiStyleL = int.Parse(yStat.Substring(36,1));
						}
						if(yStatLength >= 38)
						{	yMove.reqMomiStyleR = int.Parse(yStat.Substring(37,1));
						}
						if(yStatLength >= 39)
						{	yMove.reqMomiStyleL = int.Parse(yStat.Substring(38,1));
						}
						if(yStatLength >= 41)
						{	yMove.babyHatModelNum = int.Parse(yStat.Substring(39,2));
						}
						if(yStatLength >= 43)
						{	yMove.yogoreTime = float.Parse(yStat.Substring(41,2));
						}
						if(yStatLength >= 45)
						{	yMove.sutoresu = float.Parse(yStat.Substring(43,2));
						}

						//IDの読み込み
						yStat = PlayerPrefs.GetString(saveTitle+"Id");
						// The Id string is thirteen four-character IDs in a row: myId, koibitoId,
						// mamaId, papaId, child1 to 3, ane1 to 3 and imo1 to 3. A string shorter
						// than 52 characters loads none of them.
						yStatLength = yStat.Length;
						// The IDs are copied as plain substrings without being parsed.
						if(yStatLength >= 52)
						{	yMove.myId = yStat.Substring(0,4);
							yMove.koibitoId = yStat.Substring(4,4);
							yMove.mamaId = yStat.Substring(8,4);
							yMove.papaId = yStat.Substring(12,4);
							yMove.child1Id = yStat.Substring(16,4);
							yMove.child2Id = yStat.Substring(20,4);
							yMove.child3Id = yStat.Substring(24,4);
							yMove.ane1Id = yStat.Substring(28,4);
							yMove.ane2Id = yStat.Substring(32,4);
							yMove.ane3Id = yStat.Substring(36,4);
							yMove.imo1Id = yStat.Substring(40,4);
							yMove.imo2Id = yStat.Substring(44,4);
							yMove.imo3Id = yStat.Substring(48,4);
						}

						//大事な物を持っている奴。
						if(yMove.myNumber >= k-4)
						{	if(carryObj == null)
							{	carryObj = yObj;
							}else if(carry2Obj == null)
							{	carry2Obj = yObj;
							}else if(carry3Obj == null)
							{	carry3Obj = yObj;
							}else if(carry4Obj == null)
							{	carry4Obj = yObj;
							}else if(carry5Obj == null)
							{	carry5Obj = yObj;
							}
						}
						// Stages 4 and above count as indoors, except 6 and 10, and this overrides
						// the saved inRoom digit. After this, stage 8 sets sleepTime to 0 and
						// stage 9 sets it to 490.
						if(sceneNum >= 4 && sceneNum != 6 && sceneNum != 10)
						{	yMove.inRoom = true;
						}
						//風の場合は便を出さない。
						if(sceneNum == 8)
						{	yMove.sleepTime = 0;
						//明かり消してある場合は全員寝る。
						}else if(sceneNum == 9)
						{	yMove.sleepTime = 490;
						}
						//家を立てる所
						if(Application.loadedLevel == 3 && yMove.taichou >= 0.25f && Random.Range(0,2) == 0)
						{	if(Random.Range(0,2) == 0)
							{	yMove.myHouse = (GameObject) Instantiate(ySpawn.house01Obj, yObj.transform.position + (Vector3.down * (yMove.taichou / 2)), Quaternion.Euler (0, 0, 0));
								yMove.myHouse.transform.localScale = Vector3.one*yMove.taichou;
							}else
							{	yMove.myHouse = (GameObject) Instantiate(ySpawn.house02Obj, yObj.transform.position + (Vector3.down * (yMove.taichou / 2)), Quaternion.Euler (0, 0, 0));
								yMove.myHouse.transform.localScale = Vector3.one*yMove.taichou;
							}
							// Houses are added only when build index 3 is loaded, which is
							// separate from stageNum. A yukkuri with taichou of at least 0.25 gets
							// a house half the time, and either prefab is equally likely. The
							// house sits half a taichou below the yukkuri and is scaled by
							// taichou, so taichou 0.5 gives a 0.5-scale house 0.25 lower. It then
							// gets a random yaw.
							yMove.myHouse.transform.localScale = Vector3.one*yMove.taichou;
							yMove.myHouse.transform.rotation = Quaternion.Euler(0,Random.Range(0,360),0);
						}
					}
				}
				//大事な物を持っているやつの処理。
				int carryNum = 0;
				// Carry pass. Each nonzero Carry record is moved into this stage's range, spawned
				// near the player, and cleared from its Carry slot. carryNum counts how many have
				// been placed, so in a full range they fill from the top down: k, then k-1, and so
				// on.
				int newNumber = 0;
				int carrySlot;
				for(carrySlot = 1;carrySlot <= 6;carrySlot ++)
				{	if(PlayerPrefs.GetInt("Carry"+string.Format("{0, 3}",carrySlot)) != 0)
					{	j = GameObject.FindGameObjectsWithTag("Yukkuri").Length;
						// j becomes the live count of Yukkuri-tagged objects. If it reaches the
						// range size (k-firstSlot+1, so 20 for 301 to 320), the range is full.
						// Slot k-carryNum is then freed, and if it was in use, the most recently
						// collected carry candidate is destroyed to make room.
						if(j >= k-firstSlot+1)
						{	//何か適当な場所から出して先に移し
							checkTitle = "yukkuri" + sceneNumber + string.Format("{0, 3}",k - carryNum);
							if(PlayerPrefs.GetInt(checkTitle) != 0)
							{	PlayerPrefs.SetFloat(checkTitle+"posRange",0);
								PlayerPrefs.SetInt(checkTitle,0);
								//最後のをなくす。
								if(carry5Obj != null)
								{	Destroy(carry5Obj);
								}else if(carry4Obj != null)
								{	Destroy(carry4Obj);
								}else if(carry3Obj != null)
								{	Destroy(carry3Obj);
								}else if(carry2Obj != null)
								{	Destroy(carry2Obj);
								}else if(carryObj != null)
								{	Destroy(carryObj);
								}
							}
							// In a full range the carried record takes the slot that was just
							// freed.
							newNumber = k - carryNum;
						}else
						{	newNumber = firstSlot-1+j+1;
						}
						//大事な物を持っているやつを消す
						PlayerPrefs.SetInt("Carry"+string.Format("{0, 3}",carrySlot),0);
						//新場所のIDを调べる。
						PlayerPrefs.SetInt("yukkuri" + sceneNumber + string.Format("{0, 3}",newNumber),1);
						//新場所の座標その他の設定。
						PlayerPrefs.SetFloat("yukkuri" + sceneNumber + string.Format("{0, 3}",newNumber)+"posRange",0);
						// If a saved player start is nonzero, the camera rig's parent turns to the
						// saved yaw and the yukkuri appears up to 2 units along the camera's
						// forward from that point. With no saved start, it appears ahead of the
						// current camera.
						Vector3 plPos = new Vector3(PlayerPrefs.GetFloat("playerStartPosX"),PlayerPrefs.GetFloat("playerStartPosY"),PlayerPrefs.GetFloat("playerStartPosZ"));
						if(plPos != Vector3.zero)
						{	Camera.main.transform.parent.rotation = Quaternion.Euler(0,PlayerPrefs.GetFloat("playerStartRot"),0);
							pos = plPos + Camera.main.transform.forward*Random.Range(0f,2f);
						}else
						{	pos = Camera.main.transform.position + Camera.main.transform.forward*Random.Range(0f,2f);
						}
						//読み込み
						yStat = PlayerPrefs.GetString("Carry"+string.Format("{0, 3}",carrySlot)+"Stat");
						// The Carry record uses the same Stat layout as slot records, read from
						// Carry-prefixed keys.
						yStatLength = yStat.Length;
						if(yStatLength >= 2)
						{	typeGet = int.Parse(yStat.Substring(0,2));
						}
						if(typeGet == 0)
						{	yObj = Instantiate(ySpawn.reimu,pos,Quaternion.Euler(0,Random.Range(0,360),0));
						}else if(typeGet == 1)
						{	yObj = Instantiate(ySpawn.marisa,pos,Quaternion.Euler(0,Random.Range(0,360),0));
						}else if(typeGet == 2)
						{	yObj = Instantiate(ySpawn.alice,pos,Quaternion.Euler(0,Random.Range(0,360),0));
						}else if(typeGet == 3)
						{	yObj = Instantiate(ySpawn.pachu,pos,Quaternion.Euler(0,Random.Range(0,360),0));
						}else if(typeGet == 4)
						{	yObj = Instantiate(ySpawn.myon,pos,Quaternion.Euler(0,Random.Range(0,360),0));
						}else if(typeGet == 5)
						{	yObj = Instantiate(ySpawn.sakuya,pos,Quaternion.Euler(0,Random.Range(0,360),0));
						}else if(typeGet == 10)
						{	yObj = Instantiate(ySpawn.chirno,pos,Quaternion.Euler(0,Random.Range(0,360),0));
						}else if(typeGet == 20)
						{	yObj = Instantiate(ySpawn.remi,pos,Quaternion.Euler(0,Random.Range(0,360),0));
						}else if(typeGet == 21)
						{	yObj = Instantiate(ySpawn.fran,pos,Quaternion.Euler(0,Random.Range(0,360),0));
						}
						yMove = yObj.GetComponent<YukkuriMove2>();
						// The new slot number is assigned directly; carried yukkuri go through no
						// packing search.
						yMove.myNumber = newNumber;
						if(yStatLength >= 5)
						{	yMove.healthTime = float.Parse(yStat.Substring(2,3));
						}
						// Size and name come from the Carry record's own keys.
						yMove.taichou = PlayerPrefs.GetFloat("Carry"+string.Format("{0, 3}",carrySlot)+"Taichou");
						yMove.myName = PlayerPrefs.GetString("Carry"+string.Format("{0, 3}",carrySlot)+"Name");
						if(yStatLength >= 6)
						{	if(int.Parse(yStat.Substring(5,1)) == 0)
							{	yMove.inRoom = false;
							}else
							{	yMove.inRoom = true;
							}
						}
						if(yStatLength >= 7)
						{	yMove.ninshinType = int.Parse(yStat.Substring(6,1));
						}
						if(yStatLength >= 10)
						{	yMove.ninshinTime = float.Parse(yStat.Substring(7,3));
						}
						if(yStatLength >= 12)
						{	yMove.babyModelNum = int.Parse(yStat.Substring(10,2));
						}
						if(yStatLength >= 16)
						{	float jumyou = float.Parse(yStat.Substring(12,4));
							if(jumyou > 9000)
							{	jumyou = 9000;
							}
							yMove.jumyouTime = jumyou;
						}
						// kuufukuTime is used as stored here, without the +15 that slot records
						// get.
						if(yStatLength >= 20)
						{	yMove.kuufukuTime = float.Parse(yStat.Substring(16,4));
						}
						if(yStatLength >= 22)
						{	yMove.seikaku00 = float.Parse(yStat.Substring(20,2));
							yMove.seikaku = yMove.seikaku00;
						}
						if(yStatLength >= 24)
						{	int hairNumber = int.Parse(yStat.Substring(22,2));
							if(hairNumber > 2)
							{	hairNumber = 2;
							}
							if(hairNumber < 0)
							{	hairNumber = 0;
							}
							yMove.reqHairNumber = int.Parse(yStat.Substring(22,2));
						}
						if(yStatLength >= 26)
						{	yMove.reqHatNumber = int.Parse(yStat.Substring(24,2));
						}
						if(yStatLength >= 28)
						{	yMove.reqCostume = int.Parse(yStat.Substring(26,2));
						}
						if(yStatLength >= 29)
						{	yMove.swimLevel = float.Parse(yStat.Substring(28,1));
						}
						if(yStatLength >= 33)
						{	yMove.seiyoku = float.Parse(yStat.Substring(29,4));
						}
						if(yStatLength >= 35)
						{	yMove.koukando = float.Parse(yStat.Substring(33,2));
						}
						if(yStatLength >= 36)
						{	yMove.orijinalMomiStyleR = int.Parse(yStat.Substring(35,1));
						}
						if(yStatLength >= 37)
						{	yMove.orijinalMomiStyleL = int.Parse(yStat.Substring(36,1));
						}
						if(yStatLength >= 38)
						{	yMove.reqMomiStyleR = int.Parse(yStat.Substring(37,1));
						}
						if(yStatLength >= 39)
						{	yMove.reqMomiStyleL = int.Parse(yStat.Substring(38,1));
						}
						if(yStatLength >= 41)
						{	yMove.babyHatModelNum = int.Parse(yStat.Substring(39,2));
						}
						if(yStatLength >= 43)
						{	yMove.yogoreTime = float.Parse(yStat.Substring(41,2));
						}
						if(yStatLength >= 45)
						{	yMove.sutoresu = float.Parse(yStat.Substring(43,2));
						}

						//IDの読み込み
						yStat = PlayerPrefs.GetString("Carry"+string.Format("{0, 3}",carrySlot)+"Id");
						yStatLength = yStat.Length;
						if(yStatLength >= 52)
						{	yMove.myId = yStat.Substring(0,4);
							yMove.koibitoId = yStat.Substring(4,4);
							yMove.mamaId = yStat.Substring(8,4);
							yMove.papaId = yStat.Substring(12,4);
							yMove.child1Id = yStat.Substring(16,4);
							yMove.child2Id = yStat.Substring(20,4);
							yMove.child3Id = yStat.Substring(24,4);
							yMove.ane1Id = yStat.Substring(28,4);
							yMove.ane2Id = yStat.Substring(32,4);
							yMove.ane3Id = yStat.Substring(36,4);
							yMove.imo1Id = yStat.Substring(40,4);
							yMove.imo2Id = yStat.Substring(44,4);
							yMove.imo3Id = yStat.Substring(48,4);
						}
						// This indoor rule also covers stage 6, unlike the slot-record load above.
						if(sceneNum >= 4 && sceneNum!=10)
						{	yMove.inRoom = true;
						}
						// Advances the top-down slot offset used when the range is full.
						carryNum ++;
					}
				}
			}
			//新しく発生させる。
			if(!dontCreate)
			{	if(!vend && !animals)
				{	if(GameObject.FindGameObjectsWithTag("Yukkuri").Length < maxYukkuri)
					{	//何匹呼び出すか。
						// j is the target head count. It is drawn from minYukkuri up to maxYukkuri
						// minus one, because the integer Random.Range excludes its top; equal
						// bounds return that value. The whole block is skipped when the scene
						// already holds maxYukkuri or more.
						j = Random.Range(minYukkuri,maxYukkuri);
						int spawnType = 0;
						Vector3 groupPos = Vector3.zero;
						Vector3 spawnPos = Vector3.zero;
						yObj = null;
						GameObject spawnPosObj = null;
						// k starts at the current count, including restored and carried yukkuri,
						// so only the shortfall spawns: a target of 4 with 1 present creates 3.
						k = GameObject.FindGameObjectsWithTag("Yukkuri").Length;//今は何匹いるの？
						// Ends at once when the target is 0 or already met.
						while(j > 0 && k < j)
						{	k++;
							//割合
							int ran = Random.Range(0,110);
							// ran runs from 0 to 109. 51 of 110 rolls choose among the first four
							// types and 20 among five. Rolls 71 to 100 form three bands of 10, for
							// six, seven and eight types. The last 9 rolls choose among all nine,
							// so index 8 comes up 1 time in 110 (9/110 × 1/9).
							if(ran <= 50)
							{	spawnType = Random.Range(0,4);//パチュリーなどの高度なやつは出ない。
							}else if(ran <= 70)
							{	spawnType = Random.Range(0,5);
							}else if(ran <= 80)
							{	spawnType = Random.Range(0,6);
							}else if(ran <= 90)
							{	spawnType = Random.Range(0,7);
							}else if(ran <= 100)
							{	spawnType = Random.Range(0,8);
							}else
							{	spawnType = Random.Range(0,9);
							}
							// Except on stage 5, a group position left by the previous spawn
							// places this one within 0.2 of it, 0.1 to 0.2 higher. Otherwise a
							// random child spawn point is used, spread over half its x scale on
							// both horizontal axes.
							if(sceneNum != 5)
							{	if(groupPos != Vector3.zero)
								{	spawnPos = groupPos + Vector3.forward*Random.Range(-0.2f,0.2f) + Vector3.right*Random.Range(-0.2f,0.2f) + Vector3.up*Random.Range(0.1f,0.2f);
								}else
								{	spawnPosObj = transform.GetChild(Random.Range(0,transform.childCount)).gameObject;
									spawnPos = spawnPosObj.transform.position + Vector3.forward*Random.Range(-spawnPosObj.transform.localScale.x/2,spawnPosObj.transform.localScale.x/2) + Vector3.right*Random.Range(-spawnPosObj.transform.localScale.x/2,spawnPosObj.transform.localScale.x/2) + Vector3.up*Random.Range(0.1f,0.2f);
								}
							}else //シーン間の移動
							{	spawnPosObj = transform.GetChild(Random.Range(0,transform.childCount)).gameObject;
								// Stage 5 uses the spawn point's exact position, with no spread
								// and no grouping.
								spawnPos = spawnPosObj.transform.position;
							}
							// Fresh-spawn indices 0 to 8 map in order to reimu, marisa, alice,
							// pachu, chirno, remi, fran, myon and sakuya.
							if(spawnType == 0)
							{	yObj = Instantiate(ySpawn.reimu,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}else if(spawnType == 1)
							{	yObj = Instantiate(ySpawn.marisa,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}else if(spawnType == 2)
							{	yObj = Instantiate(ySpawn.alice,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}else if(spawnType == 3)
							{	yObj = Instantiate(ySpawn.pachu,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}else if(spawnType == 4)
							{	yObj = Instantiate(ySpawn.chirno,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}else if(spawnType == 5)
							{	yObj = Instantiate(ySpawn.remi,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}else if(spawnType == 6)
							{	yObj = Instantiate(ySpawn.fran,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}else if(spawnType == 7)
							{	yObj = Instantiate(ySpawn.myon,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}else if(spawnType == 8)
							{	yObj = Instantiate(ySpawn.sakuya,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}
							//季節配泣の帽子。
							if(Random.Range(0,6) == 1)
							{	int month = ySpawn.todSky.Cycle.Month;
								// Seasonal hat: a 1-in-6 roll, then one of three hat numbers for
								// the month (four in months 9 and 10). A number listed twice in a
								// table is more likely; in months 3 to 5, 57 has two chances in
								// three. Month 0 or below falls into the first band.
								if(month <= 2)
								{	spawnType = Random.Range(0,3);
									if(spawnType == 0)
									{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 53;
									}else if(spawnType == 1)
									{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 57;
									}else if(spawnType == 2)
									{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 54;
									}
								}
								if(month >= 3 && month <= 5)
								{	spawnType = Random.Range(0,3);
									if(spawnType == 0)
									{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 53;
									}else if(spawnType == 1)
									{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 57;
									}else if(spawnType == 2)
									{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 57;
									}
								}
								if(month == 6)
								{	spawnType = Random.Range(0,3);
									if(spawnType == 0)
									{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 53;
									}else if(spawnType == 1)
									{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 52;
									}else if(spawnType == 2)
									{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 61;
									}
								}
								if(month >= 7 && month <= 8)
								{	spawnType = Random.Range(0,3);
									if(spawnType == 0)
									{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 53;
									}else if(spawnType == 1)
									{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 60;
									}else if(spawnType == 2)
									{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 60;
									}
								}
								if(month >= 9 && month <= 10)
								{	spawnType = Random.Range(0,4);
									if(spawnType == 0)
									{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 53;
									}else if(spawnType == 1)
									{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 51;
									}else if(spawnType == 2)
									{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 55;
									}else if(spawnType == 3)
									{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 56;
									}
								}
								if(month >= 11)
								{	spawnType = Random.Range(0,3);
									if(spawnType == 0)
									{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 53;
									}else if(spawnType == 1)
									{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 54;
									}else if(spawnType == 2)
									{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 58;
									}
								}
							}
							if(Random.Range(0,10) == 1)
							{	//おめでとう和帽子とか。
								// After the seasonal roll, a 1-in-10 roll may override the hat: a
								// third of those get 50, half of the rest get 62, and the
								// remainder keep whatever they had.
								if(Random.Range(0,3) == 1)
								{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 50;
								}else if(Random.Range(0,2) == 1)
								{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 62;
								}
							}
							//小屋中か外か
							if(sceneNum >= 4 && sceneNum!=10)
							{	yObj.GetComponent<YukkuriMove2>().inRoom = true;
							}else
							{	//糞の確率を減らす。
								// Outdoors, yogoreTime starts at a random value from 0 to 20
								// instead of its default.
								yObj.GetComponent<YukkuriMove2>().yogoreTime = Random.Range(0f,20f);
							}
							// A spawn point tagged House puts the yukkuri indoors on any stage.
							// spawnPosObj keeps the last chosen point, so grouped spawns inherit
							// that check. Half the time, the next spawn then groups around this
							// one.
							if(spawnPosObj != null && spawnPosObj.gameObject.tag == "House")
							{	yObj.GetComponent<YukkuriMove2>().inRoom = true;
							}
							//たまに群れで出る。
							if(Random.Range(0,2) == 1)
							{	groupPos = yObj.transform.position;
							}else
							{	groupPos = Vector3.zero;
							}
							// For newType prefabs, 19 in 20 get hair 2 (rolls 0 to 18 out of 0 to
							// 19); the rest get a random value from 0 to 11.
							if(yObj.GetComponent<YukkuriMove2>().newType)
							{	if(Random.Range(0,20) <= 18)
								{	yObj.GetComponent<YukkuriMove2>().reqHairNumber = 2;
								}else
								{	yObj.GetComponent<YukkuriMove2>().reqHairNumber = Random.Range(0,12);
								}
							}
						}
					}
				//たまに特殊な生き物が出る。
				}else if(!vend && animals && !sea)
				{	if(PlayerPrefs.GetInt("animal") >= 1)
					{	if(PlayerPrefs.GetInt("animal") > 1)
						{	maxYukkuri = 20;
							// An animal pref above 1 sets both bounds to 20, so exactly 20 rolls
							// happen.
							minYukkuri = maxYukkuri;
						}
						//何匹呼び出すか。
						j = Random.Range(minYukkuri,maxYukkuri);
						// k restarts at 0 here, so existing creatures do not reduce the number of
						// rolls. A roll whose chance check fails creates nothing, so at most j
						// creatures appear.
						k = 0;
						Vector3 spawnPos = Vector3.zero;
						GameObject spawnObj = null;
						GameObject spawnPosObj = null;
						while(k < j)
						{	k++;
							spawnPosObj = transform.GetChild(Random.Range(0,transform.childCount)).gameObject;
							// Each roll picks a random child spawn point, spread over half its x
							// scale and lifted 0.1 to 0.2.
							spawnPos = spawnPosObj.transform.position + Vector3.forward*Random.Range(-spawnPosObj.transform.localScale.x/2,spawnPosObj.transform.localScale.x/2) + Vector3.right*Random.Range(-spawnPosObj.transform.localScale.x/2,spawnPosObj.transform.localScale.x/2) + Vector3.up*Random.Range(0.1f,0.2f);
							// Which creature can appear depends on month and hour. At night,
							// before 5.5 or after 17.5, ghosts come at 1 in 20. In months 3 to 10
							// the day is split into a dawn band from 5.5 to 7 for quail and a 7 to
							// 17.5 band for insects. Within a band each else-if makes a fresh
							// roll, so in daytime in months 3 to 6 an ant needs 1/2 and a ladybug
							// needs 1/2 × 1/3.
							int month = ySpawn.todSky.Cycle.Month;
							if(month <= 1 || month == 12)
							{	if(ySpawn.todSky.Cycle.Hour >= 5.5f && ySpawn.todSky.Cycle.Hour <= 17.5f)
								{	if(Random.Range(0,3) == 1)
									{	spawnObj = Instantiate(ySpawn.quailObj,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
									}
								}else if(ySpawn.todSky.Cycle.Hour > 17.5f || ySpawn.todSky.Cycle.Hour < 5.5f)
								{	if(Random.Range(0,20) == 1)
									{	spawnObj = Instantiate(ySpawn.ghostObj,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
									}
								}
							}else if(month == 2)
							{	if(ySpawn.todSky.Cycle.Hour >= 5.5f && ySpawn.todSky.Cycle.Hour <= 17.5f)
								{	if(Random.Range(0,10) == 1)
									{	spawnObj = Instantiate(ySpawn.quailObj,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
									}
								}else if(ySpawn.todSky.Cycle.Hour > 17.5f || ySpawn.todSky.Cycle.Hour < 5.5f)
								{	if(Random.Range(0,20) == 1)
									{	spawnObj = Instantiate(ySpawn.ghostObj,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
									}
								}
							}else if(month >= 3 && month <= 6)
							{	if(ySpawn.todSky.Cycle.Hour >= 5.5f && ySpawn.todSky.Cycle.Hour <= 7f)
								{	if(Random.Range(0,10) == 1)
									{	spawnObj = Instantiate(ySpawn.quailObj,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
									}
								}else if(ySpawn.todSky.Cycle.Hour > 7f && ySpawn.todSky.Cycle.Hour <= 17.5f)
								{	if(Random.Range(0,2) == 1)
									{	spawnObj = Instantiate(ySpawn.antObj,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
									}else if(Random.Range(0,3) == 2)
									{	spawnObj = Instantiate(ySpawn.ladybugObj,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
									}else if(Random.Range(0,4) == 3)
									{	spawnObj = Instantiate(ySpawn.butterflyObj,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
									}else if(Random.Range(0,5) == 4)
									{	spawnObj = Instantiate(ySpawn.frogObj,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
									}
								}else if(ySpawn.todSky.Cycle.Hour > 17.5f || ySpawn.todSky.Cycle.Hour < 5.5f)
								{	if(Random.Range(0,20) == 1)
									{	spawnObj = Instantiate(ySpawn.ghostObj,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
									}else if(Random.Range(0,5) == 4)
									{	spawnObj = Instantiate(ySpawn.frogObj,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
									}
								}
							}else if(month >= 7 && month <= 8)
							{	if(ySpawn.todSky.Cycle.Hour >= 5.5f && ySpawn.todSky.Cycle.Hour <= 7f)
								{	if(Random.Range(0,10) == 1)
									{	spawnObj = Instantiate(ySpawn.quailObj,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
									}
								}else if(ySpawn.todSky.Cycle.Hour > 7f && ySpawn.todSky.Cycle.Hour <= 17.5f)
								{	if(Random.Range(0,2) == 1)
									{	spawnObj = Instantiate(ySpawn.antObj,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
									}else if(Random.Range(0,3) == 2)
									{	spawnObj = Instantiate(ySpawn.butterflyObj,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
									}else if(Random.Range(0,4) == 3)
									{	spawnObj = Instantiate(ySpawn.spiderObj,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
									}else if(Random.Range(0,5) == 4)
									{	spawnObj = Instantiate(ySpawn.beeObj,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
									}
								}else if(ySpawn.todSky.Cycle.Hour > 17.5f || ySpawn.todSky.Cycle.Hour < 5.5f)
								{	if(Random.Range(0,20) == 1)
									{	spawnObj = Instantiate(ySpawn.ghostObj,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
									}else if(Random.Range(0,2) == 1)
									{	spawnObj = Instantiate(ySpawn.frogObj,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
									}else if(Random.Range(0,5) == 4)
									{	spawnObj = Instantiate(ySpawn.antObj,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
									}
								}
							}else if(month >= 9 && month <= 10)
							{	if(ySpawn.todSky.Cycle.Hour >= 5.5f && ySpawn.todSky.Cycle.Hour <= 7f)
								{	if(Random.Range(0,10) == 1)
									{	spawnObj = Instantiate(ySpawn.quailObj,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
									}
								}else if(ySpawn.todSky.Cycle.Hour > 7f && ySpawn.todSky.Cycle.Hour <= 17.5f)
								{	if(Random.Range(0,2) == 1)
									{	spawnObj = Instantiate(ySpawn.antObj,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
									}else if(Random.Range(0,3) == 2)
									{	spawnObj = Instantiate(ySpawn.dragonflyObj,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
									}else if(Random.Range(0,4) == 3)
									{	spawnObj = Instantiate(ySpawn.spiderObj,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
									}
								}else if(ySpawn.todSky.Cycle.Hour > 17.5f || ySpawn.todSky.Cycle.Hour < 5.5f)
								{	if(Random.Range(0,20) == 1)
									{	spawnObj = Instantiate(ySpawn.ghostObj,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
									}else if(Random.Range(0,2) == 1)
									{	spawnObj = Instantiate(ySpawn.antObj,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
									}else if(Random.Range(0,4) == 3)
									{	spawnObj = Instantiate(ySpawn.spiderObj,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
									}
								}
							}else if(month == 11)
							{	if(ySpawn.todSky.Cycle.Hour >= 5.5f && ySpawn.todSky.Cycle.Hour <= 17.5f)
								{	if(Random.Range(0,3) == 1)
									{	spawnObj = Instantiate(ySpawn.quailObj,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
									}
								}else if(ySpawn.todSky.Cycle.Hour > 17.5f || ySpawn.todSky.Cycle.Hour < 5.5f)
								{	if(Random.Range(0,20) == 1)
									{	spawnObj = Instantiate(ySpawn.ghostObj,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
									}
								}
							}
						}
					}else
					{	dontCreate = true;
						// With no animal record, both flags are cleared, which also keeps the
						// creature branch in Update off.
						animals = false;
					}
				}
			}
		}else //植物
		{	string plRecord = null;
			// Plant path: records under Plant keys are rebuilt as baby yukkuri attached to new
			// flower objects placed inside this object's scaled footprint.
			string saveTitle = "Plant";
			GameObject plObj = null;
			GameObject plantObj = null;
			string yStat = null;
			int yStatLength = 0;
			int typeGet = 0;
			YukkuriMove2 yMove = null;
			Vector3 pos = Vector3.zero;

			string sceneNumber = string.Format("{0, 2}",sceneNum);//Doubleは使えない
			int j = 1;
			int firstSlot = 1;
			// Uses the same 20-wide ranges as the yukkuri slots; stage 4 uses 401 to 420 plus the
			// bonus.
			int lastSlot = 20;
			if(sceneNum == 0)
			{	firstSlot = 1;
				lastSlot = 20;
			}else if(sceneNum == 1)
			{	firstSlot = 101;
				lastSlot = 120;
			}else if(sceneNum == 2)
			{	firstSlot = 201;
				lastSlot = 220;
			}else if(sceneNum == 3)
			{	firstSlot = 301;
				lastSlot = 320;
			}else if(sceneNum == 4)
			{	firstSlot = 401;
				lastSlot = 420;
			}else if(sceneNum == 5)
			{	firstSlot = 501;
				lastSlot = 520;
			}else if(sceneNum == 6)
			{	firstSlot = 601;
				lastSlot = 620;
			}else if(sceneNum == 7)
			{	firstSlot = 701;
				lastSlot = 720;
			}else if(sceneNum == 8)
			{	firstSlot = 801;
				lastSlot = 820;
			}else if(sceneNum == 9)
			{	firstSlot = 901;
				lastSlot = 920;
			}
			lastSlot = lastSlot+ySpawn.yukkuriPlusNumber;//ポイントシステム用
			string checkTitle = null;
			for(j = firstSlot;j <= lastSlot;j ++)
			{	saveTitle = "Plant" + sceneNumber + string.Format("{0, 3}",j);
				//植物と言いつつゆっくりr。
				if(PlayerPrefs.GetInt(saveTitle) != 0)
				{	yStat = PlayerPrefs.GetString(saveTitle+"Stat");
					yStatLength = yStat.Length;
					if(yStatLength >= 2)
					{	typeGet = int.Parse(yStat.Substring(0,2));
					}
					if(typeGet == 0)
					{	plObj = Instantiate(ySpawn.reimu,pos,Quaternion.Euler(0,Random.Range(0,360),0));
					}else if(typeGet == 1)
					{	plObj = Instantiate(ySpawn.marisa,pos,Quaternion.Euler(0,Random.Range(0,360),0));
					}else if(typeGet == 2)
					{	plObj = Instantiate(ySpawn.alice,pos,Quaternion.Euler(0,Random.Range(0,360),0));
					}else if(typeGet == 3)
					{	plObj = Instantiate(ySpawn.pachu,pos,Quaternion.Euler(0,Random.Range(0,360),0));
					}else if(typeGet == 4)
					{	plObj = Instantiate(ySpawn.myon,pos,Quaternion.Euler(0,Random.Range(0,360),0));
					}else if(typeGet == 5)
					{	plObj = Instantiate(ySpawn.sakuya,pos,Quaternion.Euler(0,Random.Range(0,360),0));
					}else if(typeGet == 10)
					{	plObj = Instantiate(ySpawn.chirno,pos,Quaternion.Euler(0,Random.Range(0,360),0));
					}else if(typeGet == 20)
					{	plObj = Instantiate(ySpawn.remi,pos,Quaternion.Euler(0,Random.Range(0,360),0));
					}else if(typeGet == 21)
					{	plObj = Instantiate(ySpawn.fran,pos,Quaternion.Euler(0,Random.Range(0,360),0));
					}
					// The baby is created at the world origin and moved onto its flower further
					// down. Its tag changes to YukkuriBaby, so Yukkuri-tag counts elsewhere do not
					// include it.
					plObj.tag = "YukkuriBaby";
					yMove = plObj.GetComponent<YukkuriMove2>();
					yMove.myNumber = j;

					int checkNumber;
					int checkNumberMax = j;
					int checkNumberMin = 0;
					if(sceneNum == 0)
					{	checkNumberMin = 1;
					}else if(sceneNum == 1)
					{	checkNumberMin = 101;
					}else if(sceneNum == 2)
					{	checkNumberMin = 201;
					}else if(sceneNum == 3)
					{	checkNumberMin = 301;
					}else if(sceneNum == 4)
					{	checkNumberMin = 401;
					}else if(sceneNum == 5)
					{	checkNumberMin = 501;
					}else if(sceneNum == 6)
					{	checkNumberMin = 601;
					}else if(sceneNum == 7)
					{	checkNumberMin = 701;
					}else if(sceneNum == 8)
					{	checkNumberMin = 801;
					}else if(sceneNum == 9)
					{	checkNumberMin = 901;
					}
					// plRecord tracks the key the record ends up under: the key it was read from,
					// unless packing moves it.
					plRecord = saveTitle;
						// Uses the same lowest-free-slot move as the yukkuri records, but copies
						// only Taichou, Name and Stat, since plant records store no position.
						for(checkNumber = checkNumberMin;checkNumber < checkNumberMax;checkNumber ++)
						{	checkTitle = "Plant" + sceneNumber + string.Format("{0, 3}",checkNumber);
							if(PlayerPrefs.GetInt(checkTitle) == 0)
							{	plRecord = checkTitle;
								PlayerPrefs.SetInt(checkTitle,1);
								PlayerPrefs.SetFloat(checkTitle+"Taichou",PlayerPrefs.GetFloat(saveTitle+"Taichou"));
								PlayerPrefs.SetString(checkTitle+"Name",PlayerPrefs.GetString(saveTitle+"Name"));
								PlayerPrefs.SetString(checkTitle+"Stat",PlayerPrefs.GetString(saveTitle+"Stat"));
								yMove.myNumber = checkNumber;
								PlayerPrefs.SetInt(saveTitle,0);
								checkNumber = checkNumberMax + 999;	
							}
						}
						//元の場所のゆっくり削除
						if(yStatLength >= 5)
						{	yMove.healthTime = float.Parse(yStat.Substring(2,3));
						}
						// Babies are always set to size 0.1; the stored Taichou is not used.
						yMove.taichou = 0.1f;
						yMove.myName = PlayerPrefs.GetString(saveTitle+"Name");
						if(yStatLength >= 6)
						{	if(int.Parse(yStat.Substring(5,1)) == 0)
							{	yMove.inRoom = false;
							}else
							{	yMove.inRoom = true;
							}
						}
						if(yStatLength >= 7)
						{	yMove.ninshinType = int.Parse(yStat.Substring(6,1));
						}
						if(yStatLength >= 10)
						{	yMove.ninshinTime = float.Parse(yStat.Substring(7,3));
						}
						if(yStatLength >= 12)
						{	yMove.babyModelNum = int.Parse(yStat.Substring(10,2));
						}
						if(yStatLength >= 16)
						{	float jumyou = float.Parse(yStat.Substring(12,4));
							if(jumyou > 9000)
							{	jumyou = 9000;
							}
							yMove.jumyouTime = jumyou;
						}
						if(yStatLength >= 20)
						{	yMove.kuufukuTime = float.Parse(yStat.Substring(16,4));
							if(yMove.kuufukuTime > 400)
							{	yMove.kuufukuTime = yMove.kuufukuTime+15;
							}
						}
						if(yStatLength >= 22)
						{	yMove.seikaku00 = float.Parse(yStat.Substring(20,2));
							yMove.seikaku = yMove.seikaku00;
						}
						if(yStatLength >= 24)
						{	int hairNumber = int.Parse(yStat.Substring(22,2));
							if(hairNumber > 2)
							{	hairNumber = 2;
							}
							if(hairNumber < 0)
							{	hairNumber = 0;
							}
							// Here the hair value is clamped to the range 0 to 2 before it is
							// stored, so a saved 05 becomes 2.
							yMove.reqHairNumber = hairNumber;
						}
						if(yStatLength >= 26)
						{	yMove.reqHatNumber = int.Parse(yStat.Substring(24,2));
						}
						if(yStatLength >= 28)
						{	yMove.reqCostume = int.Parse(yStat.Substring(26,2));
						}
						if(yStatLength >= 29)
						{	yMove.swimLevel = float.Parse(yStat.Substring(28,1));
						}
						if(yStatLength >= 33)
						{	yMove.seiyoku = float.Parse(yStat.Substring(29,4));
						}
						if(yStatLength >= 35)
						{	yMove.koukando = float.Parse(yStat.Substring(33,2));
						}
						if(yStatLength >= 36)
						{	yMove.orijinalMomiStyleR = int.Parse(yStat.Substring(35,1));
						}
						if(yStatLength >= 37)
						{	yMove.orijinalMomiStyleL = int.Parse(yStat.Substring(36,1));
						}
						if(yStatLength >= 38)
						{	yMove.reqMomiStyleR = int.Parse(yStat.Substring(37,1));
						}
						if(yStatLength >= 39)
						{	yMove.reqMomiStyleL = int.Parse(yStat.Substring(38,1));
						}
						if(yStatLength >= 41)
						{	yMove.babyHatModelNum = int.Parse(yStat.Substring(39,2));
						}
						// yogoreTime is set to 0 whenever the stat string reaches that field,
						// rather than read from it.
						if(yStatLength >= 43)
						{	yMove.yogoreTime = 0;
						}
						if(yStatLength >= 45)
						{	yMove.sutoresu = float.Parse(yStat.Substring(43,2));
						}
						//IDの読み込み
						yStat = PlayerPrefs.GetString(saveTitle+"Id");
						yStatLength = yStat.Length;
						if(yStatLength >= 52)
						{	yMove.myId = yStat.Substring(0,4);
							yMove.koibitoId = yStat.Substring(4,4);
							yMove.mamaId = yStat.Substring(8,4);
							yMove.papaId = yStat.Substring(12,4);
							yMove.child1Id = yStat.Substring(16,4);
							yMove.child2Id = yStat.Substring(20,4);
							yMove.child3Id = yStat.Substring(24,4);
							yMove.ane1Id = yStat.Substring(28,4);
							yMove.ane2Id = yStat.Substring(32,4);
							yMove.ane3Id = yStat.Substring(36,4);
							yMove.imo1Id = yStat.Substring(40,4);
							yMove.imo2Id = yStat.Substring(44,4);
							yMove.imo3Id = yStat.Substring(48,4);
						}

						// Applies the same indoor rule as the yukkuri slot load.
						if(sceneNum >= 4 && sceneNum != 6 && sceneNum != 10)
						{	yMove.inRoom = true;
						}
						// Every baby gets sleepTime 491.
						yMove.sleepTime = 491;

						//ここから植物作製
						plantObj = (GameObject) Instantiate(ySpawn.yukkuriFlower, transform.position + Vector3.right*Random.Range(-transform.localScale.x/2,transform.localScale.x/2) + Vector3.forward*Random.Range(-transform.localScale.z/2,transform.localScale.z/2), Quaternion.Euler (0, Random.Range(0,360), 0));
						// The flower gets the record key and the baby object, and myPlant below
						// points the baby back at the flower, so each side refers to the other.
						plantObj.GetComponent<YukkuriFlower>().saveTitle = plRecord;
						plantObj.GetComponent<YukkuriFlower>().yukkuri = plObj;

						// The flower's first child marks where the baby sits, so the flower prefab
						// needs at least one child.
						plObj.transform.position = plantObj.transform.GetChild(0).position;
						yMove.myPlant = plantObj;
						yMove.iamBaby = true;

						// The baby becomes a trigger with gravity off and kinematic motion, so it
						// stays fixed on the flower.
						plObj.GetComponent<Collider>().isTrigger = true;
						plObj.GetComponent<Rigidbody>().useGravity = false;
						plObj.GetComponent<Rigidbody>().isKinematic = true;
				}
			}
		}
		// On stage 11 in sea mode, the waterside cap is re-rolled to a value from 3 to 10 on every
		// load.
		if(sceneNum == 11)
		{	if(sea && !plant)
			{	maxYukkuri = Random.Range(3,11);
			}
		}
	}


	/// <summary>
	/// Per-frame spawning, only in sea mode without plant. It spawns waterside yukkuri while
	/// animals is off and creatures while it is on, and each stops once its tag count reaches
	/// maxYukkuri.
	/// </summary>
	void Update()
	{	//金魚。
		if(sea && !plant)
		{	if(sceneNum == 3 || sceneNum == 10 || sceneNum == 11)
			{	if(!animals && GameObject.FindGameObjectsWithTag("Yukkuri").Length < maxYukkuri)
				{	seaTime -= Time.deltaTime;
					// The timer counts down only while the count is below the cap. It then resets
					// to 0.1 to 1 seconds, whether or not the raycast below finds ground.
					if(seaTime <= 0)
					{	seaTime = Random.Range(0.1f,1f);
						int spawnType = 0;
						//川に上から降ってくる。
						Vector3 spawnPos = Camera.main.transform.position + Vector3.forward*Random.Range(-50,50) + Vector3.right*Random.Range(-50,50) + Vector3.up*50;
						//水辺の部分の判定
						RaycastHit hit;
						// Casts a ray down 100 units against the ground mask, starting 50 units
						// above a point up to 50 units from the camera on each axis (integer
						// offsets -50 to 49). The yukkuri appears 1 unit above the hit; a miss
						// spawns nothing this round.
						if(Physics.Raycast(spawnPos, Vector3.down, out hit, 100,ground))
						{	spawnPos = hit.point + Vector3.up;
							GameObject yObj = null;
							// Uses the same type table as Start, but the first band is narrowed to
							// 0 to 40 and the second runs from 41 to 60, so the five-type and
							// six-type pools each get 20 rolls in 110.
							int ran = Random.Range(0,110);
							if(ran <= 40)
							{	spawnType = Random.Range(0,4);//パチュリーなどの高度なやつは出ない。
							}else if(ran <= 60)
							{	spawnType = Random.Range(0,5);
							}else if(ran <= 80)
							{	spawnType = Random.Range(0,6);
							}else if(ran <= 90)
							{	spawnType = Random.Range(0,7);
							}else if(ran <= 100)
							{	spawnType = Random.Range(0,8);
							}else
							{	spawnType = Random.Range(0,9);
							}
							// Same index order as the fresh spawns in Start.
							if(spawnType == 0)
							{	yObj = Instantiate(ySpawn.reimu,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}else if(spawnType == 1)
							{	yObj = Instantiate(ySpawn.marisa,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}else if(spawnType == 2)
							{	yObj = Instantiate(ySpawn.alice,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}else if(spawnType == 3)
							{	yObj = Instantiate(ySpawn.pachu,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}else if(spawnType == 4)
							{	yObj = Instantiate(ySpawn.chirno,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}else if(spawnType == 5)
							{	yObj = Instantiate(ySpawn.remi,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}else if(spawnType == 6)
							{	yObj = Instantiate(ySpawn.fran,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}else if(spawnType == 7)
							{	yObj = Instantiate(ySpawn.myon,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}else if(spawnType == 8)
							{	yObj = Instantiate(ySpawn.sakuya,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}
							//金魚
							if(sceneNum == 3)
							{	int hatGroup = Random.Range(0,3);
								if(hatGroup == 0)
								{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 63;
								}else if(hatGroup == 1)
								{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = Random.Range(70,76);
								}else
								{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = Random.Range(76,78);
								}
							//季節配泣の帽子。
							}else
							{	if(Random.Range(0,6) == 1)
								{	int month = ySpawn.todSky.Cycle.Month;
									// Other stages use the seasonal table from Start. A yukkuri
									// that misses the 1-in-6 seasonal roll gets a 1-in-16 chance
									// at hat 50 or 62 instead.
									if(month <= 2)
									{	spawnType = Random.Range(0,3);
										if(spawnType == 0)
										{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 53;
										}else if(spawnType == 1)
										{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 57;
										}else if(spawnType == 2)
										{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 54;
										}
									}
									if(month >= 3 && month <= 5)
									{	spawnType = Random.Range(0,3);
										if(spawnType == 0)
										{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 53;
										}else if(spawnType == 1)
										{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 57;
										}else if(spawnType == 2)
										{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 57;
										}
									}
									if(month == 6)
									{	spawnType = Random.Range(0,3);
										if(spawnType == 0)
										{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 53;
										}else if(spawnType == 1)
										{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 52;
										}else if(spawnType == 2)
										{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 61;
										}
									}
									if(month >= 7 && month <= 8)
									{	spawnType = Random.Range(0,3);
										if(spawnType == 0)
										{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 53;
										}else if(spawnType == 1)
										{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 60;
										}else if(spawnType == 2)
										{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 60;
										}
									}
									if(month >= 9 && month <= 10)
									{	spawnType = Random.Range(0,4);
										if(spawnType == 0)
										{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 53;
										}else if(spawnType == 1)
										{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 51;
										}else if(spawnType == 2)
										{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 55;
										}else if(spawnType == 3)
										{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 56;
										}
									}
									if(month >= 11)
									{	spawnType = Random.Range(0,3);
										if(spawnType == 0)
										{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 53;
										}else if(spawnType == 1)
										{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 54;
										}else if(spawnType == 2)
										{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 58;
										}
									}
								}else
								{	if(Random.Range(0,16) == 1)
									{	//おめでとう和帽子とか。
										if(Random.Range(0,3) == 1)
										{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 50;
										}else if(Random.Range(0,2) == 1)
										{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 62;
										}
									}
								}

							}
							//こっちは糞の確率を減らす。
							if(sceneNum == 11)
							{	yObj.GetComponent<YukkuriMove2>().taichou = Random.Range(0.2f,0.6f);
								yObj.GetComponent<YukkuriMove2>().yogoreTime = 0;
							}else
							{	yObj.GetComponent<YukkuriMove2>().yogoreTime = Random.Range(0f,20f);
								// Elsewhere, 1 in 16 is large, 1 to 4 in size, and the rest are
								// 0.2 to 1.
								if(Random.Range(0,16) == 1)
								{	yObj.GetComponent<YukkuriMove2>().taichou = Random.Range(1f,4f);
								}else
								{	yObj.GetComponent<YukkuriMove2>().taichou = Random.Range(0.2f,1f);
								}
							}
							// Stage 3 spawns get swimLevel 4.
							if(sceneNum == 3)
							{	yObj.GetComponent<YukkuriMove2>().swimLevel = 4;
							}
							// Same hair roll for newType as in Start.
							if(yObj.GetComponent<YukkuriMove2>().newType)
							{	if(Random.Range(0,20) <= 18)
								{	yObj.GetComponent<YukkuriMove2>().reqHairNumber = 2;
								}else
								{	yObj.GetComponent<YukkuriMove2>().reqHairNumber = Random.Range(0,12);
								}
							}
						}
					}
				}
			}
			//金魚の変わりに虫が出る
			if(animals && GameObject.FindGameObjectsWithTag("Enemy").Length < maxYukkuri)
			{	if(animalTime <= 0)
				{	int month = ySpawn.todSky.Cycle.Month;
					// The creature cap is recomputed by month each round: 5 in months 11 to 2, 10
					// in months 3 to 6 and 9 to 10, and 15 in months 7 to 8. An animal pref above
					// 1 raises it to 20.
					if(month <= 1 || month == 12)
					{	maxYukkuri = 5;
					}else if(month == 2)
					{	maxYukkuri = 5;
					}else if(month >= 3 && month <= 6)
					{	maxYukkuri = 10;
					}else if(month >= 7 && month <= 8)
					{	maxYukkuri = 15;
					}else if(month >= 9 && month <= 10)
					{	maxYukkuri = 10;
					}else if(month == 11)
					{	maxYukkuri = 5;
					}
					if(PlayerPrefs.GetInt("animal")>1)
					{	maxYukkuri = 20;
						minYukkuri = maxYukkuri;
					}
					GameObject yObj = null;
					Vector3 spawnPos = Vector3.zero;
					GameObject posObj = null;
					// On stages 3 and 10 the next round comes after 2 to 5 seconds, and the
					// creature drops onto the ground the same way water spawns do. Elsewhere the
					// wait is 20 to 59 seconds and a child spawn point is used.
					if(sceneNum == 3 && animals || sceneNum == 10 && animals)
					{	animalTime = Random.Range(2,6);
						//川に上から降ってくる。
						spawnPos = Camera.main.transform.position + Vector3.forward*Random.Range(-50,50) + Vector3.right*Random.Range(-50,50) + Vector3.up*50;
						//水辺の部分の判定
						RaycastHit hit;
						// On a miss the creature appears at the camera's height above the random
						// point instead of being skipped.
						if(Physics.Raycast(spawnPos, Vector3.down, out hit, 100,ground))
						{	spawnPos = hit.point + Vector3.up;
						}else
						{	spawnPos.y = Camera.main.transform.position.y;
						}
					//家や森辺りにでる。
					}else
					{	animalTime = Random.Range(20,60);
						// Picks a random child point, spread over half its x scale and lifted 0.1
						// to 0.2.
						posObj = transform.GetChild(Random.Range(0,transform.childCount)).gameObject;
						spawnPos = posObj.transform.position + Vector3.forward*Random.Range(-posObj.transform.localScale.x/2,posObj.transform.localScale.x/2) + Vector3.right*Random.Range(-posObj.transform.localScale.x/2,posObj.transform.localScale.x/2) + Vector3.up*Random.Range(0.1f,0.2f);
					}
					// Uses the same month and hour tables as Start with one roll per round, so
					// many rounds create nothing while still resetting the wait.
					if(month <= 1 || month == 12)
					{	if(ySpawn.todSky.Cycle.Hour >= 5.5f && ySpawn.todSky.Cycle.Hour <= 17.5f)
						{	if(Random.Range(0,3) == 1)
							{	yObj = Instantiate(ySpawn.quailObj,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}
						}else if(ySpawn.todSky.Cycle.Hour > 17.5f || ySpawn.todSky.Cycle.Hour < 5.5f)
						{	if(Random.Range(0,20) == 1)
							{	yObj = Instantiate(ySpawn.ghostObj,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}
						}
					}else if(month == 2)
					{	if(ySpawn.todSky.Cycle.Hour >= 5.5f && ySpawn.todSky.Cycle.Hour <= 17.5f)
						{	if(Random.Range(0,10) == 1)
							{	yObj = Instantiate(ySpawn.quailObj,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}
						}else if(ySpawn.todSky.Cycle.Hour > 17.5f || ySpawn.todSky.Cycle.Hour < 5.5f)
						{	if(Random.Range(0,20) == 1)
							{	yObj = Instantiate(ySpawn.ghostObj,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}
						}
					}else if(month >= 3 && month <= 6)
					{	if(ySpawn.todSky.Cycle.Hour >= 5.5f && ySpawn.todSky.Cycle.Hour <= 7f)
						{	if(Random.Range(0,10) == 1)
							{	yObj = Instantiate(ySpawn.quailObj,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}
						}else if(ySpawn.todSky.Cycle.Hour > 7f && ySpawn.todSky.Cycle.Hour <= 17.5f)
						{	if(Random.Range(0,2) == 1)
							{	yObj = Instantiate(ySpawn.antObj,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}else if(Random.Range(0,3) == 2)
							{	yObj = Instantiate(ySpawn.ladybugObj,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}else if(Random.Range(0,4) == 3)
							{	yObj = Instantiate(ySpawn.butterflyObj,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}else if(Random.Range(0,5) == 4)
							{	yObj = Instantiate(ySpawn.frogObj,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}
						}else if(ySpawn.todSky.Cycle.Hour > 17.5f || ySpawn.todSky.Cycle.Hour < 5.5f)
						{	if(Random.Range(0,20) == 1)
							{	yObj = Instantiate(ySpawn.ghostObj,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}else if(Random.Range(0,5) == 4)
							{	yObj = Instantiate(ySpawn.frogObj,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}
						}
					}else if(month >= 7 && month <= 8)
					{	if(ySpawn.todSky.Cycle.Hour >= 5.5f && ySpawn.todSky.Cycle.Hour <= 7f)
						{	if(Random.Range(0,10) == 1)
							{	yObj = Instantiate(ySpawn.quailObj,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}
						}else if(ySpawn.todSky.Cycle.Hour > 7f && ySpawn.todSky.Cycle.Hour <= 17.5f)
						{	if(Random.Range(0,2) == 1)
							{	yObj = Instantiate(ySpawn.antObj,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}else if(Random.Range(0,3) == 2)
							{	yObj = Instantiate(ySpawn.butterflyObj,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}else if(Random.Range(0,4) == 3)
							{	yObj = Instantiate(ySpawn.spiderObj,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}else if(Random.Range(0,5) == 4)
							{	yObj = Instantiate(ySpawn.beeObj,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}
						}else if(ySpawn.todSky.Cycle.Hour > 17.5f || ySpawn.todSky.Cycle.Hour < 5.5f)
						{	if(Random.Range(0,20) == 1)
							{	yObj = Instantiate(ySpawn.ghostObj,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}else if(Random.Range(0,2) == 1)
							{	yObj = Instantiate(ySpawn.frogObj,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}else if(Random.Range(0,5) == 4)
							{	yObj = Instantiate(ySpawn.antObj,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}
						}
					}else if(month >= 9 && month <= 10)
					{	if(ySpawn.todSky.Cycle.Hour >= 5.5f && ySpawn.todSky.Cycle.Hour <= 7f)
						{	if(Random.Range(0,10) == 1)
							{	yObj = Instantiate(ySpawn.quailObj,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}
						}else if(ySpawn.todSky.Cycle.Hour > 7f && ySpawn.todSky.Cycle.Hour <= 17.5f)
						{	if(Random.Range(0,2) == 1)
							{	yObj = Instantiate(ySpawn.antObj,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}else if(Random.Range(0,3) == 2)
							{	yObj = Instantiate(ySpawn.dragonflyObj,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}else if(Random.Range(0,4) == 3)
							{	yObj = Instantiate(ySpawn.spiderObj,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}
						}else if(ySpawn.todSky.Cycle.Hour > 17.5f || ySpawn.todSky.Cycle.Hour < 5.5f)
						{	if(Random.Range(0,20) == 1)
							{	yObj = Instantiate(ySpawn.ghostObj,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}else if(Random.Range(0,2) == 1)
							{	yObj = Instantiate(ySpawn.antObj,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}else if(Random.Range(0,4) == 3)
							{	yObj = Instantiate(ySpawn.spiderObj,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}
						}
					}else if(month == 11)
					{	if(ySpawn.todSky.Cycle.Hour >= 5.5f && ySpawn.todSky.Cycle.Hour <= 17.5f)
						{	if(Random.Range(0,3) == 1)
							{	yObj = Instantiate(ySpawn.quailObj,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}
						}else if(ySpawn.todSky.Cycle.Hour > 17.5f || ySpawn.todSky.Cycle.Hour < 5.5f)
						{	if(Random.Range(0,20) == 1)
							{	yObj = Instantiate(ySpawn.ghostObj,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
							}
						}
					}
				}else
				{	animalTime -= Time.deltaTime;
				}
			}
		}	
	}


	/// <summary>
	/// Handles a click on a vending machine: buys one random yukkuri.
	/// </summary>
	void OnMouseDown()
	{	//お金you。
		// Requires vend, a head count below maxYukkuri, the right mouse button not held, and the
		// camera within 9 units of this object.
		if(vend && GameObject.FindGameObjectsWithTag("Yukkuri").Length < maxYukkuri
			&& !Input.GetMouseButton(1) && Vector3.Distance(Camera.main.transform.position,transform.position) <= 9)
		{	//お金があったら生成。
			// Costs 100 from the money pref; 250 leaves 150. The AudioSource on this object plays
			// on purchase.
			if(PlayerPrefs.GetFloat("money") >= 100)
			{	PlayerPrefs.SetFloat("money",PlayerPrefs.GetFloat("money")-100);
				GetComponent<AudioSource>().Play();
				int spawnType = 0;
				// The yukkuri appears 2 units behind this object's forward axis and 1.5 to 2.5 up
				// along its up axis, with up to 0.5 of horizontal scatter.
				Vector3 spawnPos = transform.position+transform.forward*-2+transform.up*Random.Range(1.5f,2.5f) + Vector3.forward*Random.Range(-0.5f,0.5f) + Vector3.right*Random.Range(-0.5f,0.5f);
				GameObject yObj = null;
				// Uses the same type odds as the table in Update.
				int ran = Random.Range(0,110);
				if(ran <= 40)
				{	spawnType = Random.Range(0,4);//パチュリーなどの高度なやつは出ない。
				}else if(ran <= 60)
				{	spawnType = Random.Range(0,5);
				}else if(ran <= 80)
				{	spawnType = Random.Range(0,6);
				}else if(ran <= 90)
				{	spawnType = Random.Range(0,7);
				}else if(ran <= 100)
				{	spawnType = Random.Range(0,8);
				}else
				{	spawnType = Random.Range(0,9);
				}
				if(spawnType == 0)
				{	yObj = Instantiate(ySpawn.reimu,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
				}else if(spawnType == 1)
				{	yObj = Instantiate(ySpawn.marisa,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
				}else if(spawnType == 2)
				{	yObj = Instantiate(ySpawn.alice,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
				}else if(spawnType == 3)
				{	yObj = Instantiate(ySpawn.pachu,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
				}else if(spawnType == 4)
				{	yObj = Instantiate(ySpawn.chirno,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
				}else if(spawnType == 5)
				{	yObj = Instantiate(ySpawn.remi,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
				}else if(spawnType == 6)
				{	yObj = Instantiate(ySpawn.fran,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
				}else if(spawnType == 7)
				{	yObj = Instantiate(ySpawn.myon,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
				}else if(spawnType == 8)
				{	yObj = Instantiate(ySpawn.sakuya,spawnPos,Quaternion.Euler(0,Random.Range(0,360),0));
				}
				//季節配泣の帽子。
				if(Random.Range(0,6) == 1)
				{	int month = ySpawn.todSky.Cycle.Month;
					if(month <= 2)
					{	spawnType = Random.Range(0,3);
						if(spawnType == 0)
						{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 53;
						}else if(spawnType == 1)
						{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 57;
						}else if(spawnType == 2)
						{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 54;
						}
					}
					if(month >= 3 && month <= 5)
					{	spawnType = Random.Range(0,3);
						if(spawnType == 0)
						{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 53;
						}else if(spawnType == 1)
						{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 57;
						}else if(spawnType == 2)
						{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 57;
						}
					}
					if(month == 6)
					{	spawnType = Random.Range(0,3);
						if(spawnType == 0)
						{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 53;
						}else if(spawnType == 1)
						{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 52;
						}else if(spawnType == 2)
						{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 61;
						}
					}
					if(month >= 7 && month <= 8)
					{	spawnType = Random.Range(0,3);
						if(spawnType == 0)
						{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 53;
						}else if(spawnType == 1)
						{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 60;
						}else if(spawnType == 2)
						{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 60;
						}
					}
					if(month >= 9 && month <= 10)
					{	spawnType = Random.Range(0,4);
						if(spawnType == 0)
						{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 53;
						}else if(spawnType == 1)
						{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 51;
						}else if(spawnType == 2)
						{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 55;
						}else if(spawnType == 3)
						{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 56;
						}
					}
					if(month >= 11)
					{	spawnType = Random.Range(0,3);
						if(spawnType == 0)
						{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 53;
						}else if(spawnType == 1)
						{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 54;
						}else if(spawnType == 2)
						{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 58;
						}
					}
				}
				// Applies the 1-in-10 override hat roll from Start. The indoor and yogoreTime rule
				// follows, but there is no House check because no spawn point is used.
				if(Random.Range(0,10) == 1)
				{	//おめでとう和帽子とか。
					if(Random.Range(0,3) == 1)
					{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 50;
					}else if(Random.Range(0,2) == 1)
					{	yObj.GetComponent<YukkuriMove2>().reqHatNumber = 62;
					}
				}
				//小屋中か外か
				if(sceneNum >= 4 && sceneNum!=10)
				{	yObj.GetComponent<YukkuriMove2>().inRoom = true;
				}else
				{	yObj.GetComponent<YukkuriMove2>().yogoreTime = Random.Range(0f,20f);
				}

				if(yObj.GetComponent<YukkuriMove2>().newType)
				{	if(Random.Range(0,20) <= 18)
					{	yObj.GetComponent<YukkuriMove2>().reqHairNumber = 2;
					}else
					{	yObj.GetComponent<YukkuriMove2>().reqHairNumber = Random.Range(0,12);
					}
				}
			}else
			{	GameObject.FindGameObjectWithTag("MoneyIcon").GetComponent<AudioSource>().Play();
				// With too little money, the MoneyIcon-tagged object plays its sound and is scaled
				// to 3, so an object with that tag must exist.
				GameObject.FindGameObjectWithTag("MoneyIcon").GetComponent<RectTransform>().localScale = new Vector3(3,3,3);
			}
		}
	}
}
