using UnityEngine;
using UnityStandardAssets.ImageEffects;
using UnityStandardAssets.CrossPlatformInput;

public class HandAction : MonoBehaviour {
	public ItemDrop iDrop;
	public GameObject upload;
	public float	stopControllTime;
	GameObject ammoObj;
	public int maxAmmoNum;
	public int ammoNum;
	public float	maxFireTime;
	private float nowFireTime;
	private int itemType;
	public UnityEngine.UI.Image joyStickImage;			//ジョイスティック画像
	private UnityEngine.UI.Image myImage;
	private UnityEngine.UI.Button myButton;

	DepthOfField imageDepth;
	float dontMoveTime;
	OrbitMe2 orbit2;

	private float armRrotY=180f;	//腕の回転
	[SerializeField]
	LayerMask	touchLayer;
	[SerializeField]
	LayerMask	touchLayer2;

	Vector3 stretchPos;
	Vector3 stretchPos2;
	Vector3 oriPos;
	Vector3 oriScale;
	float limitZ;
	YukkuriSub ySub;

	public int reqMat;
	public int nowMat;
	public Material normalSkin;
	public Material wetSkin;

	public bool	thiIsHandR;
    
	public int action00=1;
	public float action00ComboTime;
    
	private int catchType=2;

	/// <summary>
	/// タグからオブジェクトを検索して読込みたいタグ名を記入して下さい
	/// </summary>
	public	string					tagName;
	
	/// <summary>
	///	タグで指定したオブジェクトをここへ格納します 
	/// </summary>
	GameObject tagObj;
	
	Transform stretchObj;
	
	Animator animHand;
	public int actionHand;
	public float actionTimeHand;
	SkinnedMeshRenderer mySkin;
	Transform carryPoint;
	public GameObject handObj;
	GameObject stretchYukkuri;
	public MoveRoom2 mRoom2;

	public Collider carryCol;

	SpringJoint carryJoint;// バネ

	// Use this for initialization
	void Start () {


		if(Camera.main.gameObject.GetComponent<DepthOfField>()!=null){
			imageDepth=Camera.main.gameObject.GetComponent<DepthOfField>();
		}

		orbit2=GameObject.FindGameObjectWithTag("Player").GetComponent<OrbitMe2>();
		mRoom2=GameObject.FindGameObjectWithTag("Player").GetComponent<MoveRoom2>();
		ySub=Camera.main.GetComponent<YukkuriSub>();

		myImage = GetComponent<UnityEngine.UI.Image>();
		myButton = GetComponent<UnityEngine.UI.Button>();
		
		myImage.enabled=false;
		myButton.enabled=false;
		upload.SetActive(false);

		tagObj=GameObject.Find(tagName);
		animHand=tagObj.GetComponent<Animator>();
		mySkin=tagObj.transform.Find("fp_male_hand").GetComponent<SkinnedMeshRenderer>();
		mySkin.enabled=false;
		carryPoint=tagObj.transform.GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetChild(0).Find("index_bone/_holdPosition");
		carryCol=carryPoint.parent.parent.GetComponent<Collider>();
		carryCol.isTrigger=true;
		if(joyStickImage!=null){
			joyStickImage.enabled=false;		//ジョイスティック画像]
		}
	}
	


