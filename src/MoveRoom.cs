/*
 * Runs a first-person player body tied to the main camera. Update reads axis and mouse input to
 * face camTarget, sets Rigidbody velocity from a downward ground raycast, steers a CarUserControl
 * when parented under a vehicle, plays footsteps and voice clips, and runs the fall-death
 * sequence. FixedUpdate keeps a carry stack: the object in reqCarryObj becomes carryObj, earlier
 * ones move back into four subCarryObj slots, and all of them are parented to the camera and
 * pulled toward a spawned handL object. Other scripts drive it through public fields such as
 * reqCarryObj, osoraFlag, handRTime and controllYukkuriTarget, and through Clicked, ToyGun,
 * ToyGunDontMove and PlayVoice. While controllYukkuriTarget is set, input moves camTarget so that
 * target's YukkuriMove2 chases it, and the player does not walk.
 */
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// Start needs these on the same GameObject: a Rigidbody, a Collider, an OrbitMe and at least one
/// AudioSource, with two needed from build index 2. It also needs children named HandRParent and
/// HandRParent02, and from index 2 ToyGun, HandPower and Binta.
/// </summary>
public class MoveRoom : MonoBehaviour {

	/// <summary>
	/// Filled lazily from the grandparent of this transform while the player is parented under a
	/// vehicle. Update drops it once the parent is gone.
	/// </summary>
	private CarUserControl myCarControl;
	/// <summary>
	/// Set by ToyGun and ToyGunDontMove. While toyGunTime runs, 2 shows toyGun, 1 shows handPower
	/// and any other value shows Binta.
	/// </summary>
	private int gunNumber;
	/// <summary>
	/// Set in Start when the stored skyAlphaTime2 is below 1500. For voiceNum 3 it makes PlayVoice
	/// use the Okama clip sets whatever ikariTime is.
	/// </summary>
	private bool voiceChange;

	/// <summary>
	/// Starts true, so a player with playerMove false drifts toward its room position from the
	/// first frame.
	/// </summary>
	private bool started = true;
	public float moveSpeed = 5.0f;
	/// <summary>
	/// Each touchMode 2 click raises it by 2, and Update lowers it by 0.1 per second. While it is
	/// at least 1, voiceNum 3 uses the Okama sets.
	/// </summary>
	public float ikariTime;
	Vector3 moveDirection = Vector3.zero;
	/// <summary>
	/// Holds the last measured ground clearance. FootSoundPlay squares it in place to get step
	/// pitch and step rate.
	/// </summary>
	float footTimeScale = 1f;
	/// <summary>
	/// The ±9999 defaults leave the player effectively unbounded unless Start sets tighter limits
	/// for the scene.
	/// </summary>
	float limitMinX = -9999f;
	float limitMaxX = 9999f;
	float limitMinZ = -9999f;
	float limitMaxZ = 9999f;
	/// <summary>
	/// Start sets this from the PlayerPrefs keys boy and girl: 1 for boy only, 2 for girl only, 3
	/// for both, 0 for neither. PlayVoice stays silent at 0.
	/// </summary>
	public int voiceNum = 0;
	AudioSource myAudio2;
	/// <summary>
	/// PlayVoice indexes every clip set with Random.Range(0, Length). Any set that a voiceNum can
	/// reach must be non-empty, because Random.Range(0,0) returns 0 and indexing an empty array
	/// throws.
	/// </summary>
	public AudioClip[] voicePick;
	public AudioClip[] voiceTakai;
	public AudioClip[] voiceSekkyou;
	public AudioClip[] voiceTouch;
	public AudioClip[] voiceShinpai;
	public AudioClip[] voiceOkoru;
	
	public AudioClip[] voicePickGirl;
	public AudioClip[] voiceTakaiGirl;
	public AudioClip[] voiceSekkyouGirl;
	public AudioClip[] voiceTouchGirl;
	public AudioClip[] voiceShinpaiGirl;
	public AudioClip[] voiceOkoruGirl;
	
	public AudioClip[] voicePickOkama;
	public AudioClip[] voiceTakaiOkama;
	public AudioClip[] voiceSekkyouOkama;
	public AudioClip[] voiceTouchOkama;
	public AudioClip[] voiceShinpaiOkama;
	public AudioClip[] voiceOkoruOkama;
	
	public AudioClip[] voiceIkariPick;
	public AudioClip[] voiceIkariTakai;
	public AudioClip[] voiceIkariSekkyou;
	public AudioClip[] voiceIkariTouch;
	public AudioClip[] voiceIkariShinai;
	public AudioClip[] voiceIkariOkoru;
	/// <summary>
	/// From build index 2, Start finds this by tag and deactivates it.
	/// </summary>
	public GameObject controllMaster;
	/// <summary>
	/// Start records camTarget's local position here. Update puts camTarget back there whenever it
	/// is not being used to steer.
	/// </summary>
	public Vector3 localCamPos;
	OrbitMe orbitme;
	Collider myColl;
	/// <summary>
	/// Must be set together with controllYukkuriTarget, because steering mode writes to it every
	/// frame.
	/// </summary>
	public YukkuriMove2 controllYmove;
	/// <summary>
	/// When non-null, Update switches to steering mode: the player sits beside this object and
	/// input moves camTarget instead of the body.
	/// </summary>
	public GameObject controllYukkuriTarget;
	public GameObject gameOverObj;
	/// <summary>
	/// While positive, Update shows the item chosen by gunNumber and counts the time down; all
	/// three items are hidden when it reaches zero.
	/// </summary>
	public float toyGunTime = 0;
	/// <summary>
	/// While positive, all walking and vehicle control is skipped and the value counts down
	/// instead.
	/// </summary>
	public float toyGunDontMoveTime = 0;
	GameObject gameOver;
	/// <summary>
	/// Clicked sets this to 0.5. While it is positive, left-click raycasts are skipped, and it
	/// counts down only on frames where the left button is not held.
	/// </summary>
	public float clicked;

	YukkuriSpawn yspawn;

	/// <summary>
	/// Death progress. It is 0 while alive, rises with time while falling, jumps to 15 when the
	/// game-over object spawns, then to 20 for the final rise. Any value of 20 or more takes the
	/// ascent branch.
	/// </summary>
	float deadCount;

	/// <summary>
	/// Copied from YukkuriSpawn. Type 1 ignores mouse-driven walking and scales forward input by
	/// 1.5.
	/// </summary>
	int controllType;

	[SerializeField] LayerMask touchLayer;

	Camera mycam;

	/// <summary>
	/// While true, FixedUpdate releases carryObj from the camera and shows handR02 on it.
	/// FixedUpdate clears the flag once nothing is carried.
	/// </summary>
	public bool osoraFlag;

	/// <summary>
	/// While positive, handR is shown and the value counts down. It plays sekkyou only if a frame
	/// reads exactly 3, which needs it to be set to 3f and read before the first decrement.
	/// </summary>
	public float handRTime;

	AudioSource camAudio;
	public AudioClip[] deadVoice;

	[SerializeField] LayerMask whatIsGround;
	[SerializeField] LayerMask whatIsGround02;

	public float maxPitch = 1f;
	public GameObject waterEffectObj;

	
	GameObject waterEffect;



	/// <summary>
	/// OnTriggerStay refreshes this to 0.2 while touching Water, so a positive value means in water
	/// for that long after leaving.
	/// </summary>
	float waterTime;

	int sceneNum;

	/// <summary>
	/// Countdown to the next footstep sound. FootSoundPlay resets it to 1.6 when a step plays, and
	/// the idle branch sets it to 0 so the first step after standing sounds at once.
	/// </summary>
	float footTime;
	/// <summary>
	/// Picks the footstep set: 0 forest, 1 house, 2 metal, 3 tatami, 4 water, 5 picha. Any other
	/// value keeps the clip already on audioS.
	/// </summary>
	public int footSoundNumber;

	public AudioClip[] forest;
	public AudioClip[] house;
	public AudioClip[] metal;
	public AudioClip[] tatami;
	public AudioClip[] water;
	public AudioClip[] picha;


	public int specialFootNum = -1;


	/// <summary>
	/// When false, the body drifts toward the room position. When true, input walks it or drives a
	/// vehicle.
	/// </summary>
	public bool playerMove;


	/// <summary>
	/// handLObj is spawned as handL whenever something is carried. guiCarryObj is spawned as
	/// guiCarry. reqCarryObj is a one-shot request that FixedUpdate consumes.
	/// </summary>
	public GameObject handLObj,guiCarryObj,reqCarryObj;
	GameObject guiCarry,handL;
	GameObject handR,handR02;
	Rigidbody rigidCarry;
	/// <summary>
	/// The carry stack. carryObj is the front, subCarryObj01 is the most recently pushed of the
	/// rest, and subCarryObj04 is the oldest.
	/// </summary>
	public GameObject carryObj, subCarryObj01,subCarryObj02,subCarryObj03,subCarryObj04;
	GameObject toyGun,handPower;
	public GameObject Binta;




