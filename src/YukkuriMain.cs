/*
 * Drives one creature in a Unity scene. Start randomizes its mood, size, hair, momi and hat, and
 * each Update runs the fall, weather, wetness, appearance and size checks, then Search, Move and
 * Voice. Most behavior flows through shared fields: happy and ikari set mood, bodyDamage and
 * damageTime track harm, wetTime, sandTime and yogore track water, sand and dirt, and wadai holds
 * the current talk or action topic. Two bodies pair when one's search sphere touches the other in
 * OnTriggerEnter, which points their darekaYmain fields at each other. One then proposes a topic
 * with Request, and after a delay the other agrees in Move and makes the proposer the leader
 * through Anser. Awake must run before Start, since Start uses ySub and the cached transforms.
 */
using UnityEngine;

public class YukkuriMain : MonoBehaviour
{
	/// <summary>
	/// Limits the raycast in Search, so only colliders on these layers can count as seeing
	/// callingYukkuri.
	/// </summary>
	[SerializeField]
	private LayerMask				searchYukkuri;
	/// <summary>
	/// While this is non-null, FallCheck builds up no fallTime, Move does not turn the body toward
	/// targetPos, and a missing floor ahead causes no ledge reaction. It is not assigned in this
	/// class.
	/// </summary>
	public SpringJoint				myJonit;
	/// <summary>
	/// Taken from the main camera in Awake, so the main camera must carry a YukkuriSub. Every
	/// prefab, material, voice pack, weather value and storm force used here comes from it.
	/// </summary>
	public YukkuriSub				ySub;
	/// <summary>
	/// The partner's script, set in OnTriggerEnter when a search sphere meets this body; both sides
	/// end up pointing at each other. Search, VoiceNamae and Move dereference it without a null
	/// check.
	/// </summary>
	private YukkuriMain				darekaYmain;
	private Animator				myAnimator;
	private Animator				momiLanimator;
	private Animator				momiRanimator;
	private AudioSource				myAudio;
	private VoicePack				myVoicePack;
	public Material					myHairMat;
	public Material					mySkinMat;
	private Rigidbody				myRigid;
	private Rigidbody				hipRigid;
	/// <summary>
	/// Chosen as 0 or 1 in Start. It picks the momi index ranges, the hat prefab, the voice pack
	/// and the default hair material, and partners read it in VoiceNamae and VoiceYourType.
	/// </summary>
	public int						mytype;
	private Collider				collHoppeL;
	private Collider				collHoppeR;
	private Collider				collHatPos;
	private Collider				collMomiL;
	private Collider				collMomiR;
	private Collider				collAkuseL;
	private Collider				collAkuseR;
	private Collider				collGachaFuta;
	private Transform				hara;
	private Transform				hairPos;
	private Transform				backHairPos;
	private Transform				hatPos;
	private Transform				momiPosL;
	private Transform				momiPosR;
	private Transform				hoppeR;
	private Transform				hoppeL;
	private Transform				eyeRight;
	private Transform				eyeLeft;
	private Transform				mabutaUpR;
	private Transform				mabutaUpL;
	private Transform				mabutaDownR;
	private Transform				mabutaDownL;
	private Transform				namidaL;
	private Transform				namidaR;
	private Transform				akuseL;
	private Transform				akuseR;
	private Transform				floorCheck;
	public Transform				gacha;
	public GameObject[]				frontHairs;
	public GameObject[]				backHairs;
	public GameObject[]				outfits;
	public GameObject				myMomiR;
	public GameObject				myMomiL;
	public GameObject				myHat;
	public GameObject				myAkuseL;
	public GameObject				myAkuseR;
	private GameObject				targetObj;
	private GameObject				ase;
	private GameObject				sandSphere;
	private GameObject				searchSphere;
	private GameObject				thisYukkuri;
	/// <summary>
	/// Cleared by any collision and by BodyCheck. While it is true, FaceAnim holds happy at 60 with
	/// the eyelids shut, and the momi animators run at 6x.
	/// </summary>
	public  bool					osoraFlag;
	private bool					grounded;
	private bool					storm;
	/// <summary>
	/// True after a Search check in which callingYukkuri was not seen; it stops a non-leader from
	/// chasing and from proposing a topic.
	/// </summary>
	private bool					miushinatta;
	public	bool					iAmLeader;
	public Vector3					targetPos;
	private Vector3					oldPosition;
	/// <summary>
	/// Starts at 0.5, so the first weather read happens half a second after spawning; after that
	/// WeatherCheck polls every 4 seconds.
	/// </summary>
	private float					weatherCheckTime = 0.5f;
	public float					health;
	public float					bodyDamage;
	public float					bodySize;
	public float					yogore;
	public float    				damageTime;
	private float					searchTime;
	private float					movedDistance;
	private float					fallTime;
	private float					hoppeTime;
	private float					hatRemoveTime;
	private float					sandTime;
	private float					positionCheckTime;
	private float					callYukkuriDist;
	private float					wadaiActionTime;
	public  float					bodyTemp;
	public float					happy;
	public float					ikari;
	/// <summary>
	/// moveTiming counts toward maxMoveTiming, and one hop is tried each time it passes.
	/// moveTiming00 counts toward maxMoveTiming00, and hops happen only while it is below that
	/// value.
	/// </summary>
	private float				    maxMoveTiming = 0.4f;
	private float					moveTiming;
	private float					maxMoveTiming00 = 4.0f;
	private float					moveTiming00;
	private float					randomTargetTime;
	private float					eyeTime;
	private float					fallVelocity;
	public float					speakTime;
	private float					waterTime;
	private float					floatTime;
	/// <summary>
	/// Countdown for a lost partner. Search sets it to 10 on the first miss and lowers it on later
	/// misses; 0 means the partner was last seen, which lets FaceAnim center the eyes.
	/// </summary>
	private float					darekaYonderu;
	/// <summary>
	/// 0 means no pending request. Request sets it to 0.1 and Move keeps adding time; once it
	/// passes 5 the request is answered, so a request waits about 4.9 seconds.
	/// </summary>
	private float					requestTime;
	public	float					wetTime;
	public	float					mabutaTime;
	/// <summary>
	/// Topic codes stored in wadai. A topic being carried out is stored as code + 100, so wadai
	/// &gt;= 100 means an action topic and lower values mean talk only.
	/// </summary>
	private int						hello   = 1;
	private int						iikimi  = 2;
	private int						whatup  = 3;
	private int						dontTalk= 4;
	private int						shinpai = 5;
	private int						maigoLV1= 6;
	private int						maigoLV2= 7;
	private int						maigoLV3= 8;
	private int						kari    = 9;
	private int						song    = 10;
	private int						kuufuku = 11;
	private int						peropero= 12;
	private int						surisuri= 13;
	private int						yokose  = 14;
	/// <summary>
	/// Each req/now pair holds a wanted and an applied appearance index. MatSelect, HairSelect and
	/// OutFitSelect act only when the two differ, then copy req into now. For front hair, back hair
	/// and outfit, 0 means none and n selects array element n - 1. A material index of 50 or more
	/// names the wet variant at index - 50.
	/// </summary>
	public int						reqHairMat;
	public int						nowHairMat;
	public int						reqFrontHair;
	public int						nowFrontHair;
	public int						reqBackHair;
	public int						nowBackHair;
	public int						reqSkinMat;
	public int						nowSkinMat;
	public int						reqOutFit;
	public int						nowOutFit;
	public int						reqMomiL;
	public int						nowMomiL;
	public int						reqMomiR;
	public int						nowMomiR;
	/// <summary>
	/// Ranges 0 to 15. FaceAnim gives a straight gaze for 0 through 8, so nine of the sixteen
	/// values look forward.
	/// </summary>
	private int						eyeAngle;
	/// <summary>
	/// 1 is normal; BodySize scales the eye parents to 0.9 for 0 and to 1.1 for 2.
	/// </summary>
	private int						eyeSize;
	/// <summary>
	/// The topic code received through Request, passed on to the partner's Anser when Move answers.
	/// </summary>
	private int						request;
	private int						wadai;
	/// <summary>
	/// The other body this one chases in Update and faces in Move. OnTriggerEnter sets it on the
	/// owner of a search sphere, and Search can clear it.
	/// </summary>
	public	GameObject				callingYukkuri;
	/// <summary>
	/// Working reference for YunThree and YunThreeGo; after YunThree it refers to the same array
	/// object as taYun.
	/// </summary>
	private GameObject[]			yunThree = new GameObject[3];
	public GameObject[]				taYun = new GameObject[3];
	public float[]					taYunKoukando = new float[3];
	public GameObject[]				koYun = new GameObject[3];
	public float[]					koYunKoukando = new float[3];
	public GameObject[]				aneYun = new GameObject[3];
	public float[]					aneYunKoukando = new float[3];
	public GameObject[]				imoYun = new GameObject[3];
	public float[]					imoYunKoukando = new float[3];
	/// <summary>
	/// When 0, talk topics always use the generic clip; otherwise Voice uses VoiceNamae half of the
	/// time.
	/// </summary>
	public	int						kankei;
	private	float[]					yunThreeKoukando = new float[3];
	/// <summary>
	/// The value recorded for the newest contact in YunThreeGo. Search drops a lost partner only
	/// when this is 10 or less.
	/// </summary>
	public float					darekaKoukando;
	public	GameObject				kanojoYun;
	public	float					kanojoKoukando;
	public	GameObject				kareshiYun;
	public	float					kareshiKoukando;
	public	GameObject				mamaYun;
	public	float					mamaYunKoukando;
	public	GameObject				papaYun;
	public	float					papaYunKoukando;