	void Touch () {
		if(handObj!=null){
			upload.SetActive(true);
			myImage.enabled=true;
			myButton.enabled=true;
			if(joyStickImage!=null){
				joyStickImage.enabled=true;		//ジョイスティック画像]
			}
		}else{
			upload.SetActive(false);
			myImage.enabled=false;
			myButton.enabled=false;
			if(joyStickImage!=null){
				joyStickImage.enabled=false;		//ジョイスティック画像
			}
		}
		if(thiIsHandR==false){
			//左手
			if (Input.GetMouseButtonDown (0)) {
				RaycastHit hit;
				//Rayの作成（ScreenPointToRayメソッドを使います）
				Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				//Physics.Raycastにマウスカーソルの位置（ray）とrayの距離, LayerMaskにnewで指定したレイヤーをプログラムに指定
				if(Physics.Raycast(ray, out hit,4f, touchLayer)){
					if(hit.collider.gameObject.tag=="Yukkuri"){
						
						if(handObj!=null){
							//持っている物がなんかあったら何かを置く
							if(iDrop.nowItems<iDrop.itemLimit
							   &&handObj!=hit.collider.gameObject){
								handObj.transform.parent=null;
								handObj.SetActive(false);
								iDrop.nowItems++;
								iDrop.myItems[iDrop.nowItems-1]=handObj;
							}else{
								return;
							}
						}
						mySkin.enabled=true;
						actionHand=action00;
						actionTimeHand=action00ComboTime*1.5f;
						

						handObj=hit.collider.gameObject;
						handObj.GetComponent<Rigidbody>().useGravity=false;
						handObj.GetComponent<Rigidbody>().isKinematic=true;
						handObj.GetComponent<Rigidbody>().velocity=Vector3.zero;
						handObj.transform.parent=carryPoint;
						handObj.transform.localPosition=new Vector3(0,-handObj.transform.localScale.y*0.25f,0);
#if UNITY_2017_2_OR_NEWER
						carryCol.isTrigger=false;
#endif
						catchType=2;
						if(thiIsHandR==false){
							handObj.transform.localRotation=Quaternion.Euler(20f,180f,270f);
							mRoom2.handObjL=handObj;
						}else{
							handObj.transform.localRotation=Quaternion.Euler(-20f,180f,90f);
							mRoom2.handObjR=handObj;
						}
					}
				}
			}
			
		}else{
			//右手
			
			if(handObj!=null && handObj.transform.parent!=carryPoint){
				//置く動作
				if(handObj.transform.parent!=null &&
				   handObj.transform.parent.name=="Ana"
				   ||handObj.transform.parent!=null &&
				   handObj.transform.parent.name=="AkuseL"
				   ||handObj.transform.parent!=null &&
				   handObj.transform.parent.name=="AkuseR"){
					actionHand=action00;
					actionTimeHand=action00ComboTime*1.5f;
					orbit2.enabled=true;
					if(thiIsHandR==false){mRoom2.handObjL=null;}else{mRoom2.handObjR=null;}
					handObj=null;

                    return;
				}else if(handObj.tag=="Yukkuri"){
					if(handObj.GetComponent<YukkuriMain>().myJonit!=null){
						Destroy(handObj.GetComponent<YukkuriMain>().myJonit);
					}
#if UNITY_2017_2_OR_NEWER
					carryCol.isTrigger=true;
#endif
					handObj.GetComponent<Rigidbody>().useGravity=true;
					handObj.GetComponent<Rigidbody>().isKinematic=false;
					handObj.transform.parent=null;
					
				}else{
					if(handObj.GetComponent<CatchItem>().myJoint!=null){
						Destroy(handObj.GetComponent<CatchItem>().myJoint);
					}
#if UNITY_2017_2_OR_NEWER
					carryCol.isTrigger=true;
#endif
					handObj.GetComponent<Rigidbody>().useGravity=true;
					handObj.GetComponent<Rigidbody>().isKinematic=false;
					handObj.transform.parent=null;
				}
				
				if(thiIsHandR==false){
					mRoom2.catchTimeL=0.5f;
				}else{
					mRoom2.catchTimeR=0.5f;
				}
				if(thiIsHandR==false){mRoom2.handObjL=null;}else{mRoom2.handObjR=null;}
				actionHand=action00;
				actionTimeHand=action00ComboTime*1.5f;
				orbit2.enabled=true;
				return;
			}else{
				if(handObj==null){
					ammoObj=null;
				}
				if (Input.GetMouseButtonDown (0)) {
					RaycastHit hit;
					//Rayの作成（ScreenPointToRayメソッドを使います）
					Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
					//Physics.Raycastにマウスカーソルの位置（ray）とrayの距離, LayerMaskにnewで指定したレイヤーをプログラムに指定
					if(Physics.Raycast(ray, out hit,4f, touchLayer)){

						if(hit.collider.gameObject.tag=="Ball"){
							if(handObj!=null){
								//持っている物がなんかあったら何かを置く
								if(handObj==hit.collider.gameObject
								   || hit.collider.gameObject.transform.parent!=null
								   && handObj==hit.collider.transform.parent.gameObject){
									
									return;
								}
								
								if(iDrop.nowItems<iDrop.itemLimit){
									handObj.transform.parent=null;
									handObj.SetActive(false);
									iDrop.nowItems ++;
									iDrop.myItems[iDrop.nowItems-1]=handObj;
									ammoObj=null;
								}else{
									return;
								}
							}
							mySkin.enabled=true;
							actionHand=action00;
							actionTimeHand=action00ComboTime*1.5f;


							if(hit.collider.gameObject.transform.parent==null){
							handObj=hit.collider.gameObject;
							}else{
								handObj=hit.collider.gameObject.transform.parent.gameObject;
							}
							if(handObj.GetComponent<CatchItem>().ammoObj!=null){
								ammoObj=handObj.GetComponent<CatchItem>().ammoObj;
								maxAmmoNum=handObj.GetComponent<CatchItem>().maxAmmoNum;
								ammoNum=handObj.GetComponent<CatchItem>().ammoNum;
								maxFireTime=handObj.GetComponent<CatchItem>().maxFireTime;
								nowFireTime=0f;
							}
							itemType=handObj.GetComponent<CatchItem>().itemType;
						
							handObj.GetComponent<Rigidbody>().useGravity=false;
							handObj.GetComponent<Rigidbody>().isKinematic=true;
							handObj.GetComponent<Rigidbody>().velocity=Vector3.zero;
							handObj.transform.parent=carryPoint;
							handObj.transform.localPosition=new Vector3(0,0,0);
#if UNITY_2017_2_OR_NEWER
							carryCol.isTrigger=false;
#endif
							carryCol.enabled=true;
							catchType=2;
							if(thiIsHandR==false){
								handObj.transform.localRotation=Quaternion.Euler(20f,180f,270f);
								mRoom2.handObjL=handObj;
							}else{
								handObj.transform.localRotation=Quaternion.Euler(180f,0f,0f);
								mRoom2.handObjR=handObj;
							}

							if(handObj.GetComponent<CatchItem>().itemType==0){
								armRrotY=180f;
							}else{
								armRrotY=160f;
							}
							tagObj.transform.localRotation=Quaternion.Euler(0,armRrotY,0);
						}
					}

						if(handObj==null){
							carryCol.enabled=false;
                    		if(Physics.Raycast(ray, out hit, 2f, touchLayer2)==true){
                        		stretchYukkuri=null;
								if(hit.collider.gameObject.name=="Momi_Child2"
							   		&& hit.collider.transform.parent.parent.parent.parent!=null){

									if(hit.collider.transform.parent.parent.parent.parent.name=="MomiPosL" ||
									   hit.collider.transform.parent.parent.parent.parent.name=="MomiPosR"){
										stretchYukkuri=hit.collider.transform.parent.parent.parent.parent.parent.parent.parent.parent.gameObject;
									}
								}
								if(hit.collider.gameObject.name=="GachaFuta"){
									stretchYukkuri=hit.collider.gameObject.transform.parent.parent.gameObject;
								}
								if(hit.collider.gameObject.name=="HatPos"
							   		&& hit.collider.transform.childCount>0){
									stretchYukkuri=hit.collider.gameObject.transform.parent.parent.parent.parent.gameObject;
								}
								if(hit.collider.gameObject.name=="AkuseL"
							   		&& hit.collider.transform.childCount>0){
									stretchYukkuri=hit.collider.gameObject.transform.parent.parent.parent.parent.gameObject;
								}
								if(hit.collider.gameObject.name=="AkuseR"
							   		&& hit.collider.transform.childCount>0){
									stretchYukkuri=hit.collider.gameObject.transform.parent.parent.parent.parent.gameObject;
								}
								if(hit.collider.gameObject.name=="Face"){
									stretchYukkuri=hit.collider.gameObject.transform.parent.parent.gameObject;
								}
								if(hit.collider.gameObject.name=="Hara"){
									stretchYukkuri=hit.collider.gameObject.transform.parent.parent.gameObject;
								}
								
								if(hit.collider.gameObject.name=="HoppeLeft"
								   || hit.collider.gameObject.name=="HoppeRight"
								   || hit.collider.gameObject.name=="Jaw"
								   || hit.collider.gameObject.name=="JawUp"){
									stretchYukkuri=hit.collider.gameObject.transform.parent.parent.parent.gameObject;
								}
								if(hit.collider.gameObject.name=="LeftEyeParent"
								   || hit.collider.gameObject.name=="RightEyeParent"){
									stretchYukkuri=hit.collider.gameObject.transform.parent.parent.parent.gameObject;
								}
								if(hit.collider.gameObject.name=="Bero1"){
									stretchYukkuri=hit.collider.gameObject.transform.parent.parent.parent.parent.parent.gameObject;
								}
								
								if(stretchYukkuri!=null
								   
								   && mRoom2.handObjL==stretchYukkuri){
									
									if(hit.collider.gameObject.name=="Face"){
										stretchObj=hit.collider.gameObject.transform.Find("JawUp");
									}else if(hit.collider.name=="Momi_Child2"){
										//おさげをひっぱる
										stretchObj=hit.collider.gameObject.transform;
									}else if(hit.collider.name=="HatPos"
									         || hit.collider.name=="AkuseL"
									         || hit.collider.name=="AkuseR"){
										stretchObj=hit.collider.gameObject.transform.GetChild(0);
									}else{
										stretchObj=hit.collider.gameObject.transform;
									}

									stretchPos=stretchObj.transform.localPosition;
									stretchPos2=stretchPos;
									limitZ=Vector3.Distance(stretchObj.transform.position,Camera.main.transform.position);
									if(stretchObj.name=="LeftEyeParent"
									   || stretchObj.name=="RightEyeParent"){
										limitZ-=stretchObj.transform.localScale.y*0.05f;
										
									}else if(stretchObj.name=="Bero1"
									|| stretchObj.name=="Jaw"
									|| stretchObj.name=="JawUp"){
										
										limitZ-=stretchObj.transform.localScale.y*0.08f;
									}else{
										limitZ-=stretchObj.transform.localScale.y*0.04f;
									}

									Vector3 pos=Input.mousePosition;
									pos.z=limitZ;
									oriPos=Camera.main.ScreenToWorldPoint(pos);
									oriScale=Vector3.one;
								}
								
							}
						}
				}
			}
			if(stretchObj!=null){
				if(Input.GetMouseButton(0)){
					mRoom2.moveOkTime=0f;
					orbit2.enabled=false;
					stretchYukkuri.GetComponent<YukkuriMain>().mabutaTime=1f;
					
					
					if(stretchYukkuri.transform.parent!=null){
					if(stretchObj.name!="Hara"){
						stretchYukkuri.transform.LookAt(Camera.main.transform.position);
					}else{
						stretchYukkuri.transform.LookAt(Camera.main.transform.position-Camera.main.transform.right*1000f);
					}
					}
					
					
					if(stretchObj.name=="Face"){
						Vector3 pos=Input.mousePosition;
						pos.z=limitZ;
						Vector3 localPos=Camera.main.ScreenToWorldPoint(pos);
						localPos.y-=oriPos.y;
						localPos.y*=1f;
						if(localPos.y<-0.5f){
							localPos.y=-0.5f;
						}else if(localPos.y>0.5f){
							localPos.y=0.5f;
						}

						oriScale=new Vector3(1f-localPos.y,1f,1f+localPos.y);
						stretchObj.transform.localScale=oriScale;

					}else{
					Vector3 pos=Input.mousePosition;
					pos.z=limitZ;
					stretchObj.position=Camera.main.ScreenToWorldPoint(pos);
					pos=stretchObj.localPosition;
					
						if(stretchObj.name=="HoppeLeft"){
							if(pos.x<stretchPos.x-mRoom2.handObjL.transform.localScale.x*0.5f){
								pos.x=stretchPos.x-mRoom2.handObjL.transform.localScale.x*0.5f;
							}else if(pos.x>stretchPos.x){
								pos.x=stretchPos.x;
							}

							if(pos.y<stretchPos.y-mRoom2.handObjL.transform.localScale.y*0.5f){
								pos.y=stretchPos.y-mRoom2.handObjL.transform.localScale.y*0.5f;
							}else if(pos.y>stretchPos.y){
								pos.y=stretchPos.y;
							}

							if(pos.z<stretchPos.z-mRoom2.handObjL.transform.localScale.z*0.5f){
								pos.z=stretchPos.z-mRoom2.handObjL.transform.localScale.z*0.5f;
							}else if(pos.z>stretchPos.z+mRoom2.handObjL.transform.localScale.y*0.3f){
								pos.z=stretchPos.z+mRoom2.handObjL.transform.localScale.y*0.3f;
							}
						}else if(stretchObj.name=="HoppeRight"){
							if(pos.x<stretchPos.x){
								pos.x=stretchPos.x;
							}else if(pos.x>stretchPos.x+mRoom2.handObjL.transform.localScale.x*0.5f){
								pos.x=stretchPos.x+mRoom2.handObjL.transform.localScale.x*0.5f;
							}
							
							if(pos.y<stretchPos.y-mRoom2.handObjL.transform.localScale.y*0.5f){
								pos.y=stretchPos.y-mRoom2.handObjL.transform.localScale.y*0.5f;
							}else if(pos.y>stretchPos.y){
								pos.y=stretchPos.y;
							}
							
							if(pos.z<stretchPos.z-mRoom2.handObjL.transform.localScale.z*0.5f){
								pos.z=stretchPos.z-mRoom2.handObjL.transform.localScale.z*0.5f;
							}else if(pos.z>stretchPos.z+mRoom2.handObjL.transform.localScale.y*0.3f){
								pos.z=stretchPos.z+mRoom2.handObjL.transform.localScale.y*0.3f;
							}
						}
					
					stretchObj.transform.localPosition=pos;
					
                    if(stretchObj.name=="Hara"){
                        stretchYukkuri.GetComponent<YukkuriMain>().happy=-99f;
                        if(stretchObj.transform.localPosition.y<0.02865626f){
                            Vector3 stlPos=stretchObj.transform.localPosition;
                            stlPos.y=0.02865626f;
                            stretchObj.transform.localPosition=stlPos;
                        }
                    }
					
					stretchPos2=stretchObj.transform.localPosition;
					
					if(stretchObj.parent!=null&&stretchObj.parent.name=="HatPos"
					   ||stretchObj.name=="GachaFuta"
					   ||stretchObj.parent!=null&&stretchObj.parent.name=="AkuseL"
					   ||stretchObj.parent!=null&&stretchObj.parent.name=="AkuseR"){
						if(mRoom2.handObjL!=null
							&&Vector3.Distance(stretchObj.position,mRoom2.handObjL.transform.position)>0.5f){
							if(stretchObj.name=="GachaFuta"){
								stretchYukkuri.GetComponent<YukkuriMain>().Aisatsu();
								Destroy(stretchObj.parent.gameObject);
								actionHand=action00;
								actionTimeHand=action00ComboTime*1.5f;
								carryCol.isTrigger=true;
								return;
							}
							handObj=stretchObj.gameObject;
							itemType=handObj.GetComponent<CatchItem>().itemType;
							stretchObj.transform.parent=null;

							stretchObj=null;
							mySkin.enabled=true;
							actionHand=action00;
							actionTimeHand=action00ComboTime*1.5f;
							
							handObj.GetComponent<Rigidbody>().useGravity=false;
							handObj.GetComponent<Rigidbody>().isKinematic=true;
							handObj.GetComponent<Rigidbody>().velocity=Vector3.zero;
							handObj.transform.parent=carryPoint;
							handObj.transform.localPosition=new Vector3(0,0,0);
#if UNITY_2017_2_OR_NEWER
							carryCol.isTrigger=false;
#endif
							carryCol.enabled=true;
							catchType=2;
							if(thiIsHandR==false){
								handObj.transform.localRotation=Quaternion.Euler(20f,180f,270f);
								mRoom2.handObjL=handObj;
							}else{
								handObj.transform.localRotation=Quaternion.Euler(180f,0f,0f);
								mRoom2.handObjR=handObj;
							}
							
							if(handObj.GetComponent<CatchItem>().itemType==0){
								armRrotY=180f;
							}else{
								armRrotY=160f;
							}
							tagObj.transform.localRotation=Quaternion.Euler(0,armRrotY,0);
						}
					}else if(stretchObj.name=="Momi_Child2" && Vector3.Distance(stretchObj.position,stretchObj.parent.parent.parent.position)>0.5f){
						stretchObj.parent.parent.parent.parent.GetComponent<AudioSource>().Play();

						
						stretchObj.transform.localPosition=stretchPos;
						handObj=stretchObj.parent.parent.parent.gameObject;
						itemType=handObj.GetComponent<CatchItem>().itemType;
						handObj.transform.parent=null;

						stretchObj=null;
						mySkin.enabled=true;
						actionHand=action00;
						actionTimeHand=action00ComboTime*1.5f;
						
						handObj.GetComponent<Rigidbody>().useGravity=false;
						handObj.GetComponent<Rigidbody>().isKinematic=true;
						handObj.GetComponent<Rigidbody>().velocity=Vector3.zero;
						handObj.transform.parent=carryPoint;
						handObj.transform.localPosition=new Vector3(0,0,0);
#if UNITY_2017_2_OR_NEWER
						carryCol.isTrigger=false;
#endif
						carryCol.enabled=true;
						catchType=2;
						if(thiIsHandR==false){
							handObj.transform.localRotation=Quaternion.Euler(20f,180f,270f);
							mRoom2.handObjL=handObj;
						}else{
							handObj.transform.localRotation=Quaternion.Euler(180f,0f,0f);
							mRoom2.handObjR=handObj;
						}
						
						if(handObj.GetComponent<CatchItem>().itemType==0){
							armRrotY=180f;
						}else{
							armRrotY=160f;
						}
						tagObj.transform.localRotation=Quaternion.Euler(0,armRrotY,0);
						stretchYukkuri.GetComponent<YukkuriMain>().damageTime+=10f;
						stretchYukkuri.GetComponent<YukkuriMain>().happy=-60f;
					}
					}
				}else{
					if(stretchObj!=null){
						if(oriScale!=Vector3.one){
							oriScale.y*=0.9f;
							stretchObj.localScale=oriScale;
						}
						stretchObj.transform.localPosition=stretchPos;
						stretchObj=null;
						stretchYukkuri=null;
						orbit2.enabled=true;
					}
				}
			}
		}
	}

