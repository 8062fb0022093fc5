/*
 * Drives one on-screen button whose role is set by its boolean and string fields: game-over
 * dismiss, self-destroy, scene change, hat, costume, song, the pick-up/action pair, or the
 * touch-mode cycle. Start lays out the pick-up/mode button pair. Update swaps pick-up and action
 * based on how many children the main camera has, and times how long the mouse is held for scene
 * buttons. OnClick acts only after startOk is set, reading and changing the carried object through
 * MoveRoom on the camera's parent and pickMode on YukkuriSpawn. A scene button first writes each
 * Yukkuri child of the camera into numbered PlayerPrefs slots as fixed-width strings, then stores
 * position and time and loads the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using NAudio.Wave;
public class GUIs : MonoBehaviour {
	public bool clickDestroy;
	public bool yukkuriPlant;

	/// <summary>
	/// Start position and rotation handed to the next scene; a zero vector means none are written.
	/// </summary>
	public Vector3 nextPos;
	public float nextRot;

	bool gameOverClicked;
	public bool gameOver;
	public int carNumber;
	/// <summary>
	/// Countdown before clicks are accepted; see how startOk is set in Update.
	/// </summary>
	float startOkTime=0.1f;

	bool startOk;
	public bool song;
	public bool delete;
	public bool hat;
	public bool costume;
	public bool pickUp;
	public bool action;
	public Sprite sprite01Obj;
	public Sprite sprite02Obj;
	public Sprite sprite03Obj;
	Image myImage;
	/// <summary>
	/// The partner button of the pick-up/mode pair; whichever takes focus goes to scale 1 and
	/// shrinks this one to 0.6.
	/// </summary>
	GameObject otherButton;
	GameObject fireBall;
	GameObject kick;

	public string sceneName;
	public int subStageNum;
	/// <summary>
	/// Seconds the mouse has been held, kept roughly between 0 and 1; a scene button only loads
	/// while this is at most 0.3.
	/// </summary>
	float touchCountTime;

	void Start () {
		// Only pick-up, mode, action and delete buttons need the image and pairing set up here;
		// game-over, destroy, scene, hat and song buttons skip it.
		if(!gameOver && !clickDestroy && sceneName==string.Empty && !hat &&!song){   
			myImage=GetComponent<Image>();
			// A delete button removes itself once the camera holds more than two children; Update
			// repeats this check every frame.
			if(delete && Camera.main.transform.childCount>2)Destroy(gameObject);
			// Costume buttons need no setup; the branches below arrange the pair so pick-up starts
			// enlarged and selected with pickMode on.
			if(costume){
			}else if(pickUp){
				myImage.sprite=sprite01Obj;
				transform.localScale=new Vector3(1f,1f,1f);
				otherButton=transform.parent.Find("ButtonMode").gameObject;
				otherButton.transform.localScale=new Vector3(0.6f,0.6f,0.6f);
				Camera.main.GetComponent<YukkuriSpawn>().pickMode=true;
			}else if(!action){
				kick=transform.Find("Kick").gameObject;
				kick.SetActive(false);
				fireBall=transform.Find("FireBall").gameObject;
				fireBall.SetActive(false);
				otherButton=transform.parent.Find("ButtonPickUp").gameObject;
				myImage.sprite=sprite01Obj;
				transform.localScale=new Vector3(0.6f,0.6f,0.6f);
				otherButton.transform.localScale=new Vector3(1f,1f,1f);
			}else{
				myImage.sprite=sprite02Obj;
				otherButton=transform.parent.Find("ButtonMode").gameObject;
			}
		}
	}
	void Update(){
		if(!clickDestroy){
			if(!gameOver){
				if(startOkTime<=0f){
					// startOk is set only once 0.1 s has passed and the mouse button is up, so a
					// press still held from the previous screen cannot trigger this button.
					if(!startOk && !Input.GetMouseButton(0))startOk=true;
				}else{
					startOkTime-=Time.deltaTime;
				}
				if(delete && Camera.main.transform.childCount>2)Destroy(gameObject);
				// Pick-up and action swap on the camera's child count: two or more shows the
				// action sprite, fewer switches back. Example: the count goes from 1 to 2, so
				// pickUp becomes false and action true.
				if(pickUp && Camera.main.transform.childCount>=2){
					pickUp=false;
					action=true;
					myImage.sprite=sprite02Obj;
				}
				if(action && Camera.main.transform.childCount<2){
					pickUp=true;
					action=false;
					myImage.sprite=sprite01Obj;
				}

				if(sceneName!=string.Empty){
					// Held time rises toward 1 while the button is down and drains when released;
					// holding 0.5 s leaves 0.5, which blocks the scene load in OnClick until it
					// drains to 0.3.
					if(Input.GetMouseButton(0)){
						if(touchCountTime<1f)touchCountTime+=Time.deltaTime;
					}else{
						if(touchCountTime>0)touchCountTime-=Time.deltaTime;
					}
				}
			}else{
				// The first game-over click only sets the flag; the next frame destroys the
				// grandparent object.
				if(gameOverClicked)Destroy(transform.parent.parent.gameObject);
			}
		}
	}


	public void OnClick () {
		// clickDestroy removes the whole root hierarchy; the checks below still run in the same
		// call.
		if(clickDestroy)Destroy(transform.root.gameObject);
		if(!gameOver){
			if(startOk){
				if(sceneName==string.Empty){
					if(hat){
						// Hat, costume and song act only on a carried object tagged Yukkuri;
						// anything else is ignored.
						if(Camera.main.transform.parent.GetComponent<MoveRoom>().carryObj!=null && Camera.main.transform.parent.GetComponent<MoveRoom>().carryObj.tag=="Yukkuri"){
							YukkuriMove2 carried = Camera.main.transform.parent.GetComponent<MoveRoom>().carryObj.GetComponent<YukkuriMove2>();
							// A hat still parented under hatPos is launched: detached, given
							// physics and velocity 10 along the camera's forward, lifted 0.5 along
							// the carried object's up, and recorded as both myHat and myHat00 with
							// reqHatNumber 0.
							if(carried.hatPos.childCount>0){
								carried.hatPos.GetChild(0).localPosition=new Vector3(1f,1f,1f);
								carried.hatPos.GetChild(0).GetComponent<BoxCollider>().enabled=true;
								carried.hatPos.GetChild(0).GetComponent<Rigidbody>().useGravity=true;
								carried.hatPos.GetChild(0).GetComponent<Rigidbody>().isKinematic=false;
								carried.hatPos.GetChild(0).GetComponent<Rigidbody>().velocity=Camera.main.transform.forward*10f;
								carried.myHat00=carried.hatPos.GetChild(0).gameObject;
								carried.myHat00.GetComponent<Hat>().myMaster=Camera.main.transform.parent.GetComponent<MoveRoom>().carryObj.gameObject;
								carried.myHat00.GetComponent<AudioSource>().Play();
								carried.hatPos.GetChild(0).position+=Camera.main.transform.parent.GetComponent<MoveRoom>().carryObj.transform.up*0.5f;
								carried.hatPos.GetChild(0).parent=null;
								carried.myHat=carried.myHat00;
								carried.reqHatNumber=0;
							}else if(carried.myHat!=null){
								// A hat that is loose or held by the camera is taken back: its
								// myNumber becomes the requested hat and the object is destroyed.
								// A hat parented anywhere else is only forgotten, and the default
								// myType+1 is requested.
								if(carried.myHat.transform.parent==null || (carried.myHat.transform.parent!=null && carried.myHat.transform.parent==Camera.main.transform)){
									carried.reqHatNumber=carried.myHat.GetComponent<Hat>().myNumber;
									Destroy(carried.myHat);
								}else{
									carried.myHat=null;
									carried.reqHatNumber=carried.myType+1;
								}
							}else if(carried.myHat00!=null){
								if(carried.myHat00.transform.parent==null || (carried.myHat00.transform.parent!=null && carried.myHat00.transform.parent==Camera.main.transform)){
									carried.reqHatNumber=carried.myHat00.GetComponent<Hat>().myNumber;
									Destroy(carried.myHat00);
								}else{
									carried.myHat00=null;
									carried.reqHatNumber=carried.myType+1;
								}
							}else{
								carried.reqHatNumber=carried.myType+1;
							}
						}
					}else if(costume){
						if(Camera.main.transform.parent.GetComponent<MoveRoom>().carryObj!=null && Camera.main.transform.parent.GetComponent<MoveRoom>().carryObj.tag=="Yukkuri"){
							YukkuriMove2 carried = Camera.main.transform.parent.GetComponent<MoveRoom>().carryObj.GetComponent<YukkuriMove2>();
							// Random.Range with ints excludes the upper bound, so an undressed
							// Yukkuri gets costume 1 to 6; a dressed one is reset to 0.
							if(carried.nowCostume==0){
								carried.reqCostume=Random.Range(1,7);
							}else{
								carried.reqCostume=0;
							}
						}
					}else if(song){
						if(Camera.main.transform.parent.GetComponent<MoveRoom>().carryObj!=null && Camera.main.transform.parent.GetComponent<MoveRoom>().carryObj.tag=="Yukkuri"){
							YukkuriMove2 carried = Camera.main.transform.parent.GetComponent<MoveRoom>().carryObj.GetComponent<YukkuriMove2>();
							// Gives the carried Yukkuri a 3 second song timer.
							carried.songTime=3f;
						}
					}else if(pickUp){
						// Pick-up takes focus: enlarged, partner shrunk, pickMode on.
						GetComponent<AudioSource>().Play();
						myImage.sprite=sprite01Obj;
						transform.localScale=new Vector3(1f,1f,1f);
						otherButton.transform.localScale=new Vector3(0.6f,0.6f,0.6f);
						Camera.main.GetComponent<YukkuriSpawn>().pickMode=true;
					}else if(action){
						myImage.sprite=sprite01Obj;
						transform.localScale=new Vector3(1f,1f,1f);
						otherButton.transform.localScale=new Vector3(0.6f,0.6f,0.6f);
						Camera.main.GetComponent<YukkuriSpawn>().pickMode=true;
						// Throws the carried object: it is unparented, given velocity 6 along the
						// camera's forward and cleared from carryObj; a Yukkuri also receives this
						// button's audio clip. The sound plays here only when nothing is carried.
						if(Camera.main.transform.parent.GetComponent<MoveRoom>().carryObj!=null){
							if(Camera.main.transform.parent.GetComponent<MoveRoom>().carryObj.tag=="Yukkuri"){
								Camera.main.transform.parent.GetComponent<MoveRoom>().carryObj.GetComponent<YukkuriMove2>().kakegoeClip=GetComponent<AudioSource>().clip;
							}else{
							}
							Camera.main.transform.parent.GetComponent<MoveRoom>().carryObj.transform.parent=null;
							Camera.main.transform.parent.GetComponent<MoveRoom>().carryObj.GetComponent<Rigidbody>().velocity=Camera.main.transform.forward*6f;
							Camera.main.transform.parent.GetComponent<MoveRoom>().carryObj=null;
						}else{
							GetComponent<AudioSource>().Play();
						}
					}else{
						GetComponent<AudioSource>().Play();
						// Outside pick mode each press cycles touchMode 0, 1, 2 and back to 0,
						// showing Kick and FireBall in modes 1 and 2; mode 2 is reached only when
						// the skyAlphaTime2 preference is at least 1500, otherwise mode 1 goes
						// straight to 0.
						if(!Camera.main.GetComponent<YukkuriSpawn>().pickMode){
							if(Camera.main.transform.parent.GetComponent<MoveRoom>().touchMode==0){
								if(fireBall!=null)fireBall.SetActive(true);
								if(kick!=null)kick.SetActive(true);
								Camera.main.transform.parent.GetComponent<MoveRoom>().touchMode=1;

								myImage.sprite=sprite02Obj;
							}else if(Camera.main.transform.parent.GetComponent<MoveRoom>().touchMode==1 && PlayerPrefs.GetFloat("skyAlphaTime2")>=1500f){
								if(fireBall!=null)fireBall.SetActive(true);
								if(kick!=null)kick.SetActive(true);
								Camera.main.transform.parent.GetComponent<MoveRoom>().touchMode=2;
								myImage.sprite=sprite03Obj;
							}else{
								if(fireBall!=null)fireBall.SetActive(false);
								if(kick!=null)kick.SetActive(false);
								Camera.main.transform.parent.GetComponent<MoveRoom>().touchMode=0;
								myImage.sprite=sprite01Obj;
							}
						}else{
							// In pick mode a press only retakes focus and turns pickMode off,
							// showing the sprite for the current touchMode without changing it.
							if(Camera.main.transform.parent.GetComponent<MoveRoom>().touchMode==0){
								myImage.sprite=sprite01Obj;
							}else if(Camera.main.transform.parent.GetComponent<MoveRoom>().touchMode==1){
								myImage.sprite=sprite02Obj;
							}else {
								myImage.sprite=sprite03Obj;
							}
							transform.localScale=new Vector3(1f,1f,1f);
							otherButton.transform.localScale=new Vector3(0.6f,0.6f,0.6f);
							Camera.main.GetComponent<YukkuriSpawn>().pickMode=false;
						}
					}
				}else{
					// Loads only after a short press; while touchCountTime is above 0.3 the click
					// is ignored.
					if(touchCountTime<=0.3f){
						// Carried Yukkuri are saved only when the camera has more than one child.
						if(Camera.main.transform.childCount>1){
							int stageNumber=0;
							string carryKey=null;
							int slot = 1;
							int lastSlot =6;

							// Normal scenes use the prefix Carry with slots 1 to 6; plant mode
							// formats stage 0 at width 2, giving the prefix "Plant 0", and uses 20
							// + yukkuriPlusNumber slots.
							if(!yukkuriPlant){
								stageNumber=Camera.main.transform.GetComponent<YukkuriSpawn>().stageNum;
								carryKey="Carry";
							}else{
								stageNumber=0;
								lastSlot=20+Camera.main.transform.GetComponent<YukkuriSpawn>().yukkuriPlusNumber;
								carryKey="Plant"+string.Format("{0, 2}",stageNumber);
							}

							for(slot=1;slot<=5;slot++){//たまに予約状態になるからのため
								// Slot numbers are right-aligned to three characters, so slot 1
								// gives the key "Carry  1".
								if(PlayerPrefs.GetInt("Carry"+string.Format("{0, 3}",slot)) !=0)PlayerPrefs.SetInt("Carry"+string.Format("{0, 3}",slot),0);
							}


							YukkuriMove2 other;
							string yukkuriType;
							int i=0;
							bool okCarry;
							int healthInt;
							string robustness;
							string saveName;
							string statusData;

							string foodLevel="0";
							string nextType;

							string ninshinLevel;

							string swimLevel;
							string kuufuku;
							string seiyoku;
							string koukando;

							string modelNumber;

							string yogore;
							string sutoresu;
							string lifeTime;


							for(i=0;i<Camera.main.transform.childCount;i++){
								okCarry=false;
								// Each Yukkuri child takes the first slot whose flag is 0 and
								// marks it 1; okCarry stops the scan after one slot. Children with
								// other tags take no slot.
								for(slot=1;slot<=lastSlot && !okCarry;slot++){
									if(Camera.main.transform.GetChild(i).gameObject!=null && Camera.main.transform.GetChild(i).gameObject.tag=="Yukkuri"){
										if(PlayerPrefs.GetInt(carryKey+string.Format("{0, 3}",slot) )==0){
											PlayerPrefs.SetInt(carryKey+string.Format("{0, 3}",slot) ,1);
											other=Camera.main.transform.GetChild(i).gameObject.GetComponent<YukkuriMove2>();
											yukkuriType=string.Format("{0, 2}",other.myType);

											if(yukkuriPlant){
												// Health is floored, and anything under 1 is written
												// as 0; 57.9 gives " 57".
												healthInt=100;
											}else{
												if(other.healthTime<1f){
													healthInt=0;
												}else{
													healthInt=Mathf.FloorToInt(other.healthTime);
												}
											}
											robustness=string.Format("{0, 3}",healthInt);

											foodLevel="0";

											nextType = string.Format("{0, 1}",other.ninshinType);


											int ninshinLevelInt;
											if(yukkuriPlant){
												ninshinLevelInt=0;
											}else if(other.ninshinTime>=10f && other.ninshinTime<30f){
												ninshinLevelInt=30;
											}else{
												ninshinLevelInt=Mathf.FloorToInt(other.ninshinTime);
											}


											ninshinLevel=string.Format("{0, 3}",ninshinLevelInt);


											modelNumber=string.Format("{0, 2}",other.babyModelNum);
											// Plant mode assigns a new lifetime of 5000 to 8999
											// (the int Random.Range excludes 9000) and a
											// kuufukuTime of 3600; other modes clamp negatives to
											// 0.
											if(yukkuriPlant){
												modelNumber=string.Format("{0, 2}",0);

												other.jumyouTime=Random.Range(5000,9000);
											}else{
												if(other.jumyouTime<0)other.jumyouTime=0;
											}
											lifeTime=string.Format("{0, 4}",Mathf.FloorToInt(other.jumyouTime));

											if(yukkuriPlant){
												other.kuufukuTime=3600f;
											}else{
												if(other.kuufukuTime<0)other.kuufukuTime=0;
											}
											kuufuku=string.Format("{0, 4}",Mathf.FloorToInt(other.kuufukuTime));

											// Clamping to 0..99 keeps seikaku00, and koukando
											// below, within their two-character fields.
											if(other.seikaku00>99f)other.seikaku00=99f;
											else if(other.seikaku00<0f)other.seikaku00=0f;
											string seikaku=string.Format("{0, 2}",Mathf.FloorToInt(other.seikaku00));


											string hair=string.Format("{0, 2}",other.reqHairNumber);

											string hat=string.Format("{0, 2}",other.reqHatNumber);

											string costume=string.Format("{0, 2}",other.reqCostume);

											if(other.swimLevel<0f)other.swimLevel=0f;
											swimLevel=string.Format("{0, 1}",Mathf.FloorToInt(other.swimLevel));

											seiyoku=string.Format("{0, 4}",Mathf.FloorToInt(other.seiyoku));

											if(other.koukando<0f)other.koukando=0f;
											if(other.koukando>99f)other.koukando=99f;
											koukando=string.Format("{0, 2}",Mathf.FloorToInt(other.koukando));

											string orijinalRs=string.Format("{0, 1}",other.orijinalMomiStyleR);
											string orijinalLs=string.Format("{0, 1}",other.orijinalMomiStyleL);
											string reqRs=string.Format("{0, 1}",other.reqMomiStyleR);
											string reqLs=string.Format("{0, 1}",other.reqMomiStyleL);
											string babyHatModelNums=string.Format("{0, 2}",other.babyHatModelNum);


											// yogoreTime is cleared in plant mode and otherwise
											// kept within 0..20.
											if(yukkuriPlant){
												other.yogoreTime=0;
											}else if(other.yogoreTime>20){
												other.yogoreTime=20;
											}else if(other.yogoreTime<0){
												other.yogoreTime=0;
											}
											yogore=string.Format("{0, 2}",Mathf.FloorToInt(other.yogoreTime));

											if(other.sutoresu<0)other.sutoresu=0;
											if(other.sutoresu>99)other.sutoresu=99;
											sutoresu=string.Format("{0, 2}",Mathf.FloorToInt(other.sutoresu));


											// The Stat record joins the fields in this order at
											// widths 2,3,1,1,3,2,4,4,2,2,2,2,1,4,2,1,1,1,1,2,2,2,
											// which gives 45 characters when every value fits its
											// width, so each field is found by its position.
											statusData=yukkuriType+robustness+foodLevel+nextType+ninshinLevel+modelNumber+lifeTime+kuufuku+seikaku+hair+hat+costume+swimLevel+seiyoku+koukando+orijinalRs+orijinalLs+reqRs+reqLs+babyHatModelNums+yogore+sutoresu;
											PlayerPrefs.SetString( carryKey+string.Format("{0, 3}",slot)+"Stat" , statusData );
											PlayerPrefs.SetString(carryKey+string.Format("{0, 3}",slot)+"Name",other.myName);



											if(yukkuriPlant){
												PlayerPrefs.SetFloat(carryKey+string.Format("{0, 3}",slot)+"Taichou",0.1f);
											}else{
												PlayerPrefs.SetFloat(carryKey+string.Format("{0, 3}",slot)+"Taichou",other.taichou);
											}



											// Thirteen ids at width 4 each make a 52-character Id
											// record.
											string idData=string.Format("{0, 4}",other.myId);


											idData+=string.Format("{0, 4}",other.koibitoId);
											idData+=string.Format("{0, 4}",other.mamaId);
											idData+=string.Format("{0, 4}",other.papaId);
											idData+=string.Format("{0, 4}",other.child1Id);
											idData+=string.Format("{0, 4}",other.child2Id);
											idData+=string.Format("{0, 4}",other.child3Id);
											idData+=string.Format("{0, 4}",other.ane1Id);
											idData+=string.Format("{0, 4}",other.ane2Id);
											idData+=string.Format("{0, 4}",other.ane3Id);
											idData+=string.Format("{0, 4}",other.imo1Id);
											idData+=string.Format("{0, 4}",other.imo2Id);
											idData+=string.Format("{0, 4}",other.imo3Id);

											PlayerPrefs.SetString(carryKey+string.Format("{0, 3}",slot)+"Id" , idData);

											// The Yukkuri's own save entry for the current stage,
											// keyed by stageNum and myNumber, is zeroed once it
											// has been carried.
											saveName="yukkuri"+string.Format("{0, 2}",Camera.main.transform.GetComponent<YukkuriSpawn>().stageNum)+string.Format("{0, 3}",other.myNumber);
											PlayerPrefs.SetInt(saveName,0);
											PlayerPrefs.SetFloat(saveName+"posRange",0);

											okCarry=true;
										}else if(yukkuriPlant && slot==lastSlot){
											// When the last plant slot is also taken, a random
											// slot from 1 to lastSlot is emptied and slot is
											// stepped back so the loop's increment retries it.
											// With lastSlot 22 and a roll of 7, slot 7 is cleared,
											// slot becomes 6, then 7 again, and it is taken.
											slot=Random.Range(1,lastSlot+1);
											PlayerPrefs.SetInt(carryKey+string.Format("{0, 3}",slot) ,0);
											slot--;
										}
									}
								}


							}

						}
						// State for the next scene: the car number (not written from level index
						// 1), the sky cycle hour and subStageNum.
						if(Application.loadedLevel!=1)PlayerPrefs.SetInt("CarNumber",carNumber);
						PlayerPrefs.SetFloat("hour",GameObject.FindWithTag("Sky").GetComponent<TOD_Sky>().Cycle.Hour);
						PlayerPrefs.SetInt("subStageNum",subStageNum);
						if(nextPos!=Vector3.zero){
							PlayerPrefs.SetFloat("playerStartPosX",nextPos.x);
							PlayerPrefs.SetFloat("playerStartPosY",nextPos.y);
							PlayerPrefs.SetFloat("playerStartPosZ",nextPos.z);
							PlayerPrefs.SetFloat("playerStartRot",nextRot);
						}

						// Level index 13 also stores a soundTimer of 2000 to 3000 before loading.
						if(Application.loadedLevel==13)PlayerPrefs.SetFloat("soundTimer",Random.Range(2000f,3000f));
						
						Application.LoadLevel(sceneName);
					}
				}
			}
		}else{
			// On a game-over button the click is only recorded; Update then destroys the
			// grandparent.
			if(!gameOverClicked){
				gameOverClicked=true;
			}
		}
	}

	public void OnTouchOver () {
		// Forwards a Clicked message to the main camera's parent.
		Camera.main.transform.parent.SendMessage("Clicked");
	}
}