	/// <summary>
	/// Caches components and named child transforms by path. transform.Find returns null when a
	/// path is absent, so the GetComponent calls after it throw if the prefab's hierarchy changes.
	/// It also gives this body a random animator controller from ySub.anims, which must not be
	/// empty.
	/// </summary>
	void Awake()
	{
		myAudio = GetComponent<AudioSource>();
		ySub = Camera.main.GetComponent<YukkuriSub>();
		myAnimator = GetComponent<Animator>();
		myAnimator.runtimeAnimatorController = ySub.anims[Random.Range(0, ySub.anims.Length)];
		sandSphere = transform.Find("Root/SandSphere").gameObject;
		ase		= transform.Find ("xxNure").gameObject;
		// The wet overlay stays hidden until MatSelect sees wetTime above 15.
		ase.SetActive(false);
		hoppeL		= transform.Find("Root/Face/HoppeLeft");
		hoppeR		= transform.Find("Root/Face/HoppeRight");
		collHoppeL	= hoppeL.GetComponent<Collider>();
		collHoppeR	= hoppeR.GetComponent<Collider>();
		hairPos		= transform.Find("Root/Face/HairHatRoot/HairFrontPos");
		backHairPos	= transform.Find("Root/Face/HairHatRoot/HairBackPos");
		hatPos		= transform.Find("Root/Face/HairHatRoot/HatPos");
		collHatPos	= hatPos.GetComponent<Collider> ();
		momiPosL	= transform.Find("Root/Face/HairHatRoot/MomiPosL");
		momiPosR	= transform.Find("Root/Face/HairHatRoot/MomiPosR");
		hara		= transform.Find("Root/Hara");
		akuseL		= transform.Find("Root/Face/HairHatRoot/AkuseL");
		akuseR		= transform.Find("Root/Face/HairHatRoot/AkuseR");
		collAkuseL	= akuseL.GetComponent<Collider> ();
		collAkuseR	= akuseR.GetComponent<Collider> ();
		floorCheck	= transform.Find("FloorCheck");
		gacha = transform.Find("Gacha");
		// The first child under gacha provides a collider that Update switches on and off together
		// with the other grab colliders.
		collGachaFuta = gacha.transform.GetChild(0).GetComponent<Collider>();
	}