	/// <summary>
	/// Only roomNumber 0 with subRoomNumber 0 to 4 has drift targets.
	/// </summary>
	public int roomNumber;
	public int subRoomNumber;
	public int subStageNum;
	public float height;
	public int touchMode;

	public Vector3 room0sub0;
	public Vector3 room0sub1;
	public Vector3 room0sub2;
	public Vector3 room0sub3;
	public Vector3 room0sub4;

	/// <summary>
	/// Child count of guiCarry when it was spawned. If guiCarry later has fewer children while the
	/// camera has exactly two, it is destroyed and rebuilt.
	/// </summary>
	int carryGuiChilds;

	/// <summary>
	/// MoveOkCheck counts held-still time only after it has seen a fresh button press.
	/// </summary>
	bool checkStart;
	public Vector3 pos;
	Rigidbody rigidbodyP;
	public GameObject camTarget;
	bool moveOk;
	/// <summary>
	/// Seconds a mouse button has been held without the cursor moving, kept between 0 and 0.35.
	/// Above 0.2 a mouse hold walks the player; in steering mode, above 0.15 it recentres
	/// camTarget.
	/// </summary>
	public float moveOkTime;
	Vector3 oldMousePos;
	/// <summary>
	/// Throttle so that walking velocity is recomputed about every 0.1 s, or camTarget moved about
	/// every 0.15 s in steering mode.
	/// </summary>
	float moveTime;
	/// <summary>
	/// The first AudioSource, shared by footsteps and the death voice. Voices use myAudio2 so they
	/// never cut off a step.
	/// </summary>
	AudioSource audioS;

	void Start () {
		// Both TV filters are enabled only when the OLDTVTube component exists. OLDTVScreen is
		// then assumed to be on the same camera.
		if(PlayerPrefs.GetInt("imageFilter")==1 && Camera.main.GetComponent<OLDTVTube>()){
			Camera.main.GetComponent<OLDTVScreen>().enabled = true;
			Camera.main.GetComponent<OLDTVTube>().enabled = true;
		}
		// Both keys at 1 are checked first so that 3 wins over the single-key cases.
		if(PlayerPrefs.GetInt("boy")==1 && PlayerPrefs.GetInt("girl")==1){
			voiceNum = 3;
		}else if(PlayerPrefs.GetInt("girl")==1){
			voiceNum = 2;
		}else if(PlayerPrefs.GetInt("boy")==1){
			voiceNum = 1;
		}else{
			voiceNum = 0;
		}



		orbitme = GetComponent<OrbitMe>();
		myColl = GetComponent<Collider>();

		// A stored position of exactly zero means there is no start point. After use the keys are
		// zeroed so the next load does not reuse the same spawn.
		Vector3 startPos = new Vector3(PlayerPrefs.GetFloat("playerStartPosX"),PlayerPrefs.GetFloat("playerStartPosY"),PlayerPrefs.GetFloat("playerStartPosZ"));
		
		if(startPos!=Vector3.zero){
			transform.position = startPos;
			transform.rotation = Quaternion.Euler(0f,PlayerPrefs.GetFloat("playerStartRot"),0f);
			PlayerPrefs.SetFloat("playerStartPosX",0f);
			PlayerPrefs.SetFloat("playerStartPosY",0f);
			PlayerPrefs.SetFloat("playerStartPosZ",0f);
			PlayerPrefs.SetFloat("playerStartRot",0f);
		}

		// The main camera must carry YukkuriSpawn, because its controllType and deadMusic are read
		// from it.
		yspawn = Camera.main.GetComponent<YukkuriSpawn>();
		controllType = yspawn.controllType;
		mycam = Camera.main.GetComponent<Camera>();
		sceneNum = Application.loadedLevel;
		camAudio = Camera.main.GetComponent<AudioSource>();
		// Scene index 2 gets fixed bounds, and index 999 gets them only for subStageNum 0. Every
		// other scene keeps the ±9999 defaults.
		if(sceneNum == 2){
			limitMinX = -930;
			limitMaxX = 930;
			limitMinZ = -970;
			limitMaxZ = 820;
		}else if(sceneNum == 999){
			subStageNum = PlayerPrefs.GetInt("subStageNum");
			if(subStageNum==0){
				limitMinX = -55;
				limitMaxX = 78.5f;
				limitMinZ = -24f;
				limitMaxZ = 130f;
			}
		}
			
		rigidbodyP = GetComponent<Rigidbody>();
		// camTarget is found by the LookMe tag and is the point the player turns toward and walks
		// at.
		camTarget = GameObject.FindWithTag("LookMe");

		localCamPos = camTarget.transform.localPosition;


		// Index 0 plays footsteps and index 1 plays voices. Before build index 2, myAudio2 stays
		// null, which keeps PlayVoice silent.
		AudioSource[] audioSources = GetComponents<AudioSource>();

		audioS = audioSources[0];
		if(Application.loadedLevel>=2){
			myAudio2 = audioSources[1];
		}
		handR = transform.Find("HandRParent").gameObject;
		handR02 = transform.Find("HandRParent02").gameObject;
		// The toy items start hidden and only appear while toyGunTime is positive.
		if(Application.loadedLevel>=2){
			toyGun = transform.Find("ToyGun").gameObject;
			toyGun.active = false;
			handPower = transform.Find("HandPower").gameObject;
			handPower.active = false;
			Binta = transform.Find("Binta").gameObject;
			Binta.active = false;
	
			controllMaster = GameObject.FindGameObjectWithTag("ControllMaster");
			controllMaster.SetActive(false);
		}
		if(PlayerPrefs.GetFloat("skyAlphaTime2")<1500f){
			voiceChange = true;
		}
	}



