using UnityEngine;
using UnityEngine.UI;
using NAudio.Wave;
public class GUIs : MonoBehaviour {
	public bool clickDestroy;
	public bool yukkuriPlant;

	public Vector3 nextPos;
	public float nextRot;

	bool gameOverCashed;
	public bool gameOver;
	public int carNumber;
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
	GameObject buttonMode;
	GameObject fireBall;
	GameObject kick;

	public string sceneName;
	public int subStageNum;
	float touchCountTime;

	void Start () {
		if(!gameOver && !clickDestroy && sceneName==string.Empty && !hat &&!song){   
			myImage=GetComponent<Image>();
			if(delete && Camera.main.transform.childCount>2)Destroy(gameObject);
			if(costume){
			}else if(pickUp){
				myImage.sprite=sprite01Obj;
				transform.localScale=new Vector3(1f,1f,1f);
				buttonMode=transform.parent.Find("ButtonMode").gameObject;
				buttonMode.transform.localScale=new Vector3(0.6f,0.6f,0.6f);
				Camera.main.GetComponent<YukkuriSpawn>().pickMode=true;
			}else if(!action){
				kick=transform.Find("Kick").gameObject;
				kick.SetActive(false);
				fireBall=transform.Find("FireBall").gameObject;
				fireBall.SetActive(false);
				buttonMode=transform.parent.Find("ButtonPickUp").gameObject;
				myImage.sprite=sprite01Obj;
				transform.localScale=new Vector3(0.6f,0.6f,0.6f);
				buttonMode.transform.localScale=new Vector3(1f,1f,1f);
			}else{
				myImage.sprite=sprite02Obj;
				buttonMode=transform.parent.Find("ButtonMode").gameObject;
			}
		}
	}
	void Update(){
		if(!clickDestroy){
			if(!gameOver){
				if(startOkTime<=0f){
					if(!startOk && !Input.GetMouseButton(0))startOk=true;
				}else{
					startOkTime-=Time.deltaTime;
				}
				if(delete && Camera.main.transform.childCount>2)Destroy(gameObject);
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
					if(Input.GetMouseButton(0)){
						if(touchCountTime<1f)touchCountTime+=Time.deltaTime;
					}else{
						if(touchCountTime>0)touchCountTime-=Time.deltaTime;
					}
				}
			}else{
				if(gameOverCashed)Destroy(transform.parent.parent.gameObject);
			}
		}
	}


	public void OnClick () {
		if(clickDestroy)Destroy(transform.root.gameObject);
		if(!gameOver){
			if(startOk){
				if(sceneName==string.Empty){
					if(hat){
						if(Camera.main.transform.parent.GetComponent<MoveRoom>().carryObj!=null && Camera.main.transform.parent.GetComponent<MoveRoom>().carryObj.tag=="Yukkuri"){
							YukkuriMove2 foo = Camera.main.transform.parent.GetComponent<MoveRoom>().carryObj.GetComponent<YukkuriMove2>();
							if(foo.hatPos.childCount>0){
								foo.hatPos.GetChild(0).localPosition=new Vector3(1f,1f,1f);
								foo.hatPos.GetChild(0).GetComponent<BoxCollider>().enabled=true;
								foo.hatPos.GetChild(0).GetComponent<Rigidbody>().useGravity=true;
								foo.hatPos.GetChild(0).GetComponent<Rigidbody>().isKinematic=false;
								foo.hatPos.GetChild(0).GetComponent<Rigidbody>().velocity=Camera.main.transform.forward*10f;
								foo.myHat00=foo.hatPos.GetChild(0).gameObject;
								foo.myHat00.GetComponent<Hat>().myMaster=Camera.main.transform.parent.GetComponent<MoveRoom>().carryObj.gameObject;
								foo.myHat00.GetComponent<AudioSource>().Play();
								foo.hatPos.GetChild(0).position+=Camera.main.transform.parent.GetComponent<MoveRoom>().carryObj.transform.up*0.5f;
								foo.hatPos.GetChild(0).parent=null;
								foo.myHat=foo.myHat00;
								foo.reqHatNumber=0;
							}else if(foo.myHat!=null){
								if(foo.myHat.transform.parent==null || (foo.myHat.transform.parent!=null && foo.myHat.transform.parent==Camera.main.transform)){
									foo.reqHatNumber=foo.myHat.GetComponent<Hat>().myNumber;
									Destroy(foo.myHat);
								}else{
									foo.myHat=null;
									foo.reqHatNumber=foo.myType+1;
								}
							}else if(foo.myHat00!=null){
								if(foo.myHat00.transform.parent==null || (foo.myHat00.transform.parent!=null && foo.myHat00.transform.parent==Camera.main.transform)){
									foo.reqHatNumber=foo.myHat00.GetComponent<Hat>().myNumber;
									Destroy(foo.myHat00);
								}else{
									foo.myHat00=null;
									foo.reqHatNumber=foo.myType+1;
								}
							}else{
								foo.reqHatNumber=foo.myType+1;
							}
						}
					}else if(costume){
						if(Camera.main.transform.parent.GetComponent<MoveRoom>().carryObj!=null && Camera.main.transform.parent.GetComponent<MoveRoom>().carryObj.tag=="Yukkuri"){
							YukkuriMove2 foo = Camera.main.transform.parent.GetComponent<MoveRoom>().carryObj.GetComponent<YukkuriMove2>();
							if(foo.nowCostume==0){
								foo.reqCostume=Random.Range(1,7);
							}else{
								foo.reqCostume=0;
							}
						}
					}else if(song){
						if(Camera.main.transform.parent.GetComponent<MoveRoom>().carryObj!=null && Camera.main.transform.parent.GetComponent<MoveRoom>().carryObj.tag=="Yukkuri"){
							YukkuriMove2 foo = Camera.main.transform.parent.GetComponent<MoveRoom>().carryObj.GetComponent<YukkuriMove2>();
							foo.songTime=3f;
						}
					}else if(pickUp){
						GetComponent<AudioSource>().Play();
						myImage.sprite=sprite01Obj;
						transform.localScale=new Vector3(1f,1f,1f);
						buttonMode.transform.localScale=new Vector3(0.6f,0.6f,0.6f);
						Camera.main.GetComponent<YukkuriSpawn>().pickMode=true;
					}else if(action){
						myImage.sprite=sprite01Obj;
						transform.localScale=new Vector3(1f,1f,1f);
						buttonMode.transform.localScale=new Vector3(0.6f,0.6f,0.6f);
						Camera.main.GetComponent<YukkuriSpawn>().pickMode=true;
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
							if(Camera.main.transform.parent.GetComponent<MoveRoom>().touchMode==0){
								myImage.sprite=sprite01Obj;
							}else if(Camera.main.transform.parent.GetComponent<MoveRoom>().touchMode==1){
								myImage.sprite=sprite02Obj;
							}else {
								myImage.sprite=sprite03Obj;
							}
							transform.localScale=new Vector3(1f,1f,1f);
							buttonMode.transform.localScale=new Vector3(0.6f,0.6f,0.6f);
							Camera.main.GetComponent<YukkuriSpawn>().pickMode=false;
						}
					}
				}else{
					if(touchCountTime<=0.3f){
						if(Camera.main.transform.childCount>1){
							int stageNumberr=0;
							string carrCommand=null;
							int j = 1;
							int k =6;

							if(!yukkuriPlant){
								stageNumberr=Camera.main.transform.GetComponent<YukkuriSpawn>().stageNum;
								carrCommand="Carry";
							}else{
								stageNumberr=0;
								k=20+Camera.main.transform.GetComponent<YukkuriSpawn>().yukkuriPlusNumber;
								carrCommand="Plant"+string.Format("{0, 2}",stageNumberr);
							}

							for(j=1;j<=5;j++){//たまに予約状態になるからのため
								if(PlayerPrefs.GetInt("Carry"+string.Format("{0, 3}",j)) !=0)PlayerPrefs.SetInt("Carry"+string.Format("{0, 3}",j),0);
							}


							YukkuriMove2 other;
							string foo2;
							int i=0;
							bool okCarry;
							int healthInt;
							string robustness;
							string foo;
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
								for(j=1;j<=k && !okCarry;j++){
									if(Camera.main.transform.GetChild(i).gameObject!=null && Camera.main.transform.GetChild(i).gameObject.tag=="Yukkuri"){
										if(PlayerPrefs.GetInt(carrCommand+string.Format("{0, 3}",j) )==0){
											PlayerPrefs.SetInt(carrCommand+string.Format("{0, 3}",j) ,1);
											other=Camera.main.transform.GetChild(i).gameObject.GetComponent<YukkuriMove2>();
											foo2=string.Format("{0, 2}",other.myType);

											if(yukkuriPlant){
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


											statusData=foo2+robustness+foodLevel+nextType+ninshinLevel+modelNumber+lifeTime+kuufuku+seikaku+hair+hat+costume+swimLevel+seiyoku+koukando+orijinalRs+orijinalLs+reqRs+reqLs+babyHatModelNums+yogore+sutoresu;
											PlayerPrefs.SetString( carrCommand+string.Format("{0, 3}",j)+"Stat" , statusData );
											PlayerPrefs.SetString(carrCommand+string.Format("{0, 3}",j)+"Name",other.myName);



											if(yukkuriPlant){
												PlayerPrefs.SetFloat(carrCommand+string.Format("{0, 3}",j)+"Taichou",0.1f);
											}else{
												PlayerPrefs.SetFloat(carrCommand+string.Format("{0, 3}",j)+"Taichou",other.taichou);
											}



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

											PlayerPrefs.SetString(carrCommand+string.Format("{0, 3}",j)+"Id" , idData);

											foo="yukkuri"+string.Format("{0, 2}",Camera.main.transform.GetComponent<YukkuriSpawn>().stageNum)+string.Format("{0, 3}",other.myNumber);
											PlayerPrefs.SetInt(foo,0);
											PlayerPrefs.SetFloat(foo+"posRange",0);

											okCarry=true;
										}else if(yukkuriPlant && j==k){
											j=Random.Range(1,k+1);
											PlayerPrefs.SetInt(carrCommand+string.Format("{0, 3}",j) ,0);
											j--;
										}
									}
								}


							}

						}
						if(Application.loadedLevel!=1)PlayerPrefs.SetInt("CarNumber",carNumber);
						PlayerPrefs.SetFloat("hour",GameObject.FindWithTag("Sky").GetComponent<TOD_Sky>().Cycle.Hour);
						PlayerPrefs.SetInt("subStageNum",subStageNum);
						if(nextPos!=Vector3.zero){
							PlayerPrefs.SetFloat("playerStartPosX",nextPos.x);
							PlayerPrefs.SetFloat("playerStartPosY",nextPos.y);
							PlayerPrefs.SetFloat("playerStartPosZ",nextPos.z);
							PlayerPrefs.SetFloat("playerStartRot",nextRot);
						}

						if(Application.loadedLevel==13)PlayerPrefs.SetFloat("soundTimer",Random.Range(2000f,3000f));
						
						Application.LoadLevel(sceneName);
					}
				}
			}
		}else{
			if(!gameOverCashed){
				gameOverCashed=true;
			}
		}
	}

	public void OnTouchOver () {
		Camera.main.transform.parent.SendMessage("Clicked");
	}
}