	/// <summary>
	/// Randomizes mood, timings and looks, spawns the momi and hat prefabs, and resolves the
	/// remaining face transforms. The integer Random.Range excludes its upper bound, so
	/// Random.Range(0, 2) yields 0 or 1.
	/// </summary>
	void Start()
	{
		oldPosition = transform.position;
		health = 100.0f;
		happy = Random.Range(0.0f, 10.0f);
		ikari = Random.Range(-30.0f, 30.0f);
		maxMoveTiming00 = Random.Range(0.5f, 2.0f);
		maxMoveTiming= Random.Range(0.2f, 1.0f);
		speakTime = Random.Range(0.0f, 10.0f);
		// One chance in ten of a random eye size of 0, 1 or 2; otherwise the normal size 1.
		if (Random.Range(0,10)==0)
		{
			eyeSize = Random.Range(0, 3);
		}else{
			eyeSize = 1;
		}
		// A bodySize that is already nonzero is kept; only 0 gets a random size of 0.1 to 0.8.
		if(bodySize==0.0f)
			bodySize = Random.Range(0.1f, 0.8f);
		mytype = Random.Range(0, 2);
		reqSkinMat = 0;
		// Five of the six values 0 to 5 pass, so the hair matches mytype with 5/6 chance;
		// otherwise it is a random 0 or 1.
		if (Random.Range (0, 6) <= 4)
		{
			reqHairMat = mytype;
		} else {
			reqHairMat = Random.Range(0, 2);
		}
		if (mytype == 0)
		{
			// mytype 0 picks its left momi from 0–2 or from 3–5 with equal chance.
			if (Random.Range(0, 2) == 0)
			{
				reqMomiL = Random.Range(0, 3);
				myMomiL = Instantiate(ySub.Momis[reqMomiL], momiPosL);
				myMomiL.transform.localPosition = Vector3.zero;
				// A scale of (1, -1, 1) plus a 180 degree Z turn mirrors the left momi, so it can
				// share a prefab with the right side.
				myMomiL.transform.localScale = Vector3.right + Vector3.forward +Vector3.down;
				myMomiL.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, 180.0f);
			}else{
				reqMomiL = Random.Range(3, 6);
				myMomiL = Instantiate(ySub.Momis[reqMomiL], momiPosL);
				myMomiL.transform.localPosition = Vector3.zero;
				myMomiL.transform.localScale = Vector3.right + Vector3.forward +Vector3.down;
				myMomiL.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, 180.0f);
			}
			reqMomiR = reqMomiL;
			// For mytype 0 the right momi is a copy of the left instance, so both sides match. Its
			// scale and rotation are reset to undo the mirroring.
			myMomiR = Instantiate(myMomiL, momiPosR);
			myMomiR.transform.localPosition = Vector3.zero;
			myMomiR.transform.localScale = Vector3.one;
			myMomiR.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
			// Three chances in four of wearing the type's hat.
			if (Random.Range (0, 4) != 0)
			{
				myHat = Instantiate(ySub.hats[0], hatPos);
				myHat.transform.localPosition = Vector3.zero;
				myHat.transform.localScale = Vector3.one;
				myHat.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
			}
		}else if (mytype == 1)
		{
			// mytype 1 chooses its left and right momi independently, from 6–8 and 9–11.
			reqMomiL = Random.Range(6, 9);
			myMomiL = Instantiate(ySub.Momis[reqMomiL], momiPosL);
			myMomiL.transform.localPosition = Vector3.zero;
			myMomiL.transform.localScale = Vector3.right + Vector3.forward +Vector3.down;
			myMomiL.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, 180.0f);
			reqMomiR = Random.Range(9, 12);
			myMomiR = Instantiate(ySub.Momis[reqMomiR], momiPosR);
			myMomiR.transform.localPosition = Vector3.zero;
			myMomiR.transform.localScale = Vector3.one;
			myMomiR.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
			if (Random.Range (0, 4) != 0)
			{
				myHat = Instantiate(ySub.hats[1], hatPos);
				myHat.transform.localPosition = Vector3.zero;
				myHat.transform.localScale = Vector3.one;
				myHat.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
			}
		}
		// Both momi are set by here because mytype is only ever 0 or 1. Their colliders come from
		// a fixed child path inside the prefab.
		collMomiL = myMomiL.transform.Find ("Momi_Root/Momi_Child1/Momi_Child2").GetComponent<Collider> ();
		collMomiR = myMomiR.transform.Find ("Momi_Root/Momi_Child1/Momi_Child2").GetComponent<Collider> ();
		momiLanimator = myMomiL.GetComponent<Animator>();
		momiRanimator = myMomiR.GetComponent<Animator>();
		myVoicePack = ySub.voicePacks[mytype].GetComponent<VoicePack>();
		// With int bounds this returns 1..Length, matching the 1-based convention in which 0 means
		// none.
		reqFrontHair = Random.Range(1, frontHairs.Length + 1);
		reqBackHair = Random.Range(1, backHairs.Length + 1);
		OutFitSelect();
		eyeRight	= transform.Find("Root/Face/RightEyeParent/RightEye");
		eyeLeft		= transform.Find("Root/Face/LeftEyeParent/LeftEye");
		mabutaUpL	= transform.Find("Root/Face/LeftEyeParent/LeftMabutaUp");
		mabutaUpR	= transform.Find("Root/Face/RightEyeParent/RightMabutaUp");
		mabutaDownL	= transform.Find("Root/Face/LeftEyeParent/LeftMabutaDown");
		mabutaDownR	= transform.Find("Root/Face/RightEyeParent/RightMabutaDown");
		namidaL		= transform.Find("Root/Face/LeftEyeParent/LeftMabutaDown/Namida");
		namidaR		= transform.Find("Root/Face/RightEyeParent/RightMabutaDown/Namida");
		eyeTime = Random.Range(0.0f, 6.0f);
		eyeAngle = Random.Range(0, 16);
		// Int bounds give a whole-degree heading from 0 to 359.
		transform.rotation = Quaternion.Euler(0.0f, Random.Range(0, 360), 0.0f);
		myRigid = GetComponent<Rigidbody>();
		hipRigid = transform.Find("Root/Hara").GetComponent<Rigidbody>();
		targetPos = Camera.main.transform.position;
		randomTargetTime = Random.Range(0, 5.0f);
		// Both bounds are ints, so yogore starts as a whole number from 0 to 29; values above 10
		// select the dirty skin in MatSelect.
		yogore = Random.Range(0, 30);
		// Random starting offsets keep bodies spawned together from searching or glancing around
		// in step.
		searchTime = Random.Range(0.0f, 3.0f);
	}
	/// <summary>
	/// FaceAnim runs here, after the Animator has posed the body, so the eyelid and eye rotations
	/// it sets are not overwritten this frame.
	/// </summary>
	void LateUpdate()
	{
		FaceAnim();
	}
	/// <summary>
	/// The call order matters. The fall and weather checks update damage and wetness before
	/// MatSelect and BodySize turn them into looks, and Search updates the partner state before
	/// Move reads it.
	/// </summary>
	void Update()
	{
		FallCheck();
		OutFitSelect();
		WeatherCheck();
		BodyCheck();
		MatSelect();
		HairSelect();
		HoppeAnim();
		BodySize();
		// happy drifts toward the 0 to 1 band at one unit per second. Above 1 it falls; below 0 it
		// is clamped to -40 and then rises; inside the band it stays.
		if (happy > 1.0f)
		{
			happy-= Time.deltaTime;
		}else if (happy < 0.0f)
		{
			if (happy < -40.0f)
				happy = -40.0f;
			happy+= Time.deltaTime;
		}
		// The animator's Speed parameter gets the real velocity only when calm and not recently
		// hurt; 999 is fed while damageTime runs or while happy is 55 or more.
		if (happy < 55)
		{
			if (damageTime <= 0.0f)
			{
				myAnimator.SetFloat("Speed", myRigid.velocity.magnitude);
			} else {
				myAnimator.SetFloat("Speed", 999);
			}
		}else{
			myAnimator.SetFloat("Speed", 999);
		}
		// Under 30 damage the animation runs at 2x when happy is below -30, else at 1x. Above that
		// it slows with remaining health, e.g. bodyDamage 60 gives 0.4x.
		if (bodyDamage < 30.0f)
		{
			if (happy < -30.0f)
			{
				myAnimator.speed = 2.0f;
			} else if (happy < 0.0f)
			{
				myAnimator.speed = 1.0f;
			} else {
				myAnimator.speed = 1.0f;
			}
		} else {
			myAnimator.speed = (1.0f * (0.01f * (100.0f - bodyDamage)));
		}
		float momiSpeed = 1.0f;
		// Momi flap rate is 6 while osoraFlag is set, 4 when very happy, angry or very sad, 0.5
		// when mildly sad, and 2 otherwise.
		if (osoraFlag)
		{
			momiSpeed = 6.0f;
		} else if (happy > 30.0f || ikari > 10.0f || happy < -30.0f)
		{
			momiSpeed = 4.0f;
		}else if (happy < 0.0f)
		{
			momiSpeed = 0.5f;
		}else{
			momiSpeed = 2.0f;
		}
		if (momiLanimator != null)
		{
			momiLanimator.speed = (momiSpeed);
		}
		if (momiRanimator != null)
		{
			momiRanimator.speed = (momiSpeed);
		}
		// A follower chases callingYukkuri when undamaged and not lost. A leader chases only when
		// the distance last measured in Search exceeds 0.5 + 1.5 * bodySize, e.g. 1.1 for bodySize
		// 0.4. Resetting moveTiming00 keeps Move hopping, and randomTargetTime 999 forces a new
		// random target once chasing stops.
		if ((damageTime <= 0.0f && bodyDamage < 30.0f && miushinatta == false && iAmLeader == false && callingYukkuri != null)||
			(damageTime <= 0.0f && bodyDamage < 30.0f && iAmLeader == true  && callingYukkuri != null && callYukkuriDist > (0.5f + bodySize * 1.5f)))
		{
			moveTiming00 = 0.0f;
			moveTiming += Time.deltaTime;
			targetPos = callingYukkuri.transform.position;
			randomTargetTime = 999.0f;
		}else
		{
			// A leader that is not chasing still hops, with its hop timer running 1.3 times as
			// fast.
			if (iAmLeader == true && damageTime <= 0.0f && bodyDamage < 30.0f)
			{
				moveTiming00 = 0.0f;
				moveTiming += Time.deltaTime* 1.3f;
			}
			// A new random target up to 100 units away on X and Z is picked once randomTargetTime
			// passes 6. The timer restarts at 0 to 5, so targets change every 1 to 6 seconds, or
			// five times more slowly for a leader.
			if (randomTargetTime > 6.0f)
			{
				randomTargetTime = Random.Range(0, 5.0f);
				targetPos = transform.position +
					Vector3.forward * Random.Range(-100.0f, 100.0f) +
						Vector3.right * Random.Range(-100.0f, 100.0f);
			}else
			{
				if (iAmLeader == false)
				{
					randomTargetTime += Time.deltaTime;
				} else {
					randomTargetTime += Time.deltaTime *0.2f;
				}
			}
		}
		// While parented, the body faces the camera and the hat, cheek, accessory, momi and gacha
		// colliders are on; fallVelocity is zeroed, so a held body cannot land on another. When
		// free, those colliders are off and the vertical speed is kept for OnCollisionEnter.
		if (transform.parent != null)
		{
			transform.LookAt(Camera.main.transform.position);
			collHatPos.enabled = true;
			collHoppeL.enabled = true;
			collHoppeR.enabled = true;
			collAkuseL.enabled = true;
			collAkuseR.enabled = true;
			if (collMomiL != null)
				collMomiL.enabled = true;
			if (collMomiR != null)
				collMomiR.enabled = true;
			if (collGachaFuta != null)
				collGachaFuta.enabled = true;
			fallVelocity = 0.0f;
		}else{
			collHatPos.enabled = false;
			collHoppeL.enabled = false;
			collHoppeR.enabled = false;
			collAkuseL.enabled = false;
			collAkuseR.enabled = false;
			if (collMomiL != null)
				collMomiL.enabled = false;
			if (collMomiR != null)
				collMomiR.enabled = false;
			if (collGachaFuta != null)
				collGachaFuta.enabled = false;
			fallVelocity = myRigid.velocity.y;
		}
		Search();
		// Move runs only while gacha is null; Search and Voice run in every case.
		if (gacha == null)
		{
			Move();
		}
		Voice();
	}

	/// <summary>
	/// Checks on the partner every 4 to 6 seconds, as searchTime climbs to 6 and restarts at 0 to
	/// 2. Without a partner it may send out a search sphere. With one, it raycasts to see the
	/// partner and sets a greeting topic, or a lost topic and a sadder mood.
	/// </summary>
	private void Search()
	{
		// An action topic ends once wadaiActionTime has run out; that timer only decreases here,
		// on checks in which the partner is seen.
		if (wadaiActionTime <= 0.0f && wadai >= 100)
		{
			wadai = 0;
		}
		if (gacha == null)
		{
			if (searchTime > 6)
			{
				searchTime = Random.Range (0.0f, 2.0f);

				if (callingYukkuri == null)
				{
					// One chance in fifteen per check of sending out a search sphere. The sphere
					// is created once and reused, and its reach grows with size as 10 + 10 *
					// bodySize, e.g. 14 for bodySize 0.4.
					if (Random.Range (0, 15) == 1)
					{
						wadai = 0;
						if (searchSphere == null)
						{
							searchSphere = Instantiate (ySub.searchSphere);
							searchSphere.GetComponent<DestroySphere2>().myMaster = gameObject;
							searchSphere.GetComponent<DestroySphere2>().limitSize = 10.0f + bodySize * 10.0f;
						}
						searchSphere.transform.position = transform.position;
						searchSphere.transform.localScale = Vector3.one * 0.1f;
						searchSphere.SetActive (true);
					}
				} else
				{
					callYukkuriDist = Vector3.Distance (transform.position, callingYukkuri.transform.position);
					RaycastHit hit;
					// The partner counts as seen only when it is within 5 units and is the first
					// collider on the searchYukkuri layers along the ray.
					if (callYukkuriDist < 5.0f && Physics.Raycast (transform.position, callingYukkuri.transform.position - transform.position, out hit, 5.0f, searchYukkuri))
					{
						if (hit.collider.gameObject == callingYukkuri)
						{
							if (wadaiActionTime > 0.0f)
							{
								wadaiActionTime -= 6.0f - searchTime;
							}
							if (wadai < 100)
							{
								// darekaYmain is set here because OnTriggerEnter assigns it
								// together with callingYukkuri. A talk topic becomes hello or
								// whatup by the partner's mood; an action topic is replaced by
								// whatup only when the partner is sad.
								if (darekaYmain.happy >= 0f)
								{
									wadai = hello;
								}else{
									wadai = whatup;
								}
							}else{
								if (darekaYmain.happy < 0f)
								{
									wadai = whatup;
								}
							}
							if (happy < 0.0f)
							{
								VoiceNamae ();
							}
							darekaYonderu = 0.0f;
							miushinatta = false;
							// Pointing the partner's callingYukkuri back at this body keeps the
							// two chasing each other.
							darekaYmain.callingYukkuri = gameObject;
							return;
						}
					}
					// Each missed check drops happy to at most -1 and then by 9 more. From happy 5
					// that gives -10 (maigoLV1), then -19 and -28 (maigoLV2), then -37 (maigoLV3).
					if (happy > -1.0f)
						happy = -1.0f;
					happy -= 9.0f;
					if (happy >= -15.0f)
					{
						wadai = maigoLV1;
					}else if (happy > -30.0f)
					{
						wadai = maigoLV2;
					}else{
						wadai = maigoLV3;
					}
					miushinatta = true;
					// The first miss starts a 10 second countdown and later misses reduce it by
					// the check interval. When it runs out, the partner is forgotten only if
					// darekaKoukando is 10 or less; otherwise the countdown restarts on the next
					// miss.
					if (darekaYonderu > 0.0f)
					{
						darekaYonderu-= 6.0f - searchTime;
						if (darekaYonderu <= 0.0f)
						{
							if (darekaKoukando <= 10.0f)
								callingYukkuri = null;
						
						}
					}else{
						darekaYonderu = 10.0f;
					}
				}
			} else {
				searchTime += Time.deltaTime;
			}
		}
		// Being hurt or heavily damaged clears the topic on every frame.
		if (damageTime > 0.0f || bodyDamage > 30.0f)
		{
			wadai = 0;
		}
	}
	/// <summary>
	/// Plays a greeting at once and closes the eyes for one second. Resetting speakTime makes the
	/// idle chatter in Voice wait another 12 seconds. ikari above 0 selects the Gesu set.
	/// </summary>
	public void Aisatsu()
	{
		mabutaTime = 1.0f;
		speakTime = 0.0f;
		if (ikari <= 0.0f)
		{
			myAudio.clip = myVoicePack.voiceAisatsu[Random.Range(0, myVoicePack.voiceAisatsu.Length)];
		}else{
			myAudio.clip = myVoicePack.voiceAisatsuGesu[Random.Range(0, myVoicePack.voiceAisatsuGesu.Length)];
		}
		VoicePlay();
	}
	/// <summary>
	/// A pain clip interrupts the current clip only after 20 percent of it has played. The
	/// isPlaying test comes first, so clip.length is read only while a clip is playing.
	/// </summary>
	public void Damage()
	{
		if(!myAudio.isPlaying || myAudio.time > myAudio.clip.length * 0.2f)
		{
			myAudio.clip = myVoicePack.voiceItai[Random.Range(0, myVoicePack.voiceItai.Length)];
			VoicePlay();
		}
	}
	/// <summary>
	/// Throws the hat off with an upward speed of 10 * bodySize and a random sideways speed of up
	/// to that much, then unparents it. hatRemoveTime of 3 stops the collision handlers from
	/// catching a hat for three seconds. The hat child must carry a Rigidbody.
	/// </summary>
	public void RemoveHat()
	{
		if (gacha == null)
		{
			if (hatPos.childCount > 0)
			{
				hatPos.GetChild(0).GetComponent<Rigidbody>().velocity = 
					new Vector3(Random.Range(bodySize * -10.0f, bodySize * 10.0f), bodySize * 10.0f, Random.Range(bodySize * -10.0f, bodySize * 10.0f));
				hatPos.GetChild(0).parent = null;
				hatRemoveTime = 3.0f;
			}
		}
	}
	/// <summary>
	/// fallTime builds up only while the body is free, not jointed and falling faster than 1 unit
	/// per second; the landing is judged on the first frame when that stops.
	/// </summary>
	private void FallCheck()
	{
		if (damageTime > 0.0f)
			damageTime -= Time.deltaTime;
		if (myRigid.velocity.y < -1.0f && myJonit == null)
		{
			if (transform.parent == null)
			{
				fallTime += Time.deltaTime;
			}else{
				fallTime = 0.0f;
			}
		}else{
			// The fall a body can take lasts 1.5 * bodySize + 0.1 seconds, capped at 1.5 and
			// halved when sad: for bodySize 0.4 that is 0.7, or 0.35 when sad.
			float fallLimit = ((bodySize * 1.5f) + 0.1f);
			if (fallLimit > 1.5f)
				fallLimit = 1.5f;
			if (happy < 0.0f)
				fallLimit *= 0.5f;
			if (gacha == null)
			{
				// A hard landing adds 225 * fallTime damage, e.g. 180 for 0.8 seconds, which
				// BodySize later caps at 100. It also throws the hat off and sets damageTime to 10
				// or extends it by 5.
				if (fallTime > fallLimit)
				{
					bodyDamage += 15.0f * (fallTime * 15.0f);
					GameObject damageSound = Instantiate(ySub.soundFall, transform.position, transform.rotation) as GameObject;
					Damage ();
					RemoveHat ();
					if (damageTime < 10.0f)
					{
						damageTime = 10.0f;
					}else{
						damageTime += 5.0f;
					}
				}else if (fallTime > fallLimit * 0.6f && happy < 0.0f)
				{
					// A sad body whose fall went past 60 percent of its limit takes no damage, but
					// it closes its eyes for two seconds and loses its hat.
					mabutaTime = 2.0f;
					RemoveHat ();
					speakTime = 12.0f;
					Damage ();
				}
			}else{
				// With gacha set, a fall beyond the limit only makes the body very sad.
				if (fallTime > fallLimit)
				{
					happy = -60;
				}
			}
			// Every landing after any fall resets fallTime and calls Damage. Setting speakTime to
			// 12 makes Voice speak on the next quiet frame.
			if (fallTime > 0.0f)
			{
				fallTime = 0.0f;
				speakTime = 12.0f;
				Damage ();
			}
		}
	}
	/// <summary>
	/// Reads ySub.reqWeather every 4 seconds. Rain or storm soaks the body to the 60 second
	/// maximum. Weather values ordered after Cloudy give the cold body temperature that turns
	/// wetness into sadness in MatSelect.
	/// </summary>
	private void WeatherCheck()
	{
		if (weatherCheckTime <= 0.0f)
		{
			if (ySub.reqWeather == StageManager.Weather.Storm)
			{
				storm = true;
			} else
			{
				storm = false;
			}
			weatherCheckTime = 4.0f;
			if (gacha == null)
			{
				if (ySub.reqWeather == StageManager.Weather.Rain || ySub.reqWeather == StageManager.Weather.Storm)
				{
					wetTime = 60.0f;
				}
			}
			if (ySub.reqWeather > StageManager.Weather.Cloudy)
			{
				bodyTemp = 10.0F;
			}else{
				bodyTemp = 25.0F;
			}
		} else {
			weatherCheckTime -= Time.deltaTime;
		}
		// The storm push is applied on every frame, not only on polls, while storm is set and
		// ySub.stormTime is not positive.
		if (storm == true && ySub.stormTime <= 0.0f)
			myRigid.AddForce(ySub.stormVector);
		// OnTriggerStay refreshes waterTime to 0.3, and it runs down to 0 here.
		if (waterTime > 0.0f)
		{
			waterTime -= Time.deltaTime;
			if (waterTime < 0.0f)
				waterTime = 0.0f;
		}
	}
	/// <summary>
	/// Anything attached under the first child of hara keeps happy at -60 or lower with the eyes
	/// closed, and it ends osoraFlag.
	/// </summary>
	private void BodyCheck()
	{
		if (hara.GetChild(0).childCount > 0)
		{
			mabutaTime = 3.0f;
			osoraFlag = false;
			if (happy > -60.0f)
			{
				happy = -60.0f;
			}
		}
	}
	/// <summary>
	/// The water and ledge fear clips interrupt only after 80 percent of the current clip, so they
	/// do not restart on every hop.
	/// </summary>
	private void VoiceOboreru()
	{
		if(!myAudio.isPlaying || myAudio.time > myAudio.clip.length * 0.8f)
		{
			myAudio.clip = myVoicePack.voiceMizuKyoufu[Random.Range(0, myVoicePack.voiceMizuKyoufu.Length)];
			VoicePlay();
		}
	}
	/// <summary>
	/// The yes and no clips always interrupt whatever is playing.
	/// </summary>
	private void VoiceYES()
	{
		myAudio.clip = myVoicePack.voiceYES[Random.Range(0, myVoicePack.voiceYES.Length)];
		VoicePlay();
	}
	private void VoiceNO()
	{
		myAudio.clip = myVoicePack.voiceNO[Random.Range(0, myVoicePack.voiceNO.Length)];
		VoicePlay();
	}
	private void VoiceKousho()
	{
		if(!myAudio.isPlaying || myAudio.time > myAudio.clip.length * 0.8f)
		{
			myAudio.clip = myVoicePack.voiceKoushoKyoufu[Random.Range(0, myVoicePack.voiceKoushoKyoufu.Length)];
			VoicePlay();
		}
	}
	/// <summary>
	/// Speaks once speakTime passes 12 and nothing is playing, then restarts speakTime at 0 to 4,
	/// which leaves 8 to 12 quiet seconds after each clip. Setting speakTime to 12 or more
	/// elsewhere makes it speak on the next quiet frame.
	/// </summary>
	private void Voice()
	{
		if (speakTime > 12f && !myAudio.isPlaying)
		{
			speakTime = Random.Range(0f, 4f);
			// For action topics only kari and song pick a new clip; any other value leaves
			// myAudio.clip as it was, and VoicePlay replays it. The same holds for talk codes with
			// no branch below, such as kuufuku.
			if(wadai >= 100)
			{
				if (wadai == kari + 100)
				{
					myAudio.clip = myVoicePack.voiceDoKari[Random.Range(0, myVoicePack.voiceDoKari.Length)];
				}else if (wadai == song + 100)
				{
					myAudio.clip = myVoicePack.voiceDoSong[Random.Range(0, myVoicePack.voiceDoSong.Length)];
				}
			}else
			{
				if (wadai == 0)
				{
					// With no topic, the clip follows mood in this order: osoraFlag, ikari above
					// 10, happy above 10, happy strictly between -10 and 0, happy -10 or lower,
					// and otherwise the neutral set for happy 0 to 10.
					if (osoraFlag)
					{
						myAudio.clip = myVoicePack.voiceOsora[Random.Range(0, myVoicePack.voiceOsora.Length)];
					}else if (ikari > 10)
					{
						myAudio.clip = myVoicePack.voiceIkari[Random.Range(0, myVoicePack.voiceIkari.Length)];
					}else if (happy > 10)
					{
						myAudio.clip = myVoicePack.voiceEgao[Random.Range(0, myVoicePack.voiceEgao.Length)];
					}else if (happy < 0 && happy > -10)
					{
						myAudio.clip = myVoicePack.voiceKanashimi[Random.Range(0, myVoicePack.voiceKanashimi.Length)];
					}else if (happy <= -10)
					{
						myAudio.clip = myVoicePack.voiceNakigoe[Random.Range(0, myVoicePack.voiceNakigoe.Length)];
					}else{
						myAudio.clip = myVoicePack.voiceMuhyoujou[Random.Range(0, myVoicePack.voiceMuhyoujou.Length)];
					}
				}else if (wadai == hello)
				{
					// With kankei nonzero and a partner set, half the time the partner is
					// addressed through VoiceNamae instead.
					if (kankei == 0 || darekaYmain == null || Random.Range(0, 2) == 0)
					{
						myAudio.clip = myVoicePack.voiceHello[Random.Range(0, myVoicePack.voiceHello.Length)];
					} else {
						VoiceNamae();
					}
				}else if (wadai == iikimi)
				{
					myAudio.clip = myVoicePack.voiceIikimi[Random.Range(0, myVoicePack.voiceIikimi.Length)];
				}else if (wadai == whatup)
				{
					
					if (kankei == 0 || darekaYmain == null || Random.Range(0, 2) == 0)
					{
						myAudio.clip = myVoicePack.voiceWhatsup[Random.Range(0, myVoicePack.voiceWhatsup.Length)];
					} else {
						VoiceNamae();
					}
				}else if (wadai == dontTalk)
				{
					myAudio.clip = myVoicePack.voiceDontTalk[Random.Range(0, myVoicePack.voiceDontTalk.Length)];
				}else if (wadai == shinpai)
				{
					if (kankei == 0 || darekaYmain == null || Random.Range(0, 2) == 0)
					{
						myAudio.clip = myVoicePack.voiceShinpai[Random.Range(0, myVoicePack.voiceShinpai.Length)];
					} else {
						VoiceNamae();
					}
				}else if (wadai == maigoLV1)
				{
					if (kankei == 0 || darekaYmain == null || Random.Range(0, 2) == 0)
					{
						myAudio.clip = myVoicePack.voiceMaigoLV1[Random.Range(0, myVoicePack.voiceMaigoLV1.Length)];
					} else {
						VoiceNamae();
					}
				}else if (wadai == maigoLV2)
				{
					if (kankei == 0 || darekaYmain == null || Random.Range(0, 2) == 0)
					{
						myAudio.clip = myVoicePack.voiceMaigoLV2[Random.Range(0, myVoicePack.voiceMaigoLV2.Length)];
					} else {
						VoiceNamae();
					}
				}else if (wadai == maigoLV3)
				{
					if (kankei == 0 || darekaYmain == null || Random.Range(0, 2) == 0)
					{
						myAudio.clip = myVoicePack.voiceMaigoLV3[Random.Range(0, myVoicePack.voiceMaigoLV3.Length)];
					} else {
						VoiceNamae();
					}
				}else if (wadai == kari)
				{
					myAudio.clip = myVoicePack.voiceKoushouKari[Random.Range(0, myVoicePack.voiceKoushouKari.Length)];
				}	else if (wadai == song)
				{
					myAudio.clip = myVoicePack.voiceKoushouSong[Random.Range(0, myVoicePack.voiceKoushouSong.Length)];
				}
			}
			VoicePlay();
		}else{
			speakTime += Time.deltaTime;
		}
	}
	/// <summary>
	/// Smaller bodies speak higher, because pitch is 1.5 - 0.3 * bodySize: 1.47 at size 0.1 and
	/// 1.26 at 0.8.
	/// </summary>
	private void VoicePlay()
	{
		myAudio.Stop();
		myAudio.pitch = 1.5f - bodySize*0.3f;
		myAudio.Play();
	}
	/// <summary>
	/// Chooses how to address darekaYmain, which must be set, using 0.5 as the size split. If both
	/// are large it uses the partner's type name; large to small uses Ochibi; small to large uses
	/// Mama for type 0 and Papa otherwise. Between two small ones, the larger says Imo and the
	/// smaller, or an equal, says Ane.
	/// </summary>
	private void VoiceNamae()
	{
		if (bodySize > 0.5f)
		{
			if (darekaYmain.bodySize > 0.5f)
			{
				if (darekaYmain.mytype == 0)
				{
					myAudio.clip = myVoicePack.voiceReimu[Random.Range(0, myVoicePack.voiceReimu.Length)];
				}else
				{
					myAudio.clip = myVoicePack.voiceMarisa[Random.Range(0, myVoicePack.voiceMarisa.Length)];
				}
			}else{
				myAudio.clip = myVoicePack.voiceOchibi[Random.Range(0, myVoicePack.voiceOchibi.Length)];
			}
		}else{
			if (darekaYmain.bodySize > 0.5f)
			{
				if (darekaYmain.mytype == 0)
				{
					myAudio.clip = myVoicePack.voiceMama[Random.Range(0, myVoicePack.voiceMama.Length)];
				}else
				{
					myAudio.clip = myVoicePack.voicePapa[Random.Range(0, myVoicePack.voicePapa.Length)];
				}
			}else{
				if (bodySize > darekaYmain.bodySize)
				{
					myAudio.clip = myVoicePack.voiceImo[Random.Range(0, myVoicePack.voiceImo.Length)];
				}else{
					myAudio.clip = myVoicePack.voiceAne[Random.Range(0, myVoicePack.voiceAne.Length)];
				}
			}
		}
		VoicePlay();
	}
	/// <summary>
	/// Calls the partner by its type name, and does nothing without a partner.
	/// </summary>
	private void VoiceYourType()
	{
		if (darekaYmain != null)
		{
			if (darekaYmain.mytype == 0)
			{
				myAudio.clip = myVoicePack.voiceReimu[Random.Range(0, myVoicePack.voiceReimu.Length)];
			}else{
				myAudio.clip = myVoicePack.voiceMarisa[Random.Range(0, myVoicePack.voiceMarisa.Length)];
			}
			VoicePlay();
		}
	}
	/// <summary>
	/// Also changes mood. Rain or storm flips a positive happy negative unless osoraFlag is set.
	/// osoraFlag holds happy at 60 and ikari at 0 unless the body is already sad or damaged.
	/// </summary>
	private void FaceAnim()
	{
		myAnimator.SetBool("Speak", myAudio.isPlaying);
		if (happy < -10.0f)
		{
			namidaL.gameObject.SetActive(true);
			namidaR.gameObject.SetActive(true);
		} else {
			namidaL.gameObject.SetActive(false);
			namidaR.gameObject.SetActive(false);
		}
		
		// The eyelids are forced shut while mabutaTime or damageTime is positive; mabutaTime
		// counts down only here.
		if (mabutaTime > 0.0f || damageTime > 0.0f)
		{
			mabutaTime -= Time.deltaTime;
			mabutaUpL.localRotation = Quaternion.Euler (42.0f, 0.0f, 0.0f);
			mabutaDownL.localRotation =Quaternion.Euler (-87.0f, 0.0f, 0.0f);
			mabutaUpR.localRotation = Quaternion.Euler (40.0f, 0.0f, 0.0f);
			mabutaDownR.localRotation = Quaternion.Euler (-80.0f, 0.0f, 0.0f);
		}
		if (ySub.reqWeather == StageManager.Weather.Storm || ySub.reqWeather == StageManager.Weather.Rain)
		{
			if (happy > 0.0f && osoraFlag == false)
				happy = -happy;
		}
		if (osoraFlag == true)
		{
			if (happy >= 0.0f && bodyDamage < 30.0f)
			{
				happy = 60.0f;
				ikari = 0.0f;
			}
			mabutaTime = 3.0f;
		}
		myAnimator.SetFloat("Happy", happy);
		myAnimator.SetFloat("Ikari", ikari);
		// A new gaze direction is picked every 2 to 8 seconds, because eyeTime restarts at 0 to 6
		// and fires past 8.
		if (eyeTime > 8.0f)
		{
			eyeTime = Random.Range(0.0f, 6.0f);
			eyeAngle = Random.Range(0, 16);
		} else {
			eyeTime += Time.deltaTime;
		}
		// && binds tighter than ||, so the eyes look straight for eyeAngle 0 to 8, or whenever a
		// partner exists and was just seen with darekaYonderu exactly 0.
		if (eyeAngle <= 8 || callingYukkuri != null && darekaYonderu == 0.0f)
		{
			eyeLeft.localRotation = Quaternion.Euler (0.0f, 0.0f, 0.0f);
			eyeRight.localRotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
		}else if (eyeAngle == 9)
		{
			eyeLeft.localRotation = Quaternion.Euler (-20.0f, 0.0f, -20.0f);
			eyeRight.localRotation = Quaternion.Euler(-20.0f, 0.0f, -20.0f);
		}else if (eyeAngle == 10)
		{
			eyeLeft.localRotation = Quaternion.Euler (0.0f, 0.0f, -20.0f);
			eyeRight.localRotation = Quaternion.Euler(0.0f, 0.0f, -20.0f);
		}else if (eyeAngle == 11)
		{
			eyeLeft.localRotation = Quaternion.Euler (10.0f, 0.0f, -20.0f);
			eyeRight.localRotation = Quaternion.Euler(10.0f, 0.0f, -20.0f);
		}else if (eyeAngle == 12)
		{
			eyeLeft.localRotation = Quaternion.Euler (10.0f, 0.0f, 0.0f);
			eyeRight.localRotation = Quaternion.Euler(10.0f, 0.0f, 0.0f);
		}else if (eyeAngle == 13)
		{
			eyeLeft.localRotation = Quaternion.Euler (10.0f, 0.0f, 20.0f);
			eyeRight.localRotation = Quaternion.Euler(10.0f, 0.0f, 20.0f);
		}else if (eyeAngle == 14)
		{
			eyeLeft.localRotation = Quaternion.Euler (0.0f, 0.0f, 20.0f);
			eyeRight.localRotation = Quaternion.Euler(0.0f, 0.0f, 20.0f);
		}else
		{
			eyeLeft.localRotation = Quaternion.Euler (-20.0f, 0.0f, 20.0f);
			eyeRight.localRotation = Quaternion.Euler(-20.0f, 0.0f, 20.0f);
		}
	}

	/// <summary>
	/// Besides switching the outfit, it shows the sand sphere stretched along Z by sandTime and
	/// runs down hatRemoveTime. It keeps happy at -35 or lower while a hat was owned but none sits
	/// on hatPos.
	/// </summary>
	private void OutFitSelect()
	{
		if (sandTime <= 0.0f)
		{
			sandSphere.SetActive(false);
		}else{
			sandSphere.transform.localScale = new Vector3(20.0f, 30.0f, sandTime);
			sandSphere.SetActive(true);
		}
		if (hatRemoveTime > 0.0f)
		{
			hatRemoveTime -= Time.deltaTime;
		}
		if (hatPos.childCount == 0 && myHat != null && happy > -35 )
			happy = -35f;
		// Uses the 1-based index: the old outfit is hidden before the new one is shown, and 0
		// shows none.
		if (nowOutFit != reqOutFit)
		{
			if (nowOutFit > 0)
				outfits[nowOutFit - 1].SetActive(false);
			if (reqOutFit > 0)
				outfits[reqOutFit - 1].SetActive(true);
			nowOutFit = reqOutFit;
		}
	}

	/// <summary>
	/// Chooses the skin index from dirt and mood, and wetness adds 50 to it. 0 is clean and
	/// content, 1 dirty and content, 2 clean and sad, 3 dirty and sad; content means happy -1 or
	/// above, and dirty means yogore over 10. So a wet, dirty, sad body gets 53. yogore is capped
	/// at 30.
	/// </summary>
	private void MatSelect()
	{
		if (yogore > 10.0f)
		{
			if (yogore > 30.0f)
			{
				yogore = 30.0f;
			}
			if (reqSkinMat >= 50)
			{
				if(happy >= -1.0f)
				{
					if (reqSkinMat != 51)
						reqSkinMat = 51;
				}else if (reqSkinMat != 53)
					reqSkinMat = 53;
			}else{
				if (happy >= -1.0f)
				{
					if (reqSkinMat != 1)
						reqSkinMat = 1;
				}else if (reqSkinMat != 3)
					reqSkinMat = 3;
			}
		}else{
			if (reqSkinMat >= 50)
			{
				if(happy >= -1.0f)
				{
					if (reqSkinMat != 50)
						reqSkinMat = 50;
				}else if (reqSkinMat != 52)
					reqSkinMat = 52;
			}else{
				if (happy >= -1.0f)
				{
					if (reqSkinMat != 0)
						reqSkinMat = 0;
				}else if (reqSkinMat != 2)
					reqSkinMat = 2;
			}
		}
		// When dry, the wet offsets are dropped and 2 damage heals per second. Once damage is
		// under 30, the cheeks and hara return to their rest positions, which undoes the offsets
		// BodySize applies above 30.
		if (wetTime <= 0.0f)
		{
			ase.SetActive(false);
			if (reqSkinMat >= 50)
			{
				reqSkinMat -= 50;
			}
			if (reqHairMat >= 50)
			{
				reqHairMat -= 50;
			}
			if (bodyDamage > 0)
			{
				bodyDamage -= Time.deltaTime * 2;
				if (bodyDamage < 30)
				{
					hoppeL.localPosition = new Vector3(-0.1478788f, -0.2381607f, -0.1278766f);
					hoppeR.localPosition = new Vector3(0.1478788f, -0.2381607f, -0.1278766f);
					hara.localPosition = new Vector3(0f, 0.02865626f, -0.006066171f);
				}
			}
		} else {
			// When wet, damage grows by 0.2 per second up to 99. Warm weather lifts a content,
			// undamaged body to wetTime + 10. Cold pushes happy to -(wetTime + 20), e.g. -50 at
			// wetTime 30. Water also washes off sand at 5 per second.
			bodyDamage += Time.deltaTime * 0.2f;
			if (bodyDamage > 99.0f)
				bodyDamage = 99.0f;
			if (bodyTemp >= 20.0f)
			{
				if (happy < wetTime && bodyDamage < 30.0f && damageTime <= 0.0f && happy >= 0.0F)
				{
					happy = wetTime + 10.0F;
					ikari = 0.0f;
				}
			}else{
				if (happy > -wetTime)
				{
					happy = -(wetTime + 20.0F);
				}
			}
			if (sandTime > 0.0f)
			{
				sandTime -= Time.deltaTime* 5.0f;
				if (sandTime < 0.5f)
				{
					sandTime = 0.0f;
				}
			}

			// The wet overlay shows above 15 seconds of wetness. wetTime is capped at 30 only
			// here, so a body soaked to 60 drops to 30 on the next frame.
			if (wetTime > 15.0f)
			{
				ase.SetActive(true);
				if (wetTime > 30)
				wetTime = 30.0f;
			} else	{
				ase.SetActive(false);
			}
			wetTime -= Time.deltaTime;
			if (reqSkinMat < 50)
			{
				reqSkinMat += 50;
			}
			if (reqHairMat < 50)
			{
				reqHairMat += 50;
			}
		}
		if (nowHairMat != reqHairMat || nowSkinMat != reqSkinMat)
		{
			// Renderer.materials returns a copy of the array, so changes take effect only when it
			// is assigned back below. Slot 0 is skin, slot 1 hair, and slot 2 always gets eye
			// color 0.
			Material[] newMats = transform.Find ("Skin").GetComponent<SkinnedMeshRenderer> ().materials;
			if (nowHairMat != reqHairMat)
			{
				if (reqHairMat < 50)
				{
					myHairMat = ySub.hairColors[reqHairMat];
				} else {
					myHairMat = ySub.wetHairColors[reqHairMat - 50];
				}
				newMats[1] = myHairMat;
				nowHairMat = reqHairMat;
				// The hair material is also copied to the first child of each momi and to the
				// requested front and back hair, so reqFrontHair and reqBackHair must be 1 or more
				// here.
				if (myMomiL.transform.childCount > 0)
				{
					myMomiL.transform.GetChild(0).GetComponent<SkinnedMeshRenderer>().material = myHairMat;
				}
				if (myMomiR.transform.childCount > 0)
				{
					myMomiR.transform.GetChild(0).GetComponent<SkinnedMeshRenderer>().material = myHairMat;
				}
				frontHairs[reqFrontHair - 1].GetComponent<SkinnedMeshRenderer>().material = myHairMat;
				backHairs[reqBackHair - 1].GetComponent<SkinnedMeshRenderer>().material = myHairMat;
			}
			if (nowSkinMat != reqSkinMat)
			{
				if (reqSkinMat < 50)
				{
					mySkinMat = ySub.skinColors[reqSkinMat];
				} else {
					mySkinMat = ySub.wetSkinColors[reqSkinMat - 50];
				}
				newMats[0] = mySkinMat;
				// The hair slot is rewritten too, so a skin-only change keeps the current hair
				// material.
				newMats[1] = myHairMat;
				nowSkinMat = reqSkinMat;
			}
			newMats[2] = ySub.eyeColors[0];

			transform.Find ("Skin").GetComponent<SkinnedMeshRenderer>().materials = newMats;
		}
	}
	/// <summary>
	/// Uses the same 1-based swap as outfits. The newly shown piece gets the current hair material
	/// so it matches the head.
	/// </summary>
	private void HairSelect()
	{
		if (nowFrontHair != reqFrontHair)
		{
			if (nowFrontHair > 0)
				frontHairs[nowFrontHair - 1].SetActive(false);
			if (reqFrontHair > 0)
			{
				frontHairs[reqFrontHair - 1].SetActive(true);
				frontHairs[reqFrontHair - 1].GetComponent<SkinnedMeshRenderer>().material = myHairMat;
			}
			nowFrontHair = reqFrontHair;
		}
		if (nowBackHair != reqBackHair)
		{
			if (nowBackHair > 0)
				backHairs[nowBackHair - 1].SetActive(false);
			if (reqBackHair > 0)
			{
				backHairs[reqBackHair - 1].SetActive(true);
				backHairs[reqBackHair - 1].GetComponent<SkinnedMeshRenderer>().material = myHairMat;
			}
			nowBackHair = reqBackHair;
		}
	}
	/// <summary>
	/// Cheeks swell to 1 + hoppeTime and shrink back linearly. A collision sets 0.7, so the scale
	/// fades from 1.7 to 1 over 0.7 seconds; water sets 2, giving three times the size.
	/// </summary>
	private void HoppeAnim()
	{
		if (hoppeTime > 0.0f)
		{
			hoppeTime -= Time.deltaTime;
			if (hoppeTime < 0.0f)
				hoppeTime = 0.0f;
			hoppeR.localScale = Vector3.one + Vector3.one * hoppeTime;
			hoppeL.localScale = Vector3.one + Vector3.one * hoppeTime;
			if (hoppeTime <= 0.0f)
			{
				hoppeR.localScale = Vector3.one;
				hoppeL.localScale = Vector3.one;
			}
		}
	}
	/// <summary>
	/// Mass follows bodySize on every frame, and the water float and the landing check in
	/// OnCollisionEnter read it. Angular drag is high when gacha is null and near zero otherwise.
	/// </summary>
	private void BodySize()
	{
		myRigid.mass = bodySize;
		if (gacha == null)
		{
			myRigid.angularDrag = 999f;
		}else{
			myRigid.angularDrag = 0.01f;
		}
		// Above 30 damage the body flattens and the cheeks and hara shift in proportion to damage
		// / 100. At 60 damage the height loses 0.06, the cheeks move 0.09 outward and down, and
		// hara rises 0.21.
		if (bodyDamage > 30.0f)
		{
			float damageRate = bodyDamage / 100.0f;
			float squashedHeight = bodySize - ((bodyDamage / 100) * 0.1f);
			transform.localScale = new Vector3(bodySize, squashedHeight, bodySize);
			hoppeL.localPosition = new Vector3(-0.1478788f + (-0.15f * damageRate), -0.2381607f + (-0.15f * damageRate), -0.1278766f + (-0.15f * damageRate));
			hoppeR.localPosition = new Vector3(0.1478788f + (0.15f * damageRate), -0.2381607f + (-0.15f * damageRate), -0.1278766f + (-0.15f * damageRate));
			hara.localPosition = new Vector3(0f, 0.35f * damageRate, -0.1f * damageRate);
			// Above 40 damage, happy is held at -60 or lower. Above 60 the eyes stay shut and
			// damage is capped at 100.
			if (bodyDamage > 40.0f)
			{
				if (happy > -60.0f)
				{
					happy = -60.0f;
				}
				if (bodyDamage > 60.0f)
				{
					mabutaTime = 5.0f;
					if(bodyDamage > 100.0f)
					{
						bodyDamage = 100.0f;
					}
				}
			}
		}else{
			transform.localScale = Vector3.one * bodySize;
		}
		if (eyeSize == 0)
		{
			eyeRight.parent.localScale = Vector3.one * 0.9f;
			eyeLeft.parent.transform.localScale = Vector3.one * 0.9f;
		}
		if (eyeSize == 2)
		{
			eyeRight.parent.localScale = Vector3.one * 1.1f;
			eyeLeft.parent.localScale = Vector3.one * 1.1f;
		}
	}
	/// <summary>
	/// Samples how far the body moved every 0.1 seconds. Move hops again only when that distance is
	/// under half bodySize, so a body still sliding from its last hop is not pushed again.
	/// </summary>
	private void PosCheckTime()
	{
		if (positionCheckTime <= 0.0f)
		{
			positionCheckTime = 0.1f;
			movedDistance = Vector3.Distance(oldPosition, transform.position);
			oldPosition = transform.position;
		} else {
			positionCheckTime -= Time.deltaTime;
		}
	}
	/// <summary>
	/// Accepted only when no request is pending; Move then answers it about five seconds later.
	/// </summary>
	public void Request(int requestNumber)
	{
		if (requestTime <= 0.0F)
		{
			request = requestNumber;
			requestTime = 0.1f;
		}
	}
	/// <summary>
	/// Called by the partner's Move. A positive topic makes this body the leader, starts action
	/// topic code + 100 for 20 to 40 seconds and sets a fresh random target; 0 or less makes it a
	/// follower.
	/// </summary>
	public void Anser(int answerNumber)
	{
		if (answerNumber > 0)
		{
			wadaiActionTime = Random.Range(20.0f, 40.0f);
			iAmLeader = true;
			wadai = answerNumber + 100;
			targetPos = transform.position +
					Vector3.forward * Random.Range(-100.0f, 100.0f) +
						Vector3.right * Random.Range(-100.0f, 100.0f);
		} else
		{
			iAmLeader = false;
		}
	}
	private void Move()
	{
		// Answers a pending request. This body says yes, becomes the follower and takes up the
		// same action topic, and Anser makes the proposer the leader. Without a partner the
		// request simply lapses.
		if (requestTime > 5.0F)
		{
			requestTime = 0.0F;
			if (darekaYmain != null)
			{
				VoiceYES();
				iAmLeader = false;
				wadai = request + 100;
				darekaYmain.Anser(request);
				wadaiActionTime = Random.Range(20.0f, 40.0f);
			}
		}else
		{
			if (requestTime > 0.0F)
			{
				requestTime += Time.deltaTime;
			}
		}
		// Free bodies hop. While moveTiming00 is under maxMoveTiming00, a hop is tried each time
		// moveTiming passes maxMoveTiming, with a slow turn toward targetPos between hops.
		if (transform.parent == null)
		{
			PosCheckTime();
			if (moveTiming00 < maxMoveTiming00)
			{
				moveTiming00 += Time.deltaTime;
				if (moveTiming > maxMoveTiming)
				{
					if (gacha == null)
					{
						moveTiming = 0.0f;
						if (myJonit == null)
						{
							// Sand slows the turn before a hop to a rate of 0.5 / (1 + 0.1 *
							// sandTime), e.g. 0.25 at sandTime 10, against 1 without sand.
							if (sandTime > 0f)
							{
								transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (targetPos - transform.position), Time.deltaTime * (0.5f /(1.0f + sandTime * 0.1f)));
							} else {
								transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (targetPos - transform.position), Time.deltaTime * 1f);
							}
						}
						RaycastHit hit;
						// The floor probe points down and slightly forward from floorCheck and
						// reaches 1.5 * bodySize. No hit means a ledge ahead; a Water hit means
						// drowning panic.
						if (Physics.Raycast(floorCheck.position, Vector3.down + transform.forward * 0.3f, out hit, bodySize * 1.5f))
						{
							if (hit.collider.gameObject.tag == "Water")
							{
								if (happy > -60.0f)
									happy = -60.0f;
								happy -= 3.0f;
								ikari = 0.0f;
								VoiceOboreru();
							}else{
								float respectDist = 0.6f;
								// A follower that reaches its partner, closer than 0.6 times their
								// summed sizes, with no action topic and no pending request,
								// proposes a topic when quiet. Type 0 picks song or kari at even
								// odds and type 1 picks kari; speakTime 999 makes Voice speak
								// next. If the partner is sad, it only asks whatup.
								if (miushinatta == false && wadai < 100 && iAmLeader == false && callingYukkuri != null &&
									Vector3.Distance(transform.position, callingYukkuri.transform.position) < (bodySize + callingYukkuri.transform.localScale.z) * respectDist)
								{
									if(requestTime <= 0.0f)
									{
										if (myAudio.isPlaying == false)
										{
											if (darekaYmain.happy >= 0f)
											{
												if (mytype == 0)
												{
													if (Random.Range(0, 2) == 0)
													{
														wadai = song;
													}else{
														wadai = kari;
													}
												}else{
													wadai = kari;
												}
												speakTime = 999f;
												darekaYmain.Request(wadai);
											}else{
												wadai = whatup;
											}
										}
										// While speaking near the partner and standing still, the
										// body bounces straight up with a force of 30 * bodySize,
										// scaled by (101 - bodyDamage) percent and reduced by
										// sand.
										if (myAudio.isPlaying == true && movedDistance < bodySize * 0.5f)
										{
											fallTime = 0.0f;
											Vector3 upVector = Vector3.up * (30.0f * bodySize);
											if (sandTime > 0.0f)
											{
												upVector /= (1.0f + sandTime * 0.1f);
											}
											myRigid.AddForce(upVector * (0.01f * (101.0f - bodyDamage)));
										}
									}
								}else{
									// A normal hop applies equal up and forward forces of 30 *
									// bodySize, scaled by the remaining health percentage and
									// divided by 1 + 0.1 * sandTime. For bodySize 0.4, no damage
									// and sandTime 10, that gives 6 up and 6 forward.
									if (movedDistance < bodySize * 0.5f)
									{
										fallTime = 0.0f;
										Vector3 upVector = Vector3.up * (30.0f * bodySize) + transform.forward *(30.0f * bodySize);
										if (sandTime > 0.0f)
										{
											upVector /= (1.0f + sandTime * 0.1f);
										}
										myRigid.AddForce(upVector * (0.01f * (100.0f - bodyDamage)));
									}
								}
							}
						}else
						{
							// With no floor ahead the body shows ledge fear: eyes look down and
							// happy ends at -63 or lower.
							if (myJonit == null)
							{
								ikari = 0.0f;
								VoiceKousho();
								eyeAngle = 12;
								if (happy > -60.0f)
									happy = -60.0f;
								happy -= 3.0f;
							}
						}
					}else{
						if (storm == false)
						{
							myRigid.angularDrag = 99999f;
						}else{
							myRigid.angularDrag = 0.0f;
						}
					}
				}else
				{
					// Between hops the body turns toward targetPos at 0.03 * (100 - bodyDamage)
					// per second, which is 3 when undamaged, and more slowly in sand.
					moveTiming += Time.deltaTime;
					if (sandTime > 0f)
					{
						transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (targetPos - transform.position), Time.deltaTime * (0.03f * (100.0f -bodyDamage) /(1.0f + sandTime * 0.1f)));
					} else {
						transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (targetPos - transform.position), Time.deltaTime * (0.03f * (100.0f - bodyDamage)));
					}
				}
			}else
			{
				// Once moveTiming00 has reached maxMoveTiming00, the limit grows with time. After
				// moveTiming00 passes 1.5 times the limit, it is rerolled at 0.5 to 2, minus 0.1
				// per unit of sandTime and of bodyDamage.
				maxMoveTiming00 += Time.deltaTime;
				if (moveTiming00 > maxMoveTiming00 * 1.5f)
				{
					moveTiming00 = 0.0f;
					maxMoveTiming00 = Random.Range(0.5f, 2.0f) - (sandTime * 0.1f) - (bodyDamage * 0.1f);
				}
				if (sandTime > 0.0f)
				{
					transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (targetPos - transform.position), Time.deltaTime * (0.03f * (100.0f -bodyDamage)/ (1.0f + sandTime * 0.1f)));
				} else {
					transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (targetPos - transform.position), Time.deltaTime * (0.03f * (100.0f - bodyDamage)));
				}
			}
		}else{
			// While parented the body cannot fall; it faces its partner if it has one, else the
			// camera.
			fallTime = 0.0f;
			if (callingYukkuri != null)
			{
				transform.LookAt(callingYukkuri.transform.position);
			} else {
				transform.LookAt(Camera.main.transform.position);
			}
		}
	}

	/// <summary>
	/// Water contact keeps fallTime at 0 and soaks the body to at least 10 seconds, then 1.5 more
	/// per second toward 60. It also washes off dirt at 1 per second.
	/// </summary>
	void OnTriggerStay(Collider col)
	{
		if (col.gameObject.tag == "Water")
		{
			fallTime = 0.0f;
			waterTime = 0.3f;
			if (wetTime < 60.0f)
			{
				if(wetTime < 10.0f)
				{
					wetTime = 10.0f;
				}
				wetTime += Time.deltaTime * 1.5f;
			}
			// Below the water object's origin the eyes close. Otherwise, if the water's first
			// child is above the body, the cheeks swell, the hat is thrown off and happy drops to
			// -60.
			if (transform.position.y <= col.gameObject.transform.position.y)
			{
				mabutaTime = 0.1f;
			}else{
				if (col.gameObject.transform.childCount > 0)
				{
					if (col.gameObject.transform.GetChild(0).position.y > transform.position.y)
					{
						hoppeTime = 2.0f;
						mabutaTime = 0.1f;
						if (happy > -60.0f)
							happy = -60.0f;
						RemoveHat();
					}
				}
			}
			
			if (yogore > 0.0f)
			{
				yogore -= Time.deltaTime * 1.0f;
			}
			// Floating needs the water's first child to be named WaterPlane and to lie above the
			// body. Every 0.05 seconds, a body slower than its mass gets an upward push of (1 +
			// mass) * 8 plus a small forward nudge. Between pushes, sinking faster than the mass
			// is stopped.
			if (myRigid != null && transform.parent == null && col.gameObject.transform.childCount > 0 && col.gameObject.transform.GetChild(0).name == "WaterPlane")
			{
				if (col.gameObject.transform.GetChild(0).position.y > transform.position.y)
				{
					if (floatTime <= 0.0f)
					{
						if (myRigid.velocity.magnitude < myRigid.mass * 1f)
						{
							floatTime = 0.05f;
							myRigid.AddForce(new Vector3(0.0f, (1.0f + myRigid.mass) * 8.0f, 0.0f) + transform.forward * bodySize * 0.4f);
						}
					} else {
						if (myRigid.velocity.y < -myRigid.mass)
						{
							myRigid.velocity = Vector3.zero;
						}
						floatTime -= Time.deltaTime;
					}
				}
			}
		}
	}
	/// <summary>
	/// Any contact ends osoraFlag and puffs the cheeks, and a free, unjointed body is soaked in
	/// rain or storm.
	/// </summary>
	void OnCollisionEnter(Collision col)
	{
		osoraFlag = false;
		hoppeTime = 0.7f;
		if (transform.parent == null && myJonit == null)
		{
			if (ySub.reqWeather == StageManager.Weather.Rain || ySub.reqWeather == StageManager.Weather.Storm)
			{
				wetTime = 60.0f;
			}
		}
		if (col.gameObject.tag == "Ball")
		{
			if (gacha == null)
			{
				CatchItem citem = col.gameObject.GetComponent<CatchItem>();
				// A hat is caught only with none worn, after the throw-off delay, from an item
				// flagged as a hat. It is made kinematic with its collider off and parented to
				// hatPos, and its SpringJoint is removed so nothing pulls it away.
				if (hatRemoveTime <= 0.0f && hatPos.childCount == 0 && citem != null && citem.thiIsHat == true)
				{
					myHat = col.gameObject;
					myHat.GetComponent<Collider> ().isTrigger = true;
					myHat.GetComponent<Collider> ().enabled = false;
					myHat.GetComponent<Rigidbody>().useGravity = false;
					myHat.GetComponent<Rigidbody>().isKinematic = true;
					myHat.transform.parent = hatPos;
					myHat.transform.localScale = Vector3.one;
					myHat.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
					myHat.transform.localPosition = Vector3.zero;
					if (myHat.GetComponent<SpringJoint>() != null)
					{
						Destroy(myHat.GetComponent<SpringJoint>());
					}
				}
				// An accessory is taken only while a side is free. It goes left if left is free
				// and a coin toss says so, or if right is taken; otherwise it goes right. A
				// content body, with happy from 0 to under 55, jumps to 60.
				if (citem != null && citem.akusesari == true)
				{
					if (akuseL.childCount == 0 || akuseR.childCount == 0)
					{
						if (happy >= 0.0f && happy < 55.0f)
						{
							happy = 60.0f;
							mabutaTime = 3.0f;
						}
						col.gameObject.GetComponent<Collider> ().isTrigger = true;
						col.gameObject.GetComponent<Collider> ().enabled = false;
						col.gameObject.GetComponent<Rigidbody>().useGravity = false;
						col.gameObject.GetComponent<Rigidbody>().isKinematic = true;
						if ((akuseL.childCount == 0 && Random.Range(0, 2) == 0) ||
						    (akuseR.childCount > 0))
						{
							col.gameObject.transform.parent = akuseL;
							col.gameObject.transform.localScale = Vector3.one;
							col.gameObject.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
							col.gameObject.transform.localPosition = Vector3.zero;
							myAkuseL = col.gameObject;
						}else{
							col.gameObject.transform.parent = akuseR;
							col.gameObject.transform.localScale = Vector3.one;
							col.gameObject.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
							col.gameObject.transform.localPosition = Vector3.zero;
							myAkuseR = col.gameObject;
						}
					}
				}
			}
		}else if (col.gameObject.tag == "Yukkuri")
		{
			fallTime = 0.0f;
			// Landing on another body while falling faster than 1 unit per second hurts it only
			// when this mass exceeds its size. The damage is 15 + 2 * mass, e.g. 16.2 for mass
			// 0.6, and damageTime grows by 2 * mass. The other body must carry a YukkuriMain.
			if (fallVelocity < -1.0f)
			{
				YukkuriMain colYmain = col.gameObject.GetComponent<YukkuriMain> ();
				if (myRigid != null && myRigid.mass > colYmain.bodySize)
				{
					colYmain.bodyDamage += 15.0F + (myRigid.mass * 2f);
					colYmain.Damage ();
					colYmain.RemoveHat ();
					colYmain.damageTime += myRigid.mass * 2f;
					if (colYmain.bodyDamage > 30.0f)
					{
						if (colYmain.happy > -60.0f)
						{
							colYmain.happy = -60.0f;
						}
						GameObject damageSound = Instantiate(colYmain.ySub.soundFall, transform.position, transform.rotation) as GameObject;
					}
				}
			}
		}
	}

	/// <summary>
	/// Ball handling matches OnCollisionEnter, except that no SpringJoint is removed.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Ball")
		{
			if (gacha == null)
			{
				CatchItem citem = col.gameObject.GetComponent<CatchItem>();
				if (hatRemoveTime <= 0.0f && hatPos.childCount == 0 && citem != null && citem.thiIsHat == true)
				{
					myHat = col.gameObject;
					myHat.GetComponent<Collider> ().isTrigger = true;
					myHat.GetComponent<Collider> ().enabled = false;
					myHat.GetComponent<Rigidbody>().useGravity = false;
					myHat.GetComponent<Rigidbody>().isKinematic = true;
					myHat.transform.parent = hatPos;
					myHat.transform.localScale = Vector3.one;
					myHat.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
					myHat.transform.localPosition = Vector3.zero;
				}
				if (citem != null && citem.akusesari == true)
				{
					if (akuseL.childCount == 0 || akuseR.childCount == 0)
					{
						if (happy >= 0.0f && happy < 55.0f)
						{
							happy = 60.0f;
							mabutaTime = 3.0f;
						}
						col.gameObject.GetComponent<Collider> ().isTrigger = true;
						col.gameObject.GetComponent<Collider> ().enabled = false;
						col.gameObject.GetComponent<Rigidbody>().useGravity = false;
						col.gameObject.GetComponent<Rigidbody>().isKinematic = true;
						if ((akuseL.childCount == 0 && Random.Range(0, 2) == 0) ||
						    (akuseR.childCount > 0))
						{
							col.gameObject.transform.parent = akuseL;
							col.gameObject.transform.localScale = Vector3.one;
							col.gameObject.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
							col.gameObject.transform.localPosition = Vector3.zero;
							myAkuseL = col.gameObject;
						}else{
							col.gameObject.transform.parent = akuseR;
							col.gameObject.transform.localScale = Vector3.one;
							col.gameObject.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
							col.gameObject.transform.localPosition = Vector3.zero;
							myAkuseR = col.gameObject;
						}
					}
				}
			}
		}else if (col.gameObject.tag == "SandAmmo")
		{
			// Each sand hit takes one ammo from the CatchItem two levels up and raises sandTime to
			// at least 10, then by 0.5 per hit. No new sand is taken at 50 or more.
			if (sandTime < 50.0f)
			{
				if (col.gameObject.transform.parent.parent.GetComponent<CatchItem>().ammoNum > 0)
				{
					col.gameObject.transform.parent.parent.GetComponent<CatchItem>().ammoNum --;
					if (sandTime < 10.0f)
					{
						sandTime = 10.0f;
					}else{
						sandTime += 0.5f;
					}
					mabutaTime = 5.0f;
					// The first 16 hits, sandTime 10 to 17.5, are enjoyed: happy rises to 50, then
					// by 2 per hit up to 55, where ikari resets. The hit that reaches 18 and every
					// later one add dirt and one more unit of sand, and set happy to at most -5 or
					// lower it by 5.
					if (sandTime < 18.0f)
					{
						if (bodyDamage < 30.0f)
						{
							if (happy < 50.0f)
							{
								happy = 50.0f;
							}else if (happy < 55.0f)
							{
								happy += 2.0f;
								if (happy >= 55.0f)
								{
									ikari = 0.0f;
								}
							}
						}
						speakTime += 4.0f;
					}else
					{
						yogore += 4.0f;
						sandTime += (1.0f);
						if (happy > -5.0f)
						{
							happy = -5.0f;
						}else{
							happy -= 5.0f;
						}
					}
				}
			}
		}else if (col.gameObject.tag == "Search")
		{
			// Another body's search sphere that touches this one while it has no action topic is
			// switched off and shrunk for reuse. The two are then paired: both point darekaYmain
			// at each other, and the owner chases this body and records it with YunThree.
			if (wadai < 100 && col.gameObject != searchSphere)
			{
				DestroySphere2 otherSphere = col.gameObject.GetComponent<DestroySphere2>();
				if (otherSphere.myMaster != null)
				{
					col.gameObject.transform.localScale = Vector3.one * 0.1f;
					col.gameObject.SetActive(false);
					darekaYmain = otherSphere.myMaster.GetComponent<YukkuriMain>();
					darekaYmain.callingYukkuri = gameObject;
					darekaYmain.darekaYmain = GetComponent<YukkuriMain>();
					darekaYmain.darekaYonderu = 6.0f;
					darekaYmain.YunThree();
					if (happy < 0)
					{
						VoiceYourType();
					}
					if (darekaYmain.happy < 0)
					{
						darekaYmain.VoiceYourType();
					}
				}
			}
		}
	}
	/// <summary>
	/// Arrays are reference types, so yunThree becomes the same array as taYun and YunThreeGo edits
	/// taYun in place; the assignments back change nothing. thisYukkuri is the callingYukkuri that
	/// OnTriggerEnter sets just before.
	/// </summary>
	public void YunThree()
	{
		yunThree = taYun;
		yunThreeKoukando = taYunKoukando;
		thisYukkuri = callingYukkuri;
		YunThreeGo();
		taYun = yunThree;
		taYunKoukando = yunThreeKoukando;
	}
	/// <summary>
	/// Keeps the last three contacts. If all three slots hold other bodies, the oldest is dropped
	/// and the rest shift left. The new contact then fills the first empty slot, unless it is
	/// already listed.
	/// </summary>
	private void YunThreeGo()
	{
		if (yunThree[0] != null && yunThree[1] != null && yunThree[2] != null && yunThree[0] != thisYukkuri && yunThree[1] != thisYukkuri && yunThree[2] != thisYukkuri )
		{
			yunThree[0] = yunThree[1];
			yunThree[1] = yunThree[2];
			yunThree[2] = null;
			yunThreeKoukando[0] = yunThreeKoukando[1];
			yunThreeKoukando[1] = yunThreeKoukando[2];
			yunThreeKoukando[2] = 0.0F;
		}
	
		// A new entry is valued at -ikari, e.g. 20 for ikari -20, which also becomes
		// darekaKoukando. Search forgets a lost partner only at 10 or less, so only bodies with
		// ikari below -10 keep waiting. A contact already listed is left unchanged.
		if (yunThree[0] == null)
		{
			yunThree[0] = thisYukkuri;
			yunThreeKoukando[0] = -ikari;
			darekaKoukando = yunThreeKoukando[0];
		}else if (yunThree[1] == null && yunThree[0] != thisYukkuri)
		{
			yunThree[1] = thisYukkuri;
			yunThreeKoukando[1] = -ikari;
			darekaKoukando = yunThreeKoukando[1];
		}else if (yunThree[2] == null && yunThree[0] != thisYukkuri && yunThree[1] != thisYukkuri)
		{
			yunThree[2] = thisYukkuri;
			yunThreeKoukando[2] = -ikari;
			darekaKoukando = yunThreeKoukando[2];
		}
	}
}