	/// <summary>
	/// Works in physics steps. It first takes any carry request, then forgets slots whose objects
	/// left the camera, then closes the gaps in the stack, and finally pulls every carried body
	/// toward handL's first child.
	/// </summary>
	void FixedUpdate () {




		// A request for the object already at the front is simply cleared.
		if(reqCarryObj!=null){
			if(carryObj != reqCarryObj){
				GameObject tmp = null;


				// With five or fewer children under the camera, the old front is pushed into the
				// first free slot. With more, the oldest slot is released to make room.
				if(Camera.main.transform.childCount<=5){
		
					// If the requested object already sits in a sub slot while something is
					// carried, that slot is emptied and the object is placed 0.5 units in front of
					// the camera before it is promoted.
					if(reqCarryObj == subCarryObj01){
						if(carryObj!=null){
							tmp = reqCarryObj;
							subCarryObj01=null;
							reqCarryObj.transform.position = Camera.main.transform.position + 
								Camera.main.transform.forward*0.5f;
						}
					}else if(reqCarryObj == subCarryObj02){
						if(carryObj!=null){
							tmp = reqCarryObj;
							subCarryObj02=null;
							reqCarryObj.transform.position = Camera.main.transform.position + 
								Camera.main.transform.forward*0.5f;
						}
					}else if(reqCarryObj == subCarryObj03){			
						if(carryObj!=null){
							tmp = reqCarryObj;
							subCarryObj03=null;
							reqCarryObj.transform.position = Camera.main.transform.position + 
								Camera.main.transform.forward*0.5f;
						}
					}else if(reqCarryObj == subCarryObj04){
						if(carryObj!=null){
							tmp = reqCarryObj;
							subCarryObj04=null;
							reqCarryObj.transform.position = Camera.main.transform.position + 
								Camera.main.transform.forward*0.5f;
						}
					}
			

					// Example: with 01 and 02 filled and 03 empty, the old front goes into 03.
					// With all four filled, every slot moves back one and the previous 04
					// reference is overwritten.
					if(carryObj!=null){
						if(subCarryObj01==null){
							subCarryObj01=carryObj;
						}else if(subCarryObj02==null){
							subCarryObj02=carryObj;
						}else if(subCarryObj03 == null){
							subCarryObj03=carryObj;
						}else if(subCarryObj04 == null){
							subCarryObj04=carryObj;
						}else{
							subCarryObj04=subCarryObj03;
							subCarryObj03=subCarryObj02;
							subCarryObj02=subCarryObj01;
							subCarryObj01=carryObj;

						}
					}
				}else{
					// The oldest object gets mass 1 and is unparented so it falls as a normal
					// body, then the slots move back one.
					if(subCarryObj04!=null){
						
						subCarryObj04.GetComponent<Rigidbody>().mass=1f;	
						subCarryObj04.transform.parent=null;
					}
					subCarryObj04=subCarryObj03;
					subCarryObj03=subCarryObj02;
					subCarryObj02=subCarryObj01;
					subCarryObj01=carryObj;
				}
				carryObj = reqCarryObj;
				// Parenting to the camera is what marks an object as held. Later steps drop any
				// slot whose object has a different parent.
				if(carryObj.transform.parent != Camera.main.transform ){
					carryObj.transform.parent = Camera.main.transform;
				}
			}
			// Clearing the request means each request is handled in exactly one physics step.
			reqCarryObj=null;
		}

		if(osoraFlag==false){

			// Each && pair binds before the ||s, so this is true when at least one non-null slot
			// holds an object that something else has reparented away from the camera.
			if(carryObj!=null
				&& carryObj.transform.parent != Camera.main.transform || 
				subCarryObj01!=null
				&& subCarryObj01.transform.parent != Camera.main.transform ||
				subCarryObj02!=null
				&& subCarryObj02.transform.parent != Camera.main.transform || 
				subCarryObj03!=null
				&& subCarryObj03.transform.parent != Camera.main.transform ||	
				subCarryObj04!=null
				&& subCarryObj04.transform.parent != Camera.main.transform
				){

				if(carryObj!=null && carryObj.transform.parent != Camera.main.transform ){
					carryObj = null;
				}
				if(subCarryObj01!=null && subCarryObj01.transform.parent != Camera.main.transform){
			
					subCarryObj01 = null;
				}	
				if(subCarryObj02!=null && subCarryObj02.transform.parent != Camera.main.transform){
			
					subCarryObj02 = null;

				}	
				if(subCarryObj03!=null && subCarryObj03.transform.parent != Camera.main.transform){
				
					subCarryObj03 = null;

				}	
				if(subCarryObj04!=null && subCarryObj04.transform.parent != Camera.main.transform){
					
					subCarryObj04 = null;

				}
			}




			// Compaction. Example: front empty, 01 empty, 02 = A, 04 = B. A is promoted to the
			// front, then 01 takes B from 04, which leaves A, B and no gaps.
			if(carryObj == null){
				if(subCarryObj01!=null){
					carryObj = subCarryObj01;
					subCarryObj01=null;
				}else if(subCarryObj02!=null){
					carryObj = subCarryObj02;
					subCarryObj02=null;
				}else if(subCarryObj03!=null){
					carryObj = subCarryObj03;
					subCarryObj03=null;
				}else if(subCarryObj04!=null){
					carryObj = subCarryObj04;
					subCarryObj04=null;

				}	
			}
			if(subCarryObj01==null){
				if(subCarryObj02!=null){
					subCarryObj01 = subCarryObj02;
					subCarryObj02=null;
				}else if(subCarryObj03!=null){
					subCarryObj01 = subCarryObj03;
					subCarryObj03=null;
				}else if(subCarryObj04!=null){
					subCarryObj01 = subCarryObj04;
					subCarryObj04=null;
				}
			}
			if(subCarryObj02==null){	
				if(subCarryObj03!=null){
					subCarryObj02 = subCarryObj03;
					subCarryObj03=null;
				}else if(subCarryObj04!=null){
					subCarryObj02 = subCarryObj04;
					subCarryObj04=null;
				}
			}
			if(subCarryObj03==null){		
				if(subCarryObj04!=null){
					subCarryObj03 = subCarryObj04;
					subCarryObj04=null;
				}
			}
			// handR02 is shown only in osora mode.
			if(handR!=null){
				handR02.SetActive(false);
			}
		}else{
			// In osora mode handR02 follows the carried object, using hatPos for a Yukkuri. The
			// object leaves the camera with mass 1 so it moves freely.
			if(carryObj!=null){
				handR02.SetActive(true);
				if(carryObj.tag=="Yukkuri"){

					handR02.transform.position= carryObj.GetComponent<YukkuriMove2>().hatPos.position;
				}else{
					handR02.transform.position= carryObj.transform.position;
				}
				if(carryObj.transform.parent == Camera.main.transform){	
					carryObj.GetComponent<Rigidbody>().mass = 1f;
					carryObj.transform.parent = null;
				}
			}
		}

		// handL is spawned once and placed at the camera origin. Its local position is then reset
		// every step from the carried object's scale.
		if(carryObj!=null){
			if(handL == null ){
				handL = (GameObject)Instantiate(handLObj);
				handL.transform.parent= Camera.main.transform;
				handL.transform.localRotation = Quaternion.Euler(0, 0, 0);
				handL.transform.localPosition = Vector3.zero;
				
			}
			// Rebuilds the carry GUI when it has lost children compared with its spawned count.
			if(Camera.main.transform.childCount==2 && guiCarry != null && guiCarry.transform.childCount<carryGuiChilds){
				Destroy(guiCarry);
			}
			if(guiCarry == null && guiCarryObj !=null){
			
				guiCarry = (GameObject)Instantiate(guiCarryObj);
				carryGuiChilds = guiCarry.transform.childCount;
				guiCarry.transform.position = guiCarry.transform.position;
			}
			
			// The front object gets mass 1 while the sub objects get 0.1, so the front one
			// dominates any pushing between them.
			if(osoraFlag==false){
				rigidCarry = carryObj.GetComponent<Rigidbody>();
				rigidCarry.mass=1f;
				// Scene 13 uses a y/6 drop and an extra 0.1 forward. Elsewhere the drop is y/3
				// with a left offset of 0.5 while moving or when the camera has more than two
				// children, otherwise 0.1 times x. Example: scale (1,1,1), standing still, outside
				// scene 13, gives local (-0.1, -0.333, 0.5).
				if(Application.loadedLevel==13){
					if(rigidbodyP.velocity.magnitude>0f || Camera.main.transform.childCount>2){
						handL.transform.localPosition= Vector3.forward*(carryObj.transform.localScale.z/2)+
							Vector3.down*(carryObj.transform.localScale.y/6)+Vector3.left*carryObj.transform.localScale.x*0.1f + Vector3.forward*0.1f;
					}else{
						handL.transform.localPosition= Vector3.forward*(carryObj.transform.localScale.z/2)+
							Vector3.down*(carryObj.transform.localScale.y/6)+Vector3.left*carryObj.transform.localScale.x*0.1f + Vector3.forward*0.1f;
					}
				}else{
					if(rigidbodyP.velocity.magnitude>0f || Camera.main.transform.childCount>2){	
						handL.transform.localPosition= Vector3.forward*(carryObj.transform.localScale.z/2)+
							Vector3.down*(carryObj.transform.localScale.y/3)+Vector3.left*(0.5f);
					}else{
						handL.transform.localPosition= Vector3.forward*(carryObj.transform.localScale.z/2)+
							Vector3.down*(carryObj.transform.localScale.y/3)+Vector3.left*carryObj.transform.localScale.x*0.1f;
					}
				}
				// The hold point is handL's first child raised by part of the object's height. Far
				// from it, velocity is set to 10 times the offset; within a quarter of the height,
				// a force of 200 times the offset holds it more softly. Example: height 1 and 1
				// unit away gives 10 units/s; 0.2 away uses the force.
				if(Application.loadedLevel==13){
					rigidCarry.velocity =(handL.transform.GetChild(0).position
							+Vector3.up*(carryObj.transform.localScale.y)/3 -carryObj.transform.position) * 10;
				}else{
					if(Vector3.Distance(handL.transform.GetChild(0).position
						+Vector3.up*(carryObj.transform.localScale.y)/2, carryObj.transform.position)>
						carryObj.transform.localScale.y/4){

						rigidCarry.velocity =(handL.transform.GetChild(0).position
							+Vector3.up*(carryObj.transform.localScale.y)/2 -carryObj.transform.position) * 10;
					}else{
						rigidCarry.AddForce((handL.transform.GetChild(0).position
							+Vector3.up*(carryObj.transform.localScale.y)/2 -carryObj.transform.position)*200);
					}
				}

 			}else if(handL!=null){
				// In osora mode handL is kept only while sub slots still hold objects.
				if(	subCarryObj01==null && 
					subCarryObj02==null &&
					subCarryObj03==null &&
					subCarryObj04==null
					){
					Destroy(handL.gameObject);
				}else if(Application.loadedLevel==13){
					if(rigidbodyP.velocity.magnitude>0f || Camera.main.transform.childCount>2){
						handL.transform.localPosition= Vector3.forward*(carryObj.transform.localScale.z/2)+
							Vector3.down*(carryObj.transform.localScale.y/6)+Vector3.left*(0.5f) + Vector3.forward*0.1f;
					}else{
						handL.transform.localPosition= Vector3.forward*(carryObj.transform.localScale.z/2)+
							Vector3.down*(carryObj.transform.localScale.y/6)+Vector3.left*carryObj.transform.localScale.x*0.1f + Vector3.forward*0.1f;
					}
				}else{
					if(rigidbodyP.velocity.magnitude>0f || Camera.main.transform.childCount>2){		
						handL.transform.localPosition= Vector3.forward*(carryObj.transform.localScale.z/2)+
							Vector3.down*(carryObj.transform.localScale.y/3)+Vector3.left*(0.5f);
					}else{
						handL.transform.localPosition= Vector3.forward*(carryObj.transform.localScale.z/2)+
							Vector3.down*(carryObj.transform.localScale.y/3)+Vector3.left*(carryObj.transform.localScale.x*0.2f);
					}
				}

			}
			// Sub objects aim at the same hold point. Up close their target is pushed along the
			// camera's forward by z scale times 1, 1.5, 2 and 2.5 for slots 01 to 04, so they
			// queue one behind another.
			if(subCarryObj01!=null){
				GameObject subCarryObj=subCarryObj01;
				subCarryObj.GetComponent<Rigidbody>().mass=0.1f;
				if(Vector3.Distance(handL.transform.GetChild(0).position
					+Vector3.up*(subCarryObj.transform.localScale.y)/2, subCarryObj.transform.position)>
					subCarryObj.transform.localScale.y/4){

					subCarryObj.GetComponent<Rigidbody>().velocity =(handL.transform.GetChild(0).position
						+Vector3.up*(subCarryObj.transform.localScale.y)/2 -subCarryObj.transform.position) * 10;
				}else{
					subCarryObj.GetComponent<Rigidbody>().AddForce((Camera.main.transform.forward*(subCarryObj.transform.localScale.z*1)+handL.transform.GetChild(0).position
						+Vector3.up*(subCarryObj.transform.localScale.y)/2 -subCarryObj.transform.position)*200);
				}
			}
			if(subCarryObj02!=null){		
				GameObject subCarryObj=subCarryObj02;
				subCarryObj.GetComponent<Rigidbody>().mass=0.1f;
				if(Vector3.Distance(handL.transform.GetChild(0).position
					+Vector3.up*(subCarryObj.transform.localScale.y)/2, subCarryObj.transform.position)>
					subCarryObj.transform.localScale.y/4){
					
					subCarryObj.GetComponent<Rigidbody>().velocity =(handL.transform.GetChild(0).position
						+Vector3.up*(subCarryObj.transform.localScale.y)/2 -subCarryObj.transform.position) * 10;
				}else{
					subCarryObj.GetComponent<Rigidbody>().AddForce((Camera.main.transform.forward*(subCarryObj.transform.localScale.z*1.5f) +
						handL.transform.GetChild(0).position
						+Vector3.up*(subCarryObj.transform.localScale.y)/2 -subCarryObj.transform.position)*200);
				}
			}
			if(subCarryObj03!=null){
				GameObject subCarryObj=subCarryObj03;
				subCarryObj.GetComponent<Rigidbody>().mass=0.1f;
				if(Vector3.Distance(handL.transform.GetChild(0).position
					+Vector3.up*(subCarryObj.transform.localScale.y)/2, subCarryObj.transform.position)>
					subCarryObj.transform.localScale.y/4){
					
					// From slot 03 on, the far-range velocity also includes the forward offset,
					// which keeps deep slots ahead of the hand.
					subCarryObj.GetComponent<Rigidbody>().velocity =(Camera.main.transform.forward*subCarryObj.transform.localScale.z+
						handL.transform.GetChild(0).position
						+Vector3.up*(subCarryObj.transform.localScale.y)/2 -subCarryObj.transform.position) * 10;
				}else{
					subCarryObj.GetComponent<Rigidbody>().AddForce((Camera.main.transform.forward*(subCarryObj.transform.localScale.z*2) +
						handL.transform.GetChild(0).position
						+Vector3.up*(subCarryObj.transform.localScale.y)/2 -subCarryObj.transform.position)*200);
				}
			}
			if(subCarryObj04!=null){	
				GameObject subCarryObj=subCarryObj04;
				subCarryObj.GetComponent<Rigidbody>().mass=0.1f;
				if(Vector3.Distance(handL.transform.GetChild(0).position
					+Vector3.up*(subCarryObj.transform.localScale.y)/2, subCarryObj.transform.position)>
					subCarryObj.transform.localScale.y/4){
					
					subCarryObj.GetComponent<Rigidbody>().velocity =(Camera.main.transform.forward*subCarryObj.transform.localScale.z+
						handL.transform.GetChild(0).position
						+Vector3.up*(subCarryObj.transform.localScale.y)/2 -subCarryObj.transform.position) * 10;
				}else{
					subCarryObj.GetComponent<Rigidbody>().AddForce((Camera.main.transform.forward*(subCarryObj.transform.localScale.z*2.5f) +
						handL.transform.GetChild(0).position
						+Vector3.up*(subCarryObj.transform.localScale.y)/2 -subCarryObj.transform.position)*200);
				}
			}
			// Once dying, the front object is released and left where it is.
			if(deadCount>0f){
				carryObj.transform.parent=null;
				carryObj=null;
			}
			
		}else if(subCarryObj01!=null || subCarryObj02!=null || subCarryObj03!=null|| subCarryObj04!=null){
				if(Camera.main.transform.childCount!=2 && guiCarry!=null){
					Destroy(guiCarry);
				}
				if(subCarryObj01!=null){
					carryObj = subCarryObj01;
					subCarryObj01=null;
				}else if(subCarryObj02!=null){
					carryObj = subCarryObj02;
					subCarryObj02=null;
				}else if(subCarryObj03!=null){
					carryObj = subCarryObj03;
					subCarryObj03=null;
				}else if(subCarryObj04!=null){
					carryObj = subCarryObj04;
					subCarryObj04=null;
					
				}	
		}else{
			// With nothing carried at all, the hand and GUI are destroyed so they can be spawned
			// again on the next pickup.
			if(handL!=null){
				Destroy(handL);
			}
			if(guiCarry!=null){
			Destroy(guiCarry);
			}

		}
		if(osoraFlag==true && carryObj==null){
			osoraFlag=false;
		}
	}
		/// <summary>
		/// Plays a random clip for voiceType from the set that matches voiceNum on myAudio2. It
		/// does nothing in scene 13, before index 2, when voiceNum is 0, without a second
		/// AudioSource, or while a voice is playing, so voices never overlap.
		/// </summary>
		public void PlayVoice(string voiceType){
			if(Application.loadedLevel==13)return;
			// An unrecognised voiceType assigns no clip, so the Play call below replays whatever
			// clip was last set.
			if(voiceNum>0 && myAudio2!=null && myAudio2.isPlaying==false  && Application.loadedLevel>=2){
			int voiceNumber=0;
			if(voiceType=="pick"){
				if(voiceNum==1){
					voiceNumber=Random.Range(0,voicePick.Length);
					myAudio2.clip=voicePick[voiceNumber];
				}else if(voiceNum==2){
					voiceNumber=Random.Range(0,voicePickGirl.Length);
					myAudio2.clip=voicePickGirl[voiceNumber];
				}else{
					// voiceNum values other than 1 and 2, in practice 3, use the Okama set when
					// ikariTime is at least 1 or voiceChange is set, and the Ikari set otherwise.
					// Example: voiceChange false and ikariTime 0.5 gives voiceIkariPick.
					if(ikariTime>=1f || voiceChange){
						voiceNumber=Random.Range(0,voicePickOkama.Length);
						myAudio2.clip=voicePickOkama[voiceNumber];
					}else{
						voiceNumber=Random.Range(0,voiceIkariPick.Length);
						myAudio2.clip=voiceIkariPick[voiceNumber];
					}
				}
			}else if(voiceType=="takai"){
				if(voiceNum==1){
					voiceNumber=Random.Range(0,voiceTakai.Length);
					myAudio2.clip=voiceTakai[voiceNumber];
				}else if(voiceNum==2){
					voiceNumber=Random.Range(0,voiceTakaiGirl.Length);
					myAudio2.clip=voiceTakaiGirl[voiceNumber];
				}else{
					if(ikariTime>=1f || voiceChange){
						voiceNumber=Random.Range(0,voiceTakaiOkama.Length);
						myAudio2.clip=voiceTakaiOkama[voiceNumber];
					}else{
						voiceNumber=Random.Range(0,voiceIkariTakai.Length);
						myAudio2.clip=voiceIkariTakai[voiceNumber];
					}
				}
			}else if(voiceType=="throw"){
				// throw returns without playing anything.
				return;
			}else if(voiceType=="sekkyou"){
				if(voiceNum==1){
					voiceNumber=Random.Range(0,voiceSekkyou.Length);
					myAudio2.clip=voiceSekkyou[voiceNumber];
				}else if(voiceNum==2){
					voiceNumber=Random.Range(0,voiceSekkyouGirl.Length);
					myAudio2.clip=voiceSekkyouGirl[voiceNumber];
				}else{
					if(ikariTime>=1f || voiceChange){
						voiceNumber=Random.Range(0,voiceSekkyouOkama.Length);
						myAudio2.clip=voiceSekkyouOkama[voiceNumber];
					}else{
						voiceNumber=Random.Range(0,voiceIkariSekkyou.Length);
						myAudio2.clip=voiceIkariSekkyou[voiceNumber];
					}
				}
			}else if(voiceType=="touch"){
				if(voiceNum==1){
					voiceNumber=Random.Range(0,voiceTouch.Length);
					myAudio2.clip=voiceTouch[voiceNumber];
				}else if(voiceNum==2){
					voiceNumber=Random.Range(0,voiceTouchGirl.Length);
					myAudio2.clip=voiceTouchGirl[voiceNumber];
				}else{
					if(ikariTime>=1f || voiceChange){
						voiceNumber=Random.Range(0,voiceTouchOkama.Length);
						myAudio2.clip=voiceTouchOkama[voiceNumber];
					}else{
						voiceNumber=Random.Range(0,voiceIkariTouch.Length);
						myAudio2.clip=voiceIkariTouch[voiceNumber];
					}
				}
			}else if(voiceType=="shinpai"){
				if(voiceNum==1){
					voiceNumber=Random.Range(0,voiceShinpai.Length);
					myAudio2.clip=voiceShinpai[voiceNumber];
				}else if(voiceNum==2){
					voiceNumber=Random.Range(0,voiceShinpaiGirl.Length);
					myAudio2.clip=voiceShinpaiGirl[voiceNumber];
				}else{
					if(ikariTime>=1f || voiceChange){
						voiceNumber=Random.Range(0,voiceShinpaiOkama.Length);
						myAudio2.clip=voiceShinpaiOkama[voiceNumber];
					}else{
						voiceNumber=Random.Range(0,voiceIkariShinai.Length);
						myAudio2.clip=voiceIkariShinai[voiceNumber];
					}
				}
			}else if(voiceType=="okoru"){
				if(voiceNum==1){
					voiceNumber=Random.Range(0,voiceOkoru.Length);
					myAudio2.clip=voiceOkoru[voiceNumber];
				}else if(voiceNum==2){
					voiceNumber=Random.Range(0,voiceOkoruGirl.Length);
					myAudio2.clip=voiceOkoruGirl[voiceNumber];
				}else{
					if(ikariTime>=1f || voiceChange){
						voiceNumber=Random.Range(0,voiceOkoruOkama.Length);
						myAudio2.clip=voiceOkoruOkama[voiceNumber];
					}else{
						voiceNumber=Random.Range(0,voiceIkariOkoru.Length);
						myAudio2.clip=voiceIkariOkoru[voiceNumber];
					}
				}
			}
			myAudio2.Play();
		}
	}