	void MatChange () {
		if(ySub.reqWeather==StageManager.Weather.Rain || ySub.reqWeather==StageManager.Weather.Storm){
			reqMat=1;
		}else{
			reqMat=0;
		}
		
		if(nowMat!=reqMat){
			if(reqMat==0){
				mySkin.material=normalSkin;
			}else{
				mySkin.material=wetSkin;
			}
			nowMat=reqMat;
		}
	}

	void Update () {
		if(imageDepth!=null){

			if(handObj!=null){
				imageDepth.focalLength=1.3f;
			}else{

				imageDepth.focalLength=6f;
			}

		}
		MatChange();
		if(thiIsHandR==false){
			handObj=mRoom2.handObjL;
		}else{
			handObj=mRoom2.handObjR;
		}

		if(handObj==null){
			if(actionHand==action00){
				actionTimeHand-=Time.deltaTime;
				if(actionTimeHand<=0f){
					actionTimeHand=0f;
					actionHand=0;
				}
			}

			if(actionTimeHand<=0f){
				mySkin.enabled=false;
			}
			animHand.SetInteger("action",actionHand);
			
		}else{
			if(handObj.tag=="Yukkuri"){
				if(catchType==3){
					handObj.GetComponent<YukkuriMain>().osoraFlag=true;//ゆっくりを持ち上げるか
				}else{
					handObj.GetComponent<YukkuriMain>().osoraFlag=false;
				}
			}
			if(thiIsHandR==false){
				if(Camera.main.transform.localEulerAngles.x<330f
				   && Camera.main.transform.localEulerAngles.x>270f
				   ){
					catchType=3;
					//持つ位置・持ち方
					if(handObj.tag=="Yukkuri"){
						if(handObj.GetComponent<YukkuriMain>().myJonit==null) {
							handObj.transform.localPosition=new Vector3(0,-0.05f-handObj.transform.localScale.y*0.35f,-0.1f);
							handObj.transform.parent=null;
							handObj.GetComponent<Rigidbody>().useGravity=true;
							handObj.GetComponent<Rigidbody>().isKinematic=false;
							handObj.AddComponent<SpringJoint> ();
							handObj.GetComponent<SpringJoint> ().connectedBody = carryPoint.GetComponent<Rigidbody> ();
							handObj.GetComponent<SpringJoint> ().spring = 300f*(2f-handObj.transform.localScale.y);
							handObj.GetComponent<SpringJoint> ().enableCollision = true;
							handObj.GetComponent<YukkuriMain>().myJonit=handObj.GetComponent<SpringJoint>();
						}
					}else{
						if(handObj.GetComponent<CatchItem>().myJoint==null) {
							handObj.transform.parent=null;
							handObj.GetComponent<Rigidbody>().useGravity=true;
							handObj.GetComponent<Rigidbody>().isKinematic=false;
#if UNITY_2017_2_OR_NEWER
							handObj.GetComponent<Collider>().isTrigger=false;
#endif
							handObj.AddComponent<SpringJoint> ();
							handObj.GetComponent<SpringJoint> ().connectedBody = carryPoint.GetComponent<Rigidbody> ();
							handObj.GetComponent<SpringJoint> ().spring = 300f*(2f-handObj.transform.localScale.y);
							handObj.GetComponent<SpringJoint> ().enableCollision = true;
							handObj.GetComponent<CatchItem>().myJoint=handObj.GetComponent<SpringJoint>();
						}
					}
				}
				
			}
			if(thiIsHandR==true
			   || (thiIsHandR==false && Camera.main.transform.localEulerAngles.x>45f && Camera.main.transform.localEulerAngles.x<90f)
			   ){
				catchType=2;
				//持つ位置・持ち方
				if(handObj.tag=="Yukkuri"){
					if(handObj.GetComponent<YukkuriMain>().myJonit!=null) {
						handObj.GetComponent<Rigidbody>().useGravity=false;
						handObj.GetComponent<Rigidbody>().isKinematic=true;
						handObj.GetComponent<Rigidbody>().velocity=Vector3.zero;
						handObj.transform.parent=carryPoint;
						handObj.transform.localPosition=new Vector3(0,-handObj.transform.localScale.y*0.25f,0);
						Destroy(handObj.GetComponent<YukkuriMain>().myJonit);
					}
				}else{
					if(handObj.GetComponent<CatchItem>().myJoint!=null) {
						handObj.GetComponent<Rigidbody>().useGravity=false;
						handObj.GetComponent<Rigidbody>().isKinematic=true;
						handObj.GetComponent<Rigidbody>().velocity=Vector3.zero;
						handObj.transform.parent=carryPoint;
						handObj.transform.localPosition=new Vector3(0,0,0);
						Destroy(handObj.GetComponent<CatchItem>().myJoint);
					}
				}
			}

			
			animHand.SetInteger("itemType",itemType);
			animHand.SetInteger("action",catchType);
			mySkin.enabled=true;
		}
		if(dontMoveTime>0){
			mRoom2.moveOkTime=0f;
			dontMoveTime-=Time.deltaTime;
		}

		Touch();
		animHand.SetFloat("actionTime",actionTimeHand);

		//ハンドル操作も追加
		if(thiIsHandR==true){
			float ax=CrossPlatformInputManager.GetAxis ("Horizontal2");
			float ay=CrossPlatformInputManager.GetAxis ("Vertical2");
			if(ax!=0f || ay!=0f){
				orbit2.enabled=false;
				dontMoveTime=0.1f;

				//ピストル
				if(ammoObj!=null){
					if(ammoNum>0){
						if(nowFireTime>maxFireTime+(maxAmmoNum-ammoNum)*0.001f){
							ammoNum--;
							handObj.GetComponent<CatchItem>().ammoNum=ammoNum;
							nowFireTime=0f;
							
							GameObject bullet=(GameObject)Instantiate(ammoObj, handObj.transform.position+handObj.transform.right*0f+handObj.transform.forward*-0.2f, Camera.main.transform.rotation);
							bullet.GetComponent<Rigidbody>().velocity=handObj.transform.right*(0.4f*(ammoNum*0.4f));
						}else{
							nowFireTime+=Time.deltaTime;
						}
					}
				}
				
			}else{
				orbit2.enabled=true;
			}
			if(stopControllTime<=0f){
				if(ax==0 && ay==0){
					
				}else{
					Vector3 r=tagObj.transform.localRotation.eulerAngles;
					if(ay<0){
						r.x=360f+20f*ay;
					}else{
						r.x=20f*ay;
					}
					if(ax<0){
						r.y=armRrotY+20f*ax;;
					}else{
						r.y=armRrotY+40f*ax;
					}
					tagObj.transform.localRotation=Quaternion.Euler(r);
				}
			}else{
				stopControllTime-=Time.deltaTime;
			}
		}
	}
	