	/// <summary>
	/// Each frame Update either steers a controlled target, or runs the living player's clicks,
	/// walking, vehicle and toy logic, or runs the death and ascent sequence.
	/// </summary>
	void Update () {
		if(ikariTime>0){
			// Example: from 20 it takes 190 s to fall below 1 and 200 s to reach 0.
			ikariTime-=Time.deltaTime*0.1f;
		}
	
		// In steering mode all toy items are hidden and the body follows the target instead of
		// walking.
		if(controllYukkuriTarget!=null){
			toyGun.active = false;
			handPower.active = false;
			Binta.active = false;
			
		
			// A YukkuriMove2 that was chasing the camera is released so that it does not pursue
			// the player while being steered.
			if(controllYmove.targetObj == Camera.main.gameObject){
				
				controllYmove.targetObj=null;
			}		
			// The orbit distance is three times the target's x scale. The trigger collider lets
			// the body pass through things while it sits x-scale units to the target's right.
			orbitme.originalDistance=(controllYukkuriTarget.transform.localScale.x*3);
			myColl.isTrigger=true;
			transform.position = controllYukkuriTarget.transform.position + controllYukkuriTarget.transform.right*controllYukkuriTarget.transform.localScale.x;

			MoveOkCheck();
			float h = Input.GetAxis ("Horizontal") + CrossPlatformInputManager.GetAxis("Horizontal");
			float v = Input.GetAxis ("Vertical") + CrossPlatformInputManager.GetAxis("Vertical");	
			// Every 0.15 s of input, camTarget is placed at the target plus h along camera-right
			// and v along camera-forward. Example: h=1, v=0 puts it one unit to the camera's
			// right. Resetting to 0.01 rather than 0 makes the next period about 0.14 s.
			if(h!=0 || v!= 0){
				
				moveTime+=Time.deltaTime;
				if(moveTime>0.15f){
					moveTime=0.01f;
					Vector3 forward = Camera.main.transform.TransformDirection(Vector3.forward);
					Vector3 right = Camera.main.transform.TransformDirection(Vector3.right);
					camTarget.transform.position = controllYukkuriTarget.transform.position + h*right + v * forward;
					
					// Clearing these timers and setting targetObj makes YukkuriMove2 chase
					// camTarget at once. runTime is cleared only if the target was flying, and
					// flyTime is forced to -3.
					controllYmove.sleepTime=0;
					controllYmove.songTime=0;
					controllYmove.targetChaseTime=38f;
					controllYmove.moveTime=0;	
					controllYmove.targetObj=camTarget;
					controllYmove.damageTime=0;
					controllYmove.eatTime=0;
					if(controllYmove.flyTime>0){
						controllYmove.runTime=0;
					}
					controllYmove.flyTime=-3;
				
				}
			}else if(moveOkTime>0.15f){
				camTarget.transform.localPosition = localCamPos;
				
								
				moveOkTime=0.01f;
				controllYmove.sleepTime=0;
				controllYmove.songTime=0;
				controllYmove.targetChaseTime=38f;
				controllYmove.moveTime=0;	
				controllYmove.targetObj=camTarget;
				controllYmove.damageTime=0;
				controllYmove.eatTime=0;
				if(controllYmove.flyTime>0){
					controllYmove.runTime=0;
				}
				controllYmove.flyTime=-3;
			}
		}else{
		
			// The collider becomes solid again only while alive, because the death sequence turns
			// it into a trigger.
			if(deadCount == 0){
				myColl.isTrigger=false;
			}

			orbitme.originalDistance=0;
			camTarget.transform.localPosition = localCamPos;
			if(Application.loadedLevel>=2){
				// Scene index 2 and later only, because the toy objects are found in Start only
				// there.
				if(toyGunTime>0){
					
					if(gunNumber==2){
						toyGun.active = true;
						handPower.active = false;
						Binta.active = false;
					}else if(gunNumber==1){
						
						handPower.active = true;
						toyGun.active = false;
						Binta.active = false;
						
					}else{
				
						handPower.active = false;
						toyGun.active = false;
						Binta.active = true;
					}
					
					toyGunTime-=Time.deltaTime;
					if(toyGunTime<=0){
						toyGun.active = false;
						handPower.active = false;
						Binta.active = false;
						
					}
				}
			}
			if(deadCount<20f){
				// Controls run above y = -12, or below it while in water. Falling below -12 out of
				// water starts the death branch.
				if(transform.position.y>=-12f || waterTime > 0){
					float h = Input.GetAxis ("Horizontal") + CrossPlatformInputManager.GetAxis("Horizontal");
					float v = Input.GetAxis ("Vertical") + CrossPlatformInputManager.GetAxis("Vertical");	
					if(controllType==1){
						v*=1.5f;
					}
					RaycastHit hit;
			
					// A left click casts a 30-unit ray on touchLayer. Objects with any of the
					// listed tags get OnMouseDown2, and Yukkuri hits also pick a voice.
					if(clicked <= 0){
						if(Input.GetMouseButtonDown(0)){
							Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
							
							if(Physics.Raycast(ray,out hit,30f,touchLayer)){
								if(
									hit.collider.gameObject.tag =="Yukkuri" ||
									hit.collider.gameObject.tag =="Unko" ||
									hit.collider.gameObject.tag =="Food" ||
									hit.collider.gameObject.tag =="Enemy" ||
									hit.collider.gameObject.tag =="Hat" ||
									hit.collider.gameObject.tag =="Ball" ||
									hit.collider.gameObject.tag =="BallVip" ||
									hit.collider.gameObject.tag =="YukkuriBaby" ||
									hit.collider.gameObject.tag =="Mezamashi" ||
									(hit.collider.gameObject.tag =="Rope"&&hit.collider.gameObject.name=="BalloonParent(Clone)") ||
									hit.collider.gameObject.tag =="Candle" ||
									(hit.collider.gameObject.tag =="Rope"&&hit.collider.gameObject.name=="BalloonParent") ||
									hit.collider.gameObject.tag =="Rocket" ||
									hit.collider.gameObject.tag =="Suii" ||
									hit.collider.gameObject.tag =="Tank" ||
									hit.collider.gameObject.tag =="Switch"
									){
	
									hit.collider.gameObject.SendMessage("OnMouseDown2");

									if(hit.collider.gameObject.tag=="Yukkuri"){
										// Clicking the object already carried plays takai in
										// pickMode. Otherwise touchMode 0 plays touch, or shinpai
										// when the Yukkuri is upset and the hand is idle, and
										// touchMode 2 plays okoru.
										if(carryObj==hit.collider.gameObject){
											if(Camera.main.GetComponent<YukkuriSpawn>().pickMode==true){
												PlayVoice ("takai");
											}else{
												if(touchMode==0){
													// The Yukkuri counts as upset when kanjouTime is
													// negative, ikariTime is positive, ikareFlag is set,
													// healthTime is below 40, or it wears a hat.
													if(hit.collider.gameObject.GetComponent<YukkuriMove2>().kanjouTime<0f || 
														hit.collider.gameObject.GetComponent<YukkuriMove2>().ikariTime>0 ||
														hit.collider.gameObject.GetComponent<YukkuriMove2>().ikareFlag ||
														hit.collider.gameObject.GetComponent<YukkuriMove2>().healthTime<40f || 
														hit.collider.gameObject.GetComponent<YukkuriMove2>().myHat!=null){
														if(handRTime<=0){
															PlayVoice ("shinpai");
															
														}
													}else{
														PlayVoice ("touch");
													}
												}else if(touchMode==2){
													// Example: 9.5 plus 2 is 11.5, which jumps to 20,
													// while 8 plus 2 stays 10. From 0, the sixth okoru
													// therefore reaches 20.
													ikariTime+=2;
													if(ikariTime>10f){
														ikariTime=20f;
													}
													PlayVoice ("okoru");
												}
											}
										}else{
									
											// For a Yukkuri not being carried, pickMode plays
											// shinpai or pick.
											if(Camera.main.GetComponent<YukkuriSpawn>().pickMode==true){
												if(hit.collider.gameObject.GetComponent<YukkuriMove2>().kanjouTime<0f || 
													hit.collider.gameObject.GetComponent<YukkuriMove2>().ikariTime>0 ||
													hit.collider.gameObject.GetComponent<YukkuriMove2>().ikareFlag ||
													hit.collider.gameObject.GetComponent<YukkuriMove2>().healthTime<40f || 
													hit.collider.gameObject.GetComponent<YukkuriMove2>().myHat!=null){
													PlayVoice("shinpai");
												}else{
													PlayVoice ("pick");
												}

											}else{
												// Outside pickMode, an upset Yukkuri gets okoru in
												// touchMode 2 and otherwise shinpai while the hand
												// is idle.
												if(hit.collider.gameObject.GetComponent<YukkuriMove2>().kanjouTime<0f || 
												   hit.collider.gameObject.GetComponent<YukkuriMove2>().ikariTime>0 ||
												   hit.collider.gameObject.GetComponent<YukkuriMove2>().ikareFlag ||
												   hit.collider.gameObject.GetComponent<YukkuriMove2>().healthTime<40f || 
												   hit.collider.gameObject.GetComponent<YukkuriMove2>().myHat!=null){
													if(touchMode==2){
														ikariTime+=2;
														if(ikariTime>10f){
															ikariTime=20f;
														}
														PlayVoice ("okoru");
													}else{
														if(handRTime<=0){
															PlayVoice ("shinpai");
														}
													}
												}else{
													// This path is reached only when the upset test
													// above failed, so touchMode 0 plays touch here.
													if(touchMode==0){
														if(hit.collider.gameObject.GetComponent<YukkuriMove2>().kanjouTime<0f || 
														   hit.collider.gameObject.GetComponent<YukkuriMove2>().ikariTime>0 ||
														   hit.collider.gameObject.GetComponent<YukkuriMove2>().ikareFlag ||
														   hit.collider.gameObject.GetComponent<YukkuriMove2>().healthTime<40f || 
														   hit.collider.gameObject.GetComponent<YukkuriMove2>().myHat!=null){
															if(handRTime<=0){
																PlayVoice ("shinpai");

															}
														}else{
															PlayVoice ("touch");
															
														}
													}else if(touchMode==2){
														ikariTime+=2;
														if(ikariTime>10f){
															ikariTime=20f;
														}
														PlayVoice ("okoru");
													}
											
												}
											}

											
											
										}
									}
								}
							}
						}
					}else{
						// clicked counts down only on frames where the left button is not held, so
						// holding the button keeps clicks suppressed.
						if(Input.GetMouseButton(0)){
							if(Input.GetMouseButtonUp(0)){
								clicked = 0;
							}
						}else{
							clicked-=Time.deltaTime;
						}
					}
					if(handRTime>0){
						if(handRTime ==3f){
							PlayVoice("sekkyou");
						}
						handRTime-=Time.deltaTime;
						handR.SetActive(true);
					}else if(handR!=null){
						handR.SetActive(false);
					}	
					
					// OnTriggerStay keeps refreshing this while in water, so it lapses 0.2 s after
					// leaving.
					if(waterTime>0){
						waterTime-=Time.deltaTime;
					}
				
					// Without player movement, the body moves 1% of the remaining distance each
					// frame toward the room point. Example: 10 units away it moves 0.1, and about
					// 3.7 units remain after 100 frames. pos keeps its last value for
					// subRoomNumber outside 0 to 4.
					if(playerMove==false){	
						if(started){
							if(roomNumber==0){
								if(subRoomNumber==0){
									pos = room0sub0;
								}else if(subRoomNumber==1){
									pos = room0sub1;
								}else if(subRoomNumber==2){
									pos = room0sub2;
								}else if(subRoomNumber==3){
									pos = room0sub3;
								}else if(subRoomNumber==4){
									pos = room0sub4;
								}
								transform.position = transform.position + (pos-transform.position)*0.01f;
							}
						}else{
							if(Input.GetMouseButtonDown(0)){
								started = true;
							}
						}
					}else{
						if(Application.loadedLevel>=2){
							// Vehicle steering comes from the player's local yaw while parented
							// inside the car.
							if(myCarControl!=null){
								if(transform.parent == null){
									myCarControl = null;
								}else if(controllType==0 || controllType==2 && h==0 && v==0){
									if(transform.localRotation.eulerAngles.y <= 180f){
										if(transform.localRotation.eulerAngles.y >=1f){
											if(transform.localRotation.eulerAngles.y <=90f){
												myCarControl.handle = transform.localRotation.eulerAngles.y*0.004f;
											}else{
												myCarControl.handle = (180 - transform.localRotation.eulerAngles.y)*0.004f;
											}
										}else{
											myCarControl.handle = 0;
										}
									}else if(transform.localRotation.eulerAngles.y > 180f){
										if(transform.localRotation.eulerAngles.y <=359f){
											if(transform.localRotation.eulerAngles.y >=270f){
												myCarControl.handle = (360 - transform.localRotation.eulerAngles.y)*-0.004f;
											}else{
												myCarControl.handle = (transform.localRotation.eulerAngles.y -180)*-0.004f;
											}
										}else{
											myCarControl.handle = 0;
										}
									}else{
										myCarControl.handle = 0;
									}
								}else if(myCarControl.handle<1f && myCarControl.handle >-1f){								
									myCarControl.handle += h *Time.deltaTime*6;
								}
							}
							// ToyGunDontMove freezes all movement here until its timer runs out.
							if(toyGunDontMoveTime<=0){


								// For controllType 1, mouse stillness is never measured, so only
								// axis input moves the player.
								if(controllType!=1){
									MoveOkCheck();
								}

								moveDirection = Vector3.zero;			
								moveTime += Time.deltaTime;
								// Movement happens for a mouse held still over 0.2 s, the right
								// button, or any axis input; the controllType test applies to the
								// two mouse cases only. Forward walking comes from the left button
								// alone or from axes, and backward walking from the right button.
								if(moveOkTime>0.2f && controllType!=1 || 
									Input.GetMouseButton(1) && controllType!=1 || 
									h!=0 || v!=0){
									if(controllType!=1 &&Input.GetMouseButton(0) && !Input.GetMouseButton(1) || h!=0 || v!=0){
					
										//Turn of the direction of movement
										transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(camTarget.transform.position - transform.position),999f);	
										if(moveTime > 0.1f){
											moveTime = 0f;
										
											if(h!=0 || v!=0){
												// In a vehicle the body is kinematic. The first
												// frame only fetches CarUserControl from the
												// grandparent, and later frames pass v on as
												// acceleration.
												if(transform.parent != null){
													rigidbodyP.isKinematic=true;
													if(myCarControl == null){
														myCarControl = transform.parent.parent.GetComponent<CarUserControl>();											
													}else{
														myCarControl.acccel = v;
														myCarControl.handbrake = 0;
													}
												}else if(Physics.Raycast(transform.position, Vector3.down, out hit, 3f, whatIsGround)){
													float footScale = transform.position.y - hit.point.y+0.2f;
												
													FootSoundPlay();
													footTimeScale = footScale;
													if(waterTime <= 0){
														if(footScale > 1.1f  && transform.eulerAngles.x<80 || footScale > 1.1f &&  transform.eulerAngles.x <= 340 && transform. eulerAngles.x >= 270f){ 
															moveDirection = transform.forward*(moveSpeed*footScale) * v;
															moveDirection += transform.right*(moveSpeed*footScale) * h ;
															moveDirection +=Vector3.up*2f;
															moveDirection += Vector3.up*0.2f;
														}else{
															moveDirection = transform.forward*(moveSpeed*footScale) * v;
															moveDirection += transform.right*(moveSpeed*footScale) * h ;
															moveDirection += Vector3.up*0.1f;
														}
													}else{
														if(footScale > 1.1f  && transform.eulerAngles.x<80 || footScale > 1.1f &&  transform.eulerAngles.x <= 340 && transform. eulerAngles.x >= 270f){ 
															moveDirection = transform.forward*(moveSpeed*1) * v;
															moveDirection += transform.right*(moveSpeed*1) * h ;
															moveDirection +=Vector3.up*2f;
															moveDirection += Vector3.up*0.2f;
														}else{
															moveDirection = transform.forward*(moveSpeed*1) * v;
															moveDirection += transform.right*(moveSpeed*1) * h ;
															moveDirection += Vector3.up*0.1f;
														}
													}
												}else{
													// In the air and out of water, horizontal speed
													// rises to 1.5 times and a downward pull of 2 times
													// moveSpeed is added, which is 10 units/s at the
													// default of 5.
													if(waterTime<=0){
														moveDirection = transform.forward*(moveSpeed*1.5f) * v;
														moveDirection += transform.right*(moveSpeed*1.5f) * h ;
														moveDirection += Vector3.down*(moveSpeed*2f);
													}else{
														float footScale = transform.position.y - hit.point.y;
													
														FootSoundPlay();
														footTimeScale = footScale;
														if(footScale>1.1f  && transform.eulerAngles.x<80 || footScale>1.1f &&  transform.eulerAngles.x <= 340 && transform. eulerAngles.x >= 270f){ 
															moveDirection = transform.forward*(moveSpeed*1) * v;
															moveDirection += transform.right*(moveSpeed*1) * h ;
															moveDirection +=Vector3.up*2f;
															moveDirection += Vector3.up*0.2f;
														}else{

															moveDirection = transform.forward * (moveSpeed * 1) * v;
															moveDirection += transform.right*(moveSpeed*1) * h ;
															moveDirection += Vector3.up*0.1f;
														}
													}
												}
											}else{
												// Left button alone, no axes: the body walks
												// straight forward. In a car, acceleration is +1
												// when the local yaw faces forward, meaning 90 or
												// less or 270 or more, and -1 otherwise.
												if(transform.parent != null){
													rigidbodyP.isKinematic=true;
													if(myCarControl == null){
														myCarControl = transform.parent.parent.GetComponent<CarUserControl>();											
													}else if(transform.localRotation.eulerAngles.y<=90 || transform.localRotation.eulerAngles.y>=270){
														myCarControl.acccel = 1;	
														myCarControl.handbrake = 0;
													}else{
														myCarControl.acccel = -1;	
														myCarControl.handbrake = 0;
													}
										
												}else if(Physics.Raycast(transform.position, Vector3.down, out hit, 3f, whatIsGround)){
													float footScale = transform.position.y - hit.point.y+0.2f;
													FootSoundPlay();
													footTimeScale = footScale;
													if(waterTime <= 0){
														if(footScale > 1.1f  && transform.eulerAngles.x<80 || footScale > 1.1f &&  transform.eulerAngles.x <= 340 && transform. eulerAngles.x >= 270f){ 
															moveDirection = transform.forward*(moveSpeed*footScale);		
															moveDirection +=Vector3.up*2f;
															moveDirection += Vector3.up*0.2f;
														}else{
															moveDirection = transform.forward*(moveSpeed*footScale);										
															moveDirection += Vector3.up*0.1f;
														}
													}else{
														if(footScale > 1.1f  && transform.eulerAngles.x<80 || footScale > 1.1f &&  transform.eulerAngles.x <= 340 && transform. eulerAngles.x >= 270f){ 
															moveDirection = transform.forward*(moveSpeed*1);
															moveDirection +=Vector3.up*2f;
															moveDirection += Vector3.up*0.2f;
														}else{
															moveDirection = transform.forward*(moveSpeed*1);
															moveDirection += Vector3.up*0.1f;
														}
													}
												}else{
													if(waterTime<=0){
														moveDirection = transform.forward*(moveSpeed*1.5f);
														moveDirection += Vector3.down*(moveSpeed*2f);
													}else{
														float footScale = transform.position.y - hit.point.y;
														FootSoundPlay();
														footTimeScale = footScale;
														if(footScale>1.1f  && transform.eulerAngles.x<80 || footScale>1.1f &&  transform.eulerAngles.x <= 340 && transform. eulerAngles.x >= 270f){ 
															moveDirection = transform.forward*(moveSpeed*1);
															moveDirection +=Vector3.up*2f;
															moveDirection += Vector3.up*0.2f;
														}else{
														
															moveDirection = transform.forward*(moveSpeed*1);
															moveDirection += Vector3.up*0.1f;
														}
													}
												}
											}
										
											// Velocity is written only when the body is not
											// parented, because in a vehicle it stays kinematic.
											if(transform.parent == null){
												rigidbodyP.isKinematic=false;
												rigidbodyP.velocity = moveDirection;
											}
										
										}else{
											// Between 0.1 s ticks, holding the left button in a
											// car keeps applying acceleration, taken from yaw when
											// v is 0 and from v otherwise.
											if(transform.parent != null && Input.GetMouseButton(0)){
												if(myCarControl == null){
													myCarControl = transform.parent.parent.GetComponent<CarUserControl>();											
												}else{
													if(v==0){
														if(transform.localRotation.eulerAngles.y<=90 || transform.localRotation.eulerAngles.y>=270){
															myCarControl.acccel = 1;	
															myCarControl.handbrake = 0;
														}else{
															myCarControl.acccel = -1;	
															myCarControl.handbrake = 0;
														}
													}else{
														myCarControl.acccel = v;	
														myCarControl.handbrake = 0;
													}
												
												}
											}
										}
									}else if(controllType!=1 &&Input.GetMouseButton(1)){
										// The right button walks backward along -forward. In a car
										// it reverses the acceleration signs used for the left
										// button.
										transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(camTarget.transform.position - transform.position),999f);
	
										if(transform.parent != null){
											rigidbodyP.isKinematic=true;
											if(myCarControl == null){
												myCarControl = transform.parent.parent.GetComponent<CarUserControl>();											
											}else if(transform.localRotation.eulerAngles.y<=90 || transform.localRotation.eulerAngles.y>=270){
												myCarControl.acccel = -1;
												myCarControl.handbrake = 0;
											}else{
												myCarControl.acccel = 1;
												myCarControl.handbrake = 0;
											}
										
										}else if(moveTime > 0.1f){
											moveTime = 0f;
											if(Physics.Raycast(transform.position, Vector3.down, out hit, 3f, whatIsGround)){
												float footScale = transform.position.y - hit.point.y+0.2f;
											
												footTimeScale = footScale;
												FootSoundPlay();
												if(waterTime <= 0){
													if(footScale > 1.1f  && transform.eulerAngles.x<80 || footScale > 1.1f &&  transform.eulerAngles.x <= 340 && transform. eulerAngles.x >= 270f){ 
														moveDirection = -transform.forward*(moveSpeed*footScale);
														moveDirection +=Vector3.up*2f;
														moveDirection += Vector3.up*0.2f;
													}else{
														moveDirection = -transform.forward*(moveSpeed*footScale);
														moveDirection += Vector3.up*0.1f;
													}
												}else{
													if(footScale > 1.1f  && transform.eulerAngles.x<80 || footScale > 1.1f &&  transform.eulerAngles.x <= 340 && transform. eulerAngles.x >= 270f){ 
														moveDirection = -transform.forward*(moveSpeed*1);
														moveDirection +=Vector3.up*2f;
														moveDirection += Vector3.up*0.2f;
													}else{
														moveDirection = -transform.forward*(moveSpeed*1);
														moveDirection += Vector3.up*0.1f;
													}
												}
											
											}else{
												if(waterTime<=0){
													moveDirection = -transform.forward*(moveSpeed*1.5f);
													moveDirection += Vector3.down*(moveSpeed*2f);
												}else{
													float footScale = transform.position.y - hit.point.y;
													FootSoundPlay();
													footTimeScale = footScale;
													if(footScale > 1.1f  && transform.eulerAngles.x<80 || footScale > 1.1f &&  transform.eulerAngles.x <= 340 && transform. eulerAngles.x >= 270f){ 
														moveDirection = -transform.forward*(moveSpeed*1);
														// The backward in-water lift here is 1.2 instead of
														// 2.2.
														moveDirection += Vector3.up*1f;
														moveDirection += Vector3.up*0.2f;
													}else{
														moveDirection = -transform.forward*(moveSpeed*1);
													
														moveDirection += Vector3.up*0.1f;
													}
												
												}
											}
										
											if(transform.parent == null){
												rigidbodyP.isKinematic=false;
												rigidbodyP.velocity = moveDirection;
											}
										}
									}
							
									// Outside a bound, velocity is replaced by a 1 unit/s push
									// back inward. The z checks run after the x checks, so at a
									// corner only the z push survives. Example: x = 935 in scene 2
									// gives (-1,0,0).
									if(transform.position.x >= limitMaxX){
										rigidbodyP.velocity = Vector3.left;
									}
									if(transform.position.x <= limitMinX){
										rigidbodyP.velocity = Vector3.right;
									}
									if(transform.position.z >= limitMaxZ){
										rigidbodyP.velocity = Vector3.back;
									}	
									if(transform.position.z <= limitMinZ){
										rigidbodyP.velocity = Vector3.forward;
									}	

							
								}else if(controllType!=1 && !Input.GetMouseButton(0) && !Input.GetMouseButton(1) && h==0 && v==0 ||
								    controllType==1 && h==0 && v==0){
						
									// When idle and not parented, the body stops if ground is
									// within 3 units. Otherwise it falls at 8 units/s out of
									// water, or hovers in water. Idle in a car pulls the
									// handbrake.
									if(transform.parent == null){
										footTime=0;
										if(Physics.Raycast(transform.position,Vector3.down, 3f, whatIsGround)){
											rigidbodyP.velocity = new Vector3(0,0,0);
										}else{
											if(waterTime<=0){
												rigidbodyP.velocity = new Vector3( 0,-8,0);
											}else{
												rigidbodyP.velocity = new Vector3( 0,0,0);
											}
										}
									}else if(myCarControl != null){
										myCarControl.handbrake = 1;
									}
								}
							}else{
								toyGunDontMoveTime-=Time.deltaTime;
							}
						}
					}
				}else{
					// On the first death frame the body drops its constraints, gains gravity,
					// loses drag, is thrown down at 10 units/s, and the TV screen filter is turned
					// on.
					if(deadCount==0){
						audioS.clip = deadVoice[Random.Range(0,deadVoice.Length)];
						audioS.Play();
						rigidbodyP.constraints=RigidbodyConstraints.None;
						rigidbodyP.useGravity=true;
						rigidbodyP.drag=0f;
						rigidbodyP.velocity = Vector3.down*10f;
						Camera.main.GetComponent<OLDTVScreen>().enabled = true;
					}
					if(deadCount<13){
						deadCount+=Time.deltaTime;
						// The game-over object spawns once the body slows to 1 unit/s or less, or
						// when 10 to 13 s have passed. The jump to 15 stops this block from
						// running again.
						if(rigidbodyP.velocity.magnitude<=1f || deadCount>10 && deadCount <13){
							deadCount = 15;

							gameOver = (GameObject)Instantiate(gameOverObj);
						}
					}
					// After something else destroys the game-over object, death music plays and
					// both colliders become triggers. deadCount 20 then sends later frames to the
					// ascent branch.
					if(deadCount==15 && gameOver==null){
						Camera.main.GetComponent<AudioSource>().clip = yspawn.deadMusic;
						Camera.main.GetComponent<AudioSource>().Play();
						deadCount = 20;
						rigidbodyP.useGravity=false;
						GetComponent<Collider>().isTrigger=true;
						Camera.main.GetComponent<Collider>().isTrigger=true;
					}
				}
			}else{
				// The ascent rises at 20 units/s and loads YukkuriHeaven once y reaches 100, which
				// takes about 5 s from y = 0.
				rigidbodyP.velocity = Vector3.up*20f;
				if(transform.position.y>=100f){
					Application.LoadLevel ("YukkuriHeaven");
				}
			}
		}
		
	}

	/// <summary>
	/// Suppresses click raycasts for 0.5 s of frames where the left button is not held.
	/// </summary>
	public void Clicked(){
		clicked=0.5f;
	}

	/// <summary>
	/// Shows the chosen item for 0.4 s and does not block movement.
	/// </summary>
	public void ToyGun(int gunNum){
		gunNumber=gunNum;
		toyGunTime=0.4f;
	}
	/// <summary>
	/// Blocks movement for 0.2 s. It does not show an item because toyGunTime is left unchanged.
	/// </summary>
	public void ToyGunDontMove(int gunNum){
		gunNumber=gunNum;
		toyGunDontMoveTime=0.2f;
	}

	/// <summary>
	/// Callers usually assign the new clearance to footTimeScale only after this call, so a step
	/// normally uses the previous tick's clearance. The backward ground branch assigns it first.
	/// </summary>
	void FootSoundPlay(){
		if(footTimeScale<0){
			footTimeScale*=-1;
		}
		// The squared absolute clearance, floored at 0.2, sets both pitch and step rate. Example:
		// 1.2 becomes 1.44, and the pitch is then capped at maxPitch.
		footTimeScale*=footTimeScale;
		if(footTimeScale < 0.2f){
			footTimeScale = 0.2f;
		}

		if(footTime <= 0){
			footTime = 1.6f;
			RaycastHit hit;
			Physics.Raycast(transform.position, Vector3.down, out hit, 10f, whatIsGround02);
			// When waterTime is positive the check stops there. Otherwise a collider must be
			// within 10 units on whatIsGround02 for its tag to be read.
			if(waterTime>0 || hit.collider.gameObject.tag == "Water"){
				audioS.clip = water[Random.Range(0,water.Length)];
			}else{
				if(footSoundNumber==0){
					audioS.clip = forest[Random.Range(0,forest.Length)];
				}else if(footSoundNumber==1){
					audioS.clip = house[Random.Range(0,house.Length)];
				}else if(footSoundNumber==2){
					audioS.clip = metal[Random.Range(0,metal.Length)];
				}else if(footSoundNumber==3){
					audioS.clip = tatami[Random.Range(0,tatami.Length)];
				}else if(footSoundNumber==4){
					audioS.clip = water[Random.Range(0,water.Length)];
				}else if(footSoundNumber==5){
					audioS.clip = picha[Random.Range(0,picha.Length)];
				}
			}
			if(footTimeScale>maxPitch){
				footTimeScale=maxPitch;
			}
			// In water the pitch is held to at most 0.3, plus or minus the random 0.2 spread.
			if(waterTime > 0 && footTimeScale>0.3f){
				footTimeScale=0.3f;
			}
			audioS.pitch = footTimeScale+Random.Range(-0.2f,0.2f);
			audioS.Play();
		}else{
		// Each call subtracts one frame's deltaTime times 5 + 5×scale. Example: scale 1 removes
		// 10×deltaTime per call toward the 1.6 budget. Calls happen only on movement ticks, so
		// steps come slower than this rate alone suggests.
		footTime-=Time.deltaTime*(5+1*(footTimeScale*5));
		}
	}

	/// <summary>
	/// Measures how long a mouse button is held with the cursor still. Right-stick input or osora
	/// mode resets tracking so that camera dragging never starts a walk. Example: hold left still
	/// for 0.25 s and walking starts; moving after that keeps it, and releasing resets to 0.
	/// </summary>
	void MoveOkCheck(){
		if(osoraFlag==false && CrossPlatformInputManager.GetAxis("Horizontal2")==0f &&
			CrossPlatformInputManager.GetAxis("Vertical2")==0f){
			if(checkStart){

				// Recording the cursor on the press frame lets that frame count as still.
				if(Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1)){
					oldMousePos=Input.mousePosition;
				}
		
				if((Input.GetMouseButton(0) && oldMousePos==Input.mousePosition)
					|| (Input.GetMouseButton(1) && oldMousePos==Input.mousePosition)
					){
					
					moveOkTime+=Time.deltaTime;
				}else if(moveOkTime<0.2f){
					moveOkTime=0f;
				}else if(!Input.GetMouseButton(0) && !Input.GetMouseButton(1)){
					moveOkTime-=Time.deltaTime;
				}
				oldMousePos=Input.mousePosition;
				if(moveOkTime>0.35f){
					moveOkTime=0.35f;
				}
				if(moveOkTime<0){
					moveOkTime=0;
				}
			}else if(Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1)){
				checkStart=true;
			}
			// Releasing either button always ends the walk by zeroing the count.
			if(Input.GetMouseButtonUp(0) || Input.GetMouseButtonUp(1)){
				moveOkTime=0;
			}
		}else{
			checkStart = false;
			moveOk = false;
		}
	}
	/// <summary>
	/// Each Water contact refreshes waterTime. Child 0 of the water object marks the surface, and
	/// the underwater overlay exists only while the camera is below it.
	/// </summary>
	void OnTriggerStay(Collider col){
		if(col.gameObject.tag == "Water"){
			waterTime = 0.2f;

			if(Camera.main.transform.position.y <col.gameObject.transform.GetChild(0).transform.position.y){
				if(waterEffect == null){
					waterEffect = (GameObject)Instantiate(waterEffectObj);
                    waterEffect.transform.parent = Camera.main.transform;
					waterEffect.transform.localPosition = Vector3.zero;
					waterEffect.transform.localRotation = Quaternion.Euler(0,0,0);
				}
				
			}else if(waterEffect!=null){
				Destroy(waterEffect);
			}
		}
	}
	/// <summary>
	/// Leaving the water removes the overlay at once, even though waterTime stays positive for
	/// another 0.2 s.
	/// </summary>
	void OnTriggerExit(Collider col){
		if(col.gameObject.tag == "Water" && waterEffect!=null){
			Destroy(waterEffect);
		}
	}
}