	public void OnClick () {
		if(handObj==null){return;}
		//置く動作
		//置く動作
		if(handObj.tag=="Yukkuri"){
			if(handObj.GetComponent<YukkuriMain>().myJonit!=null){
				Destroy(handObj.GetComponent<YukkuriMain>().myJonit);
			}
#if UNITY_2017_2_OR_NEWER
			carryCol.isTrigger=true;
#endif
			handObj.GetComponent<Rigidbody>().useGravity=true;
			handObj.GetComponent<Rigidbody>().isKinematic=false;
			handObj.GetComponent<SphereCollider>().isTrigger=false;
			handObj.transform.parent=null;
		}else{
			if(handObj.GetComponent<CatchItem>().myJoint!=null){
				Destroy(handObj.GetComponent<CatchItem>().myJoint);
			}
#if UNITY_2017_2_OR_NEWER
			carryCol.isTrigger=true;
#endif
			handObj.GetComponent<Rigidbody>().useGravity=true;
			handObj.GetComponent<Rigidbody>().isKinematic=false;
			if(handObj.tag=="Ball"){
#if UNITY_2017_2_OR_NEWER
			handObj.GetComponent<Collider>().isTrigger=false;
#endif
			}
			handObj.transform.parent=null;
		}
		
		if(thiIsHandR==false){
			mRoom2.catchTimeL=0.5f;
		}else{
			mRoom2.catchTimeR=0.5f;
		}
		if(thiIsHandR==false){mRoom2.handObjL=null;}else{mRoom2.handObjR=null;}
		actionHand=action00;
		actionTimeHand=action00ComboTime*1.5f;
	}



}
