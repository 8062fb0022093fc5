/*
 * Simulates one creature in a Unity scene: it wanders, hops, fights, pairs, carries items, claims
 * houses and plays voice clips. Start caches bones and randomises the size value taichou and
 * several timers. Each Update decays and clamps timers, then for non-baby instances runs Ninshin,
 * Skin, Hair, Carry, Move, Voice and Search in that order, so each step sees what earlier ones
 * wrote this frame. actionNumber is the shared state value: Move picks a new one when actionTime
 * runs out, and the trigger and collision callbacks override it and set aite, enemyTrget, myHouse
 * and carryObj. Instances reach each other through GetComponent<YukkuriMove>() and write each
 * other's fields directly, such as healthTime, koibito and hakobareteru.
 */
using UnityEngine;
using UnityEngine.UI;

public class YukkuriMove : MonoBehaviour {
	/// <summary>
	/// Start overwrites both sizes. They scale the arm0 and arm2 bone pairs according to wasa.
	/// </summary>
	public float momiageSize0 = 1;
	public float momiageSize2 = 1;
	
	[SerializeField]
	private LayerMask  whatGround;
	/// <summary>
	/// skin01 is shown while nowSkin is 0 and skin02 while it is 1. Skin() swaps them on the Body
	/// renderer only when the requested value changes.
	/// </summary>
	public Material skin01, skin02;   
	public AudioClip yukkurishite, reimuu, marisaa, okaachaan, otoochaan, oneechaan, imoutoo, ochibichaan, surisurisuri, kottidayo, mattee, piknicsan, osanpoosanpo, daisuki, talkIsshoni, song01, ikaku, shiawase, jiman, karisan, waai, kokowoPlace, tadaima, yunyaaa, yunyayunyayunya, attackVoice01, kowagaru01, kowagaru02, akachandekita, babyTalk01, umareru, imoutodekita;
	public AudioClip ganbare, shinitakunai, tasukete, attiike, shinpaiVoice, pukkuuu, tsuyogari;
	/// <summary>
	/// One-shot clip queue. When it is non-null, Voice plays it at once regardless of voiceTime and
	/// then clears it. Ninshin and the Genkan trigger set it, including on other instances.
	/// </summary>
	private AudioClip specialVoice;

	private AudioSource audioS;
	private Animator animator;

	/// <summary>
	/// Both hold 0 or 1. nowSkin is read outside Skin() as well: it drives tears in Update, the
	/// help sphere in Search and the face in LateUpdate, and other instances read it to decide on
	/// shinpaiTime.
	/// </summary>
	private int requestSkin, nowSkin;

	/// <summary>
	/// familyNumber marks kin for OnCollisionStay and VoiceSub, and children and new partners copy
	/// it. A koibito's myType of 0 or 1 picks reimuu or marisaa. hairStyle above 0 hides the hair,
	/// and wasa (0 or 1) picks the arm layout in Start.
	/// </summary>
	public int familyNumber, myType, hairStyle, wasa;
	/// <summary>
	/// Move only walks while the value is 1 or more. 2 wanders and ignores moveTarget, 3 is contact
	/// with aite, 4 searches for Flower-tagged objects, 5 searches for Genkan-tagged ones, 6 stays
	/// at myHouse, 7 heads to one of its entrances, and 8 chases enemyTrget.
	/// </summary>
	private int actionNumber;

	/// <summary>
	/// Each hop multiplies these by taichou and floors the result at 0.1 before the action
	/// multipliers.
	/// </summary>
	public float moveSpeed = 1, jumpPower = 3;
	/// <summary>
	/// Seconds counting down by Time.deltaTime, except songTime, which counts up. In Update,
	/// songTime between 30 and 40 holds actionNumber at 0, and on passing 40 it resets to a
	/// negative value. talkTime builds during contact and is capped at 90 in Voice.
	/// </summary>
	private float actionTime, moveTime, voiceTime, searchTime, talkTime, songTime;
	/// <summary>
	/// damageTime is clamped to 30 and kyoufuTime to 40 in Update. healthTime is capped at
	/// maxHealth, and at 0 or below the object is destroyed.
	/// </summary>
	public float damageTime, kyoufuTime, healthTime;
	/// <summary>
	/// houseEnterTime counts up during action 6. myhouseTime rises while inside the own house, is
	/// capped at 1, and while above 0 limits which colliders start contact.
	/// </summary>
	private float houseEnterTime, myhouseTime;
	private float maxHealth;
	/// <summary>
	/// While above 0, yorokobi is forced to 0. When it runs out, enemyTrget is moved into
	/// kiraiTarget.
	/// </summary>
	private float attackChaseTime;
	private float shinpaiTime;
	/// <summary>
	/// ochikomiTime is clamped to 100. seichouBaby01 spaces the unborn baby's size updates one
	/// second apart.
	/// </summary>
	private float ochikomiTime, seichouBaby01;
	/// <summary>
	/// attackTime is a 0.5 s window after a lunge during which OnCollisionEnter deals damage.
	/// seiyokuTime must exceed 60 to start contact. yorokobi is clamped to 45. taichou is the
	/// uniform scale and also multiplies health, mass, speed and voice settings.
	/// </summary>
	public float attackTime, seiyokuTime, yorokobi, taichou, maxMoveTime;
	/// <summary>
	/// Set to 220 on pairing. While it is above 0, Ninshin keeps a plant and an unborn baby
	/// attached.
	/// </summary>
	public float ninShinTime;

	/// <summary>
	/// runTime between 10 and 20 makes hops faster runs. handCatchTime is refreshed to 0.5 by a
	/// Capture trigger.
	/// </summary>
	private float runTime, handCatchTime;

	/// <summary>
	/// While iAmBaby is true, Update only rescales and LateUpdate pins the eyelids. hakobareteru is
	/// set by a carrier and suspends this instance's own locomotion.
	/// </summary>
	public bool iAmBaby, hakobareteru;

	/// <summary>
	/// kiraiTarget remembers a past enemy, and touching it again restarts a fight. mama, papa, ane,
	/// imouto, ochibi and koibito are the relatives Move walks toward.
	/// </summary>
	public GameObject helpSphere, damSound, moveTarget, searchSphere, koibito, mama, ane, imouto, papa, ochibi, enemyTrget, kiraiTarget, plantYukkuri;
	public GameObject namidaObj, nameObj;
	/// <summary>
	/// baby01 is the unborn child on plantObj. aite is the current contact partner, carryObj is
	/// what is being held, and handObj is the Capture collider doing the holding.
	/// </summary>
	private GameObject nameY, baby01, plantObj, carryObj, aite, myHouse, handObj;

	/// <summary>
	/// Move flattens targetPos.y every frame before turning toward it. oldPos records where the
	/// last WallEnter happened and is used to detect being stuck.
	/// </summary>
	private Vector3 targetPos, oldPos;

	/// <summary>
	/// rigidBaby01 and rigidCarry are cached so their velocities can be driven every frame toward a
	/// bone position.
	/// </summary>
	private Rigidbody rigidY, rigidBaby01, rigidCarry, rigidNamidaBallR, rigidNamidaBallL;
	private Transform hatPos, spine, mayuR, mayuL, mabutaUpR, mabutaUpL, mabutaDownR, mabutaDownL;
	private Transform arm0R, arm0L, arm2R, arm2L, hoppeR, hoppeL, kuchi, kuchiUp, carryPos, plantPos;
	private Transform namidaR, namidaL, namidaBallR, namidaBallL;
	private float namidaScaleR, namidaScaleL;
	private SkinnedMeshRenderer hair, okurumi;

	/// <summary>
	/// grounded comes from the SphereCast in Move and is forced false while damaged. While
	/// moveTargetOK is false, the detour point from WallEnter is kept instead of moveTarget's
	/// position.
	/// </summary>
	private bool grounded, moveTargetOK;

	/// <summary>
	/// Instantiate runs Awake before returning, so the iAmBaby = true that Ninshin writes
	/// afterwards on a new baby is not undone here.
	/// </summary>
	void Awake () {
		iAmBaby = false;
		if (familyNumber == 0){
			// 0 means unassigned. The integer overload excludes its maximum, so ids run from 10000
			// to 99998.
			familyNumber = Random.Range(10000, 99999);
		}
	}
	
	void Start (){
		// Each instance owns its own label object, which follows this GameObject. It is destroyed
		// in Update on death.
		nameY = Instantiate(nameObj);
		nameY.transform.GetChild(0).GetComponent<Text>().text = "REIMU00001";
		nameY.GetComponent<CameraFollowPlayer>().follow = this.gameObject;

		// The integer Random.Range gives -10 to 9 on each axis.
		targetPos = transform.position + new Vector3(Random.Range(-10, 10), Random.Range(-10, 10), Random.Range(-10, 10));
		// These paths must exist. Transform.Find returns null for a missing child, and the chained
		// calls would then throw a NullReferenceException.
		hair = transform.GetChild(0).transform.Find("Body").Find("Hair").GetComponent<SkinnedMeshRenderer>();
		okurumi = transform.GetChild(0).transform.Find("Body").Find("Okurumi").GetComponent<SkinnedMeshRenderer>();
		spine = transform.GetChild(0).transform.Find("Root/Onaka/Spine");
		kuchi = spine.Find("Jaw");
		kuchiUp = spine.Find("JawUp");
		hoppeR = spine.Find("HoppeRight");
		hoppeL = spine.Find("HoppeLeft");
		mayuR = spine.Find("MayuRight");
		mayuL = spine.Find("MayuLeft");
		mabutaUpR = spine.Find("RightMabutaUp");
		mabutaUpL = spine.Find("LeftMabutaUp");
		mabutaDownR = spine.Find("RightMabutaDown");
		mabutaDownL = spine.Find("LeftMabutaDown");
		hatPos = spine.Find("HatPos");
		// The first child of each momiage bone is arm0, and arm0's first child is arm2, so the two
		// scales compound along the chain.
		arm0R = spine.Find("MomiageBone01R").GetChild(0);
		arm0L = spine.Find("MomiageBone04L").GetChild(0);
		arm2R = arm0R.GetChild(0);
		arm2L = arm0L.GetChild(0);
		carryPos = spine.Find("CarryPos");
		plantPos = spine.Find("PlantPos");
		namidaR = mabutaDownR.Find("Namida");
		namidaL = mabutaDownL.Find("Namida");
		namidaBallR = mabutaDownR.Find("NamidaBall");
		namidaBallL = mabutaDownL.Find("NamidaBall");

		audioS = GetComponent<AudioSource>();
		animator = transform.GetChild(0).GetComponent<Animator>();
		rigidY = GetComponent<Rigidbody>();

		// yorokobi above 30 gives the smiling face in LateUpdate and the waai clip in Voice.
		yorokobi = Random.Range(0f, 40);

		// A non-zero taichou set before Start, such as the size Ninshin writes on a baby, is kept.
		if (taichou == 0){
			taichou = Random.Range(0.1f, 1f);
		}
		transform.localScale = new Vector3(taichou, taichou, taichou);
		// For example, taichou 0.5 gives a maxHealth of 50, and health starts full.
		maxHealth = 100 * taichou;
		healthTime = maxHealth;
		maxMoveTime = Random.Range(0.1f, 0.6f);
		// Starting between 0 and 60 means contact readiness comes after some delay.
		seiyokuTime = Random.Range(0f, 60);
		// Starting between -10 and 5, the first run phase begins 5 to 20 seconds later.
		runTime = Random.Range(-10f, 5);
		// The first song phase starts 30 to 60 seconds in.
		songTime = Random.Range(-30f, 0);
		// Random.Range(0, 2) returns 0 or 1, so this hides the Okurumi mesh half the time.
		if (Random.Range(0, 2) == 1){
			okurumi.enabled = false;
		}
		if (Random.Range(0, 5) == 1){
		}
		wasa = Random.Range(0, 2);
		// wasa 0 gives random arm0 sizes from 0.25 to 1.1 and arm2 sizes from 1 to 1.5, with the
		// left side copying the right.
		if (wasa == 0){
			momiageSize0 = Random.Range(0.25f, 1.1f);
			momiageSize2 = Random.Range(1, 1.5f);
			arm0R.localScale =  new Vector3(momiageSize0, momiageSize0, momiageSize0);
			arm0L.localScale =  arm0R.localScale;
			arm2R.localScale = new Vector3(momiageSize2, momiageSize2, momiageSize2);
			arm2L.localScale = arm2R.localScale;
		}
		else{
			momiageSize0 = 0.5f;
			momiageSize2 = 8f;
			arm0R.parent.transform.localScale = new Vector3(momiageSize0, momiageSize0, momiageSize0);
			arm0L.parent.transform.localScale = -arm0R.parent.transform.localScale;
			arm0R.localScale = new Vector3(momiageSize0, momiageSize0, momiageSize0);
			arm0L.localScale =  arm0R.localScale;
			arm2R.localScale = new Vector3(momiageSize2+2f, momiageSize2, momiageSize2+2f);
			arm2L.localScale = arm2R.localScale;
		}
	}
	
	/// <summary>
	/// Inside FixedUpdate, Time.deltaTime returns the fixed step. Velocity is set to the offset
	/// from the hand times 50, so a 0.1-unit gap gives 5 units per second. The hold lapses 0.5 s
	/// after OnTriggerStay stops refreshing it.
	/// </summary>
	void FixedUpdate () {
		if (handCatchTime > 0){
			handCatchTime -= Time.deltaTime;
			// Being held by a hand cancels being carried by another instance.
			hakobareteru = false;
			if (handObj != null){
				rigidY.velocity = (handObj.transform.position - transform.position) * 50f;
			}
		}
	}
	
	/// <summary>
	/// Runs after the Animator has posed the bones, so these rotations and scales override the
	/// animation on them. Only the first matching condition applies, in this order: ochikomiTime,
	/// yorokobi above 30, fighting, distressed skin, flower search.
	/// </summary>
	void LateUpdate () {
		if (!iAmBaby){
			if (ochikomiTime > 0){
				mayuR.localRotation = Quaternion.Euler(50, 30, 0);
				mayuL.localRotation = Quaternion.Euler(50, 330, 0);
				hoppeL.transform.localScale = new Vector3(0.3937008f, 0.3937008f, 0.3937008f);
				hoppeR.transform.localScale = new Vector3(1, 1, 1);
			}
			else if (yorokobi > 30) {
				mabutaUpR.localRotation = Quaternion.Euler(20, 0, 0);
				mabutaUpL.localRotation = Quaternion.Euler(20, 0, 0);
				mabutaDownR.localRotation = Quaternion.Euler(300, 0, 0);
				mabutaDownL.localRotation = Quaternion.Euler(300, 0, 0);
				hoppeL.transform.localScale = new Vector3(0.3937008f, 0.3937008f, 0.3937008f);
				hoppeR.transform.localScale = new Vector3(1, 1, 1);
			}
			else if (actionNumber == 8) {
				hoppeL.transform.localScale = new Vector3(0.55118114f, 0.55118114f, 0.55118114f);
				hoppeR.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
				kuchi.transform.localRotation = Quaternion.Euler(-26, 0, 0);
				kuchiUp.transform.localRotation = Quaternion.Euler(10, 0, 0);
				mayuR.localRotation = Quaternion.Euler(50, 330, 0);
				mayuL.localRotation = Quaternion.Euler(50, 30, 0);
			}
			else if (nowSkin == 1) {
				mayuR.localRotation = Quaternion.Euler(50, 30, 0);
				mayuL.localRotation = Quaternion.Euler(50, 330, 0);
				hoppeL.transform.localScale = new Vector3(0.3937008f, 0.3937008f, 0.3937008f);
				hoppeR.transform.localScale = new Vector3(1, 1, 1);
			}
			else if (actionNumber == 4) {
				mayuR.localRotation = Quaternion.Euler(50, 0, 0);
				mayuL.localRotation = Quaternion.Euler(50, 0, 0);
				hoppeL.transform.localScale = new Vector3(0.3937008f, 0.3937008f, 0.3937008f);
				hoppeR.transform.localScale = new Vector3(1, 1, 1);
			}
		}
		else{
			// Babies play animation at a fifth of normal speed and keep their eyelids at a fixed
			// angle.
			animator.speed = 0.2f;
			mabutaUpR.localRotation = Quaternion.Euler(60, 0, 0);
			mabutaUpL.localRotation = Quaternion.Euler(60, 0, 0);
			mabutaDownR.localRotation = Quaternion.Euler(345, 0, 0);
			mabutaDownL.localRotation = Quaternion.Euler(345, 0, 0);
		}
	}

	void Update () {
		// While nowSkin is above 0, each eye's drop grows by 0.1 to 0.3 per frame, not per second.
		// At an average of 0.2 it passes 2.5 after about 13 frames, spawns a namidaObj of that
		// size and restarts near 0.
		if (nowSkin > 0){
			namidaBallR.localScale = new Vector3(2, 3, 3);
			namidaBallL.localScale = new Vector3(2, 3, 3);
			namidaR.localScale = new Vector3(3, 3, 2);
			namidaL.localScale = new Vector3(3, 3, 2);
			if (namidaScaleR > 2.5){
				GameObject namidaDrop = Instantiate(namidaObj);
				namidaDrop.transform.position = namidaBallR.transform.position;
				// The drop is parented under the eyelid before localScale is set, so the scale is
				// taken in the eyelid's space. Clearing the parent then keeps the resulting world
				// transform.
				namidaDrop.transform.parent = mabutaDownR;
				namidaDrop.transform.localScale = new Vector3(namidaScaleR, namidaScaleR, namidaScaleR);
				namidaDrop.transform.parent = null;
				namidaScaleR = Random.Range(0, 0.1f);
			}
			else{
				namidaScaleR += Random.Range(0.1f, 0.3f);
			}
			// The x axis is kept at 0.75 of the other axes.
			namidaBallR.localScale = new Vector3(namidaScaleR * 0.75f, namidaScaleR, namidaScaleR);
			if (namidaScaleL > 2.5){
				GameObject namidaDrop = Instantiate(namidaObj);
				namidaDrop.transform.position = namidaBallL.transform.position;
				namidaDrop.transform.parent = mabutaDownL;
				namidaDrop.transform.localScale = new Vector3(namidaScaleL, namidaScaleL, namidaScaleL);
				namidaDrop.transform.parent = null;
				namidaScaleL = Random.Range(0, 0.1f);
			}
			else{
				namidaScaleL += Random.Range(0.1f, 0.3f);
			}
			namidaBallL.localScale = new Vector3(namidaScaleL * 0.75f, namidaScaleL, namidaScaleL);
		}
		else{
			namidaBallR.localScale = new Vector3(0, 0, 0);
			namidaBallL.localScale = new Vector3(0, 0, 0);
			namidaR.localScale = new Vector3(0, 0, 0);
			namidaL.localScale = new Vector3(0, 0, 0);
		}
		// Any parent makes the body kinematic with every axis frozen. Move resets the constraints
		// once the parent is gone.
		if (transform.parent != null){
			rigidY.isKinematic = true;
			rigidY.constraints = RigidbodyConstraints.FreezeAll;
		}
		else{
			rigidY.isKinematic = false;
		}

		if (!iAmBaby){
			if (attackTime > 0){
				attackTime -= Time.deltaTime;
			}
			if (attackChaseTime > 0){
				yorokobi = 0;
				attackChaseTime -= Time.deltaTime;
			}
			else if (enemyTrget != null){
				actionTime = 0;
				kiraiTarget = enemyTrget;
				enemyTrget = null;
			}
			if (ochikomiTime > 0){
				if (ochikomiTime > 100){
					ochikomiTime = 100;
				}
				ochikomiTime -= Time.deltaTime;
			}
			if (shinpaiTime > 0){
				shinpaiTime -= Time.deltaTime;
			}
			// Taking damage drops whatever is carried and releases a carried Yukkuri.
			if (damageTime > 0){
				if (carryObj != null){
					if (carryObj.tag == "Yukkuri"){
						carryObj.GetComponent<YukkuriMove>().hakobareteru = false;
					}
					carryObj = null;
				}
				if (damageTime > 30){
					damageTime = 30;
				}
				damageTime -= Time.deltaTime;
				// grounded false makes Move free all rotation, so the body can tumble while
				// damaged.
				grounded = false;
			}
			// Recomputed every frame because taichou can change, and any excess health is trimmed.
			maxHealth = 100 * taichou;
			if (healthTime > maxHealth){
				healthTime = maxHealth;
			}
			// Destroy takes effect at the end of the frame, so the rest of this Update still runs.
			// An unborn baby dies with its parent.
			if (healthTime <= 0){
				Destroy(nameY);
				if (baby01 != null){
					Destroy(baby01.GetComponent<YukkuriMove>().nameY);
					Destroy(baby01);
				}
				Destroy(this.gameObject);
			}
			if (kyoufuTime > 0){
				if (kyoufuTime > 40){
					kyoufuTime = 40;
				}
				kyoufuTime -= Time.deltaTime;
			}
			if (yorokobi > 0){
				if (yorokobi > 45){
					yorokobi = 45;
				}
				yorokobi -= Time.deltaTime;
			}
			// seiyokuTime rises to 80 and then restarts between -60 and 0, so each cycle leaves 20
			// seconds (60 to 80) in which contact can start.
			if (seiyokuTime < 80){
				seiyokuTime += Time.deltaTime;
			}
			else{
				seiyokuTime = Random.Range(-60f, 0);
			}
			// From 30 to 40 the action is held at 0 and Voice picks song clips. Passing 40
			// restarts the cycle and ends the current action.
			if (songTime < 40){
				songTime += Time.deltaTime;
				if (songTime > 30){
					actionNumber = 0;
				}
			}
			else{
				songTime = Random.Range(-30f, 0);
				actionTime = 0;
			}
			// Ninshin runs before Skin because Skin reads ninShinTime. Move runs before Voice
			// because Voice reads the actionNumber and moveTarget that Move may have just changed.
			Ninshin();
			Skin();
			Hair();
			Carry();
			Move();
			Voice();
			Search();
		}
		else{
			// A baby's taichou is written by its parent's Ninshin, so only scale and mass follow
			// it here.
			transform.localScale = new Vector3(taichou, taichou, taichou);
			rigidY.mass = taichou * 10;
		}
	}

	/// <summary>
	/// While ninShinTime is above 0, this keeps a plant under plantPos and a baby pulled to the
	/// plant's first child, and grows the baby once a second. When the time runs out, the baby is
	/// released as an adult, the plant is destroyed, and the baby, this instance and its koibito
	/// each queue yukkurishite.
	/// </summary>
	private void Ninshin(){
		if (ninShinTime > 0){
			ninShinTime -= Time.deltaTime;
			if (plantObj == null){
				plantObj = Instantiate(plantYukkuri, transform.position, transform.rotation);
				plantObj.transform.parent = plantPos;
				plantObj.transform.localScale = new Vector3(1, 1, 1);
				plantObj.transform.localPosition = Vector3.zero;
				plantObj.transform.localRotation = Quaternion.Euler(90, 0, 0);
			}
			if (baby01 == null){
				// Needs a main camera carrying a YukkuriSpawn component. The baby is reimu or
				// marisa with even odds.
				GameObject babyObj = Camera.main.GetComponent<YukkuriSpawn>().reimu;
				if (Random.Range(0, 2) == 1){
					babyObj = Camera.main.GetComponent<YukkuriSpawn>().marisa;
				}
				baby01 = Instantiate(babyObj);
				baby01.transform.position = transform.position;
				rigidBaby01 = baby01.GetComponent<Rigidbody>();
				baby01.GetComponent<YukkuriMove>().iAmBaby = true;
				baby01.GetComponent<YukkuriMove>().mama = this.gameObject;
				baby01.GetComponent<YukkuriMove>().papa = koibito;
				baby01.GetComponent<YukkuriMove>().familyNumber = familyNumber;
				ochibi = baby01;
			}
			// Velocity is set to ten times the gap, so the baby stays pinned to the plant while
			// still moving under physics.
			rigidBaby01.velocity = (plantObj.transform.GetChild(0).transform.position - baby01.transform.position) * 10;
			if (seichouBaby01 <= 0){
				seichouBaby01 = 1;
				// Size is 0.05 times (0.5 + 0.5 times (1 - ninShinTime/200)). At 220 this gives
				// 0.0225, at 100 it gives 0.0375, and at 0 it gives 0.05.
				baby01.GetComponent<YukkuriMove>().taichou = 0.05f * (0.5f + 0.5f * (1 - (ninShinTime / 200f)));
			}
			else{
				seichouBaby01 -= Time.deltaTime;
			}
		}
		else{
			// Birth. The child keeps its current taichou and starts running the full adult Update
			// next frame.
			if (baby01 != null){
				rigidBaby01 = null;
				baby01.GetComponent<YukkuriMove>().iAmBaby = false;
				baby01.GetComponent<YukkuriMove>().specialVoice = baby01.GetComponent<YukkuriMove>().yukkurishite;
				specialVoice = yukkurishite;
				if (koibito != null){
					koibito.GetComponent<YukkuriMove>().specialVoice = koibito.GetComponent<YukkuriMove>().yukkurishite;
				}
				baby01 = null;
			}
			if (plantObj != null){
				Destroy(plantObj);
			}
		}
	}
	/// <summary>
	/// Damage, kyoufuTime above 5 or health below half each request the distressed skin and add to
	/// ochikomiTime at three times real time. Leftover ochikomiTime, or the last 20 seconds of
	/// ninShinTime, keep that skin after the cause is gone.
	/// </summary>
	private void Skin(){
		if (damageTime > 0 || kyoufuTime > 5 || healthTime < maxHealth*0.5f){
			requestSkin = 1;
			ochikomiTime += (Time.deltaTime*3); 
		}
		
		else if (ochikomiTime > 0) {
			requestSkin = 1;
		}
		
		else if (ninShinTime > 0 && ninShinTime <= 20){
			requestSkin = 1;
		}
		
		else{
			requestSkin = 0;
		}
		// The material is reassigned only on a change, not every frame.
		if (requestSkin != nowSkin){
			if (requestSkin == 0){
				transform.GetChild(0).Find("Body").GetComponent<SkinnedMeshRenderer>().material = skin01;
			}
			else if (requestSkin == 1){
				transform.GetChild(0).Find("Body").GetComponent<SkinnedMeshRenderer>().material = skin02;
			}
			nowSkin = requestSkin;
		}
	}
	/// <summary>
	/// The hair.enabled check makes this run once. It expects hatPos to have a child at that
	/// moment.
	/// </summary>
	private void Hair(){
		if (hairStyle > 0){
			if (hair.enabled){
				hair.enabled = false;
				Destroy(hatPos.GetChild(0).gameObject);
			}
		}
	}

	/// <summary>
	/// When something is carried and a house exists, the action switches to 7 toward a random child
	/// of GenkanParent for 20 to 40 seconds, unless it is already 6 or 7. The load is only pulled
	/// while the body is upright (FreezeRotation).
	/// </summary>
	private void Carry(){
		if (carryObj != null){
			if (myHouse != null){
				if (actionNumber != 7 && actionNumber != 6){
					actionTime = Random.Range(20f, 40f);
					moveTarget = myHouse.transform.Find("GenkanParent").GetChild(Random.Range(0, myHouse.transform.Find("GenkanParent").childCount)).gameObject;
					actionNumber = 7;
				}
			}
			if (rigidY.constraints == RigidbodyConstraints.FreezeRotation){
				// Picking something up ends a flower search at once.
				if (actionNumber == 4){
					actionTime = 0;
				}
				if (rigidCarry == null){
					rigidCarry = carryObj.GetComponent<Rigidbody>();
				}
				float carryH = 0;
				// A flower rides 0.1 above carryPos along the body's up axis, and a Yukkuri rides
				// half its own scale above it, so a 0.3-scale load rides 0.15 above.
				if (carryObj.name == "YukkuriFlower01"){
					carryH = 0.1f;
				}
				else if (carryObj.tag == "Yukkuri"){
					carryH = carryObj.transform.localScale.x  /2f;
				}
				// Velocity is eight times the gap, so the load chases carryPos each frame.
				rigidCarry.velocity = ((carryPos.position + transform.up * carryH) - carryObj.transform.position) * 8f;
			}
		}
		else if (rigidCarry != null){
			rigidCarry = null;
		}
	}

	/// <summary>
	/// Moves toward a target, picks the next action when actionTime expires, sets the rotation
	/// constraints, and makes one hop decision every moveTime interval. Hops are applied as a
	/// direct velocity along the forward axis.
	/// </summary>
	private void Move (){
		runTime += Time.deltaTime;
		if (moveTarget != null){
			// moveTarget overrides targetPos only while no detour is active. Action 2 clears
			// moveTarget instead.
			if (moveTargetOK && actionNumber != 2){
				targetPos = moveTarget.transform.position;
			}
		}
		if (actionNumber == 2){
			moveTarget = null;
		}
		if (myHouse != null){
			// A house whose y scale is below taichou is given up.
			if (myHouse.transform.localScale.y < taichou){
				myHouse = null;
			}
		}
		if (myhouseTime > 0){
			myhouseTime -= Time.deltaTime;
		}
		// After 8 seconds in action 6, the instance heads out to a random entrance as action 7 for
		// 8 seconds. Reaching that entrance puts it back into 6 in OnTriggerStay.
		if (actionNumber == 6){
			if (myHouse != null){
				houseEnterTime += Time.deltaTime;
				if (houseEnterTime > 8){
					actionNumber = 7;
					actionTime = 8;
					moveTarget = myHouse.transform.Find("GenkanParent").GetChild(Random.Range(0, myHouse.transform.Find("GenkanParent").childCount)).gameObject;
				}
				else{
					moveTarget = myHouse;
				}
			}
		}
		if (actionNumber == 7){
			if (myHouse == null){
				actionNumber = 5;
			}
		}
		// Any enemy forces action 8 and makes the enemy the target. Losing the enemy drops action
		// 8 back to 0.
		if (enemyTrget != null){
			moveTarget = enemyTrget;
			if (actionNumber != 8){
				actionNumber = 8;
			}
		}
		else{
			if (actionNumber == 8){
				actionNumber = 0;
			}
		}
		targetPos.y = transform.position.y;
		if (damageTime <= 0 && transform.parent == null){
			// Turns 3% of the way toward the target each frame, and never while damaged or
			// parented.
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(targetPos - transform.position), 0.03f);
		}	
		if (actionTime > 0){
			actionTime -= Time.deltaTime;
		}
		else{
			// When an action expires, a carried Yukkuri is released, while a carried flower stays.
			if (carryObj != null){
				if (carryObj.tag == "Yukkuri"){
					carryObj.GetComponent<YukkuriMove>().hakobareteru = false;
					carryObj = null;
					rigidCarry = null;
					talkTime = 0;
				}
			}
			// Without a house, half the expiries go straight to a 10 to 20 second house search.
			// Otherwise an integer roll from 0 to 15 gives: 0 goes to 0, 1 to 8 go to 1, 9 goes to
			// 2, 10 to 14 go to 4, and 15 goes to 5 or 7.
			if (myHouse != null || (myHouse == null && Random.Range(0, 2) == 1)){
				int actiontemp = Random.Range(0, 16);
				if (actiontemp < 1){
					actionNumber = 0;
					actionTime = Random.Range(2f, 6f);
				}
				else if (actiontemp >= 1 && actiontemp < 9){
					actionNumber = 1;
					actionTime = Random.Range(5f, 15f);
				}
				else if (actiontemp == 9){
					actionNumber = 2;
					actionTime = Random.Range(15f, 30f);
				}
				else if (actiontemp >= 10 && actiontemp < 15){
					actionNumber = 4;
					actionTime = Random.Range(30f, 60f);
				}
				else if (actiontemp == 15){
					if (Random.Range(0, 2) == 1 || myHouse == null){
						actionNumber = 5;
						actionTime = Random.Range(20f, 40f);
					}
					else{
						actionNumber = 7;
						actionTime = Random.Range(20f, 40f);
						moveTarget = myHouse.transform.Find("GenkanParent").GetChild(Random.Range(0, myHouse.transform.Find("GenkanParent").childCount)).gameObject;
					}
				}
				// For actions other than 2 and 4, the nearest relative within 100 units becomes
				// moveTarget. A null relative is put at (9999,9999,9999), so any present relative
				// beats it and the 100-unit check rejects it. With ties, the earlier relative in
				// the chain wins.
				if (actionNumber != 2 && actionNumber != 4){
					Vector3 ochibiPos = new Vector3(9999f, 9999f, 9999f);
					if (ochibi != null){
						ochibiPos = ochibi.transform.position;
					}
					Vector3 koibitoPos = new Vector3(9999f, 9999f, 9999f);
					if (koibito != null){
						koibitoPos = koibito.transform.position;
					}
					Vector3 mamaPos = new Vector3(9999f, 9999f, 9999f);
					if (mama != null){
						mamaPos = mama.transform.position;
					}
					Vector3 anePos = new Vector3(9999f, 9999f, 9999f);
					if (ane != null){
						anePos = ane.transform.position;
					}
					Vector3 imoutoPos = new Vector3(9999f, 9999f, 9999f);
					if (imouto != null){
						imoutoPos = imouto.transform.position;
					}
					Vector3 papaPos = new Vector3(9999f, 9999f, 9999f);
					if (papa != null){
						papaPos = papa.transform.position;
					}
					Vector3 nearestPos = new Vector3(9999f, 9999f, 9999f);
					GameObject nearest = null;
					if (Vector3.Distance(ochibiPos, transform.position) < Vector3.Distance(koibitoPos, transform.position)){
						nearestPos = ochibiPos; nearest = ochibi;
					}
					else{
						nearestPos = koibitoPos; nearest = koibito;
					}
					if (Vector3.Distance(nearestPos, transform.position) > Vector3.Distance(mamaPos, transform.position)){
						nearestPos = mamaPos; nearest = mama;
					}
					if (Vector3.Distance(nearestPos, transform.position) > Vector3.Distance(anePos, transform.position)){
						nearestPos = anePos; nearest = ane;
					}
					if (Vector3.Distance(nearestPos, transform.position) > Vector3.Distance(imoutoPos, transform.position)){
						nearestPos = imoutoPos; nearest = imouto;
					}
					if (Vector3.Distance(nearestPos, transform.position) > Vector3.Distance(papaPos, transform.position)){
						nearestPos = papaPos; nearest = papa;
					}
					// If no relative is within 100, any moveTarget already set stays.
					if (Vector3.Distance(nearestPos, transform.position) < 100){
						moveTarget = nearest;
					}
					if (moveTarget == null){
						targetPos = transform.position + new Vector3(Random.Range(-10, 10), Random.Range(-10, 10), Random.Range(-10, 10));
					}
					else{
						// targetPos is zeroed here, and the next Move call replaces it with
						// moveTarget's position while moveTargetOK is true.
						targetPos = Vector3.zero;
					}
				}
				else{
					moveTarget = null;
					targetPos = transform.position + new Vector3(Random.Range(-10, 10), Random.Range(-10, 10), Random.Range(-10, 10));
				}
				
			}
			else{
				actionNumber = 5;
				actionTime = Random.Range(10f, 20f);
			}
		}
		// Rotation is free while airborne or moving faster than 5 on x or z, held upright when
		// grounded and undamaged, and free while damaged. Hops below only happen when upright.
		if (!grounded || rigidY.velocity.x > 5 || rigidY.velocity.x < -5 || rigidY.velocity.z > 5 || rigidY.velocity.z < -5){
			rigidY.constraints = RigidbodyConstraints.None;
		}
		else if (damageTime <= 0) {
			rigidY.constraints = RigidbodyConstraints.FreezeRotation;
		}
		else{
			rigidY.constraints = RigidbodyConstraints.None;
		}
		if (!hakobareteru){
			if (actionNumber >= 1){
				// The first branch is one hop decision per interval: 0.4 seconds normally and 0.8
				// seconds when fighting while weak.
				if (moveTime <= 0){
					// For example, moveSpeed 1, jumpPower 3 and taichou 0.5 give 0.5 and 1.5.
					// Outside a fight these become 0.75 and 2.25. In a fight below half health
					// they become 0.25 and 0.75.
					float moveChange = moveSpeed * taichou;
					float jumpChange = jumpPower * taichou;
					if (moveChange < 0.1f){
						moveChange = 0.1f;
					}
					if (jumpChange < 0.1f){
						jumpChange = 0.1f;
					}
					moveTime = 0.4f;
					if (actionNumber != 8){
						moveChange *= 1.5f;
						jumpChange *= 1.5f;
					}
					else{
						if (healthTime < maxHealth*0.5){
							moveChange *= 0.5f;
							jumpChange *= 0.5f;
							moveTime = 0.8f;
						}
					}
					if (damageTime <= 0){
						RaycastHit whatGroundTemp;
						// The sphere of radius taichou/3 starts half a body above the position and
						// reaches 0.8 taichou down. Finding no ground adds 0.8 to kyoufuTime each
						// check.
						if (Physics.SphereCast(transform.position + Vector3.up*(taichou/2f), taichou/3f, Vector3.down, out  whatGroundTemp, taichou*0.8f, whatGround)){
							grounded = true;
						}
						else{
							grounded = false;
							kyoufuTime += 0.8f;
						}
					}
					if (actionNumber == 3){
						if (aite != null){
							// Contact continues while the two are closer than the sum of their
							// scales. A body below 0.7 of aite's scale nudges forward into it.
							if (Vector3.Distance(aite.transform.position, transform.position) < (aite.transform.localScale.x + taichou)){
								moveTarget = aite;
								targetPos = moveTarget.transform.position;
								animator.SetFloat("RunSpeed", 0);
								animator.SetBool("SuriSuri", true);
								if (taichou < aite.transform.localScale.x * 0.7){
									rigidY.velocity = transform.forward * (moveChange*1f) + Vector3.up * (jumpChange/5f);
								}
								// Pairing needs aite to be neither disliked nor the enemy, this
								// instance to be smaller than aite, and either aite already being
								// koibito or both being unpaired.
								if ((aite != null && kiraiTarget != aite && enemyTrget != aite && koibito == aite && taichou < aite.transform.localScale.x) ||
									(aite != null && kiraiTarget != aite && enemyTrget != aite && koibito == null && aite.GetComponent<YukkuriMove>().koibito == null && taichou < aite.transform.localScale.x)){
									// The odds are 1 in 10 times 1 in 6, so 1 in 60 per hop, and
									// never while a plant exists. This instance becomes the
									// carrier with ninShinTime 220, and both gain 30 to 39
									// yorokobi.
									if (plantObj == null && Random.Range(0, 10) == 1 && Random.Range(0, 6) == 2){
										koibito = aite;
										aite.GetComponent<YukkuriMove>().koibito = gameObject;
										aite.GetComponent<YukkuriMove>().familyNumber = familyNumber;
										ninShinTime = 220f;
										yorokobi += Random.Range(30, 40);
										aite.GetComponent<YukkuriMove>().yorokobi += Random.Range(30, 40);
									}
								}
							}
							else{
								if (aite != null){
									aite = null;
								}
								actionTime = 0;
							}
						}
						else{
							actionTime = 0;
						}
					}
					else{
						animator.SetBool("SuriSuri", false);
						// An oldPos of zero means WallEnter has not run yet. Moving no more than
						// 0.2 taichou since the last detour counts as stuck and picks a new
						// detour. Moving further lets moveTarget steer again.
						if (oldPos != Vector3.zero){
							if (Vector3.Distance(transform.position, oldPos) <= (0.2f * taichou)){
								WallEnter(null);
							}
							else{
								moveTargetOK = true;
							}
						}
						if (rigidY.constraints == RigidbodyConstraints.FreezeRotation){
							if(grounded){
								// The ray starts 0.8 taichou ahead and points down and forward. A
								// hit means ground ahead, so a hop is allowed. A miss means an
								// edge, which adds fear and turns the body away.
								if (Physics.Raycast(transform.position + transform.forward*(taichou*0.8f), Vector3.down*taichou*4f + transform.forward * taichou*1.5f, taichou*2f, whatGround)){
									if (actionNumber == 8 || (enemyTrget != null && Vector3.Distance(enemyTrget.transform.position, transform.position) <= enemyTrget.transform.localScale.x + taichou)){
										// A lunge goes at four times speed, with the jump scaled
										// by the enemy's y scale. It opens the 0.5 second damage
										// window and keeps the chase going for 0.3 to 5 seconds.
										if (attackTime <= 0){
											attackChaseTime = Random.Range(0.3f, 5f);
											attackTime = 0.5f;
											animator.SetFloat("RunSpeed", 6);
											rigidY.velocity = transform.forward * (moveChange*4f) + Vector3.up * ((jumpChange * enemyTrget.transform.localScale.y)*4f);
										}
									}
									else{
										// When runTime is between 10 and 20, hops become low, fast
										// runs. Past 20, runTime restarts at -10 to 5.
										if (runTime > 10){
											if (runTime > 20){
												runTime = Random.Range(-10f, 5);
											}
											animator.SetFloat("RunSpeed", 6);
											rigidY.velocity = transform.forward * (moveChange*1.5f) + Vector3.up * (jumpChange/5f);
										}
										else{
										animator.SetFloat("RunSpeed", 0);
											// One hop in 10 is a high hop, with half the forward
											// speed and twice the jump.
											if (Random.Range(0, 10) == 1){
												rigidY.velocity = transform.forward * (moveChange*0.5f) + Vector3.up * (jumpChange*2f);
											}
											else{
												rigidY.velocity = transform.forward * (moveChange) + Vector3.up * (jumpChange);
											}
										}
									}
								}
								else{
									kyoufuTime += 0.8f;
									WallEnter(null);
								}
							}
						}
					}
					// Scale, mass and label height follow taichou after every hop decision.
					nameY.GetComponent<CameraFollowPlayer>().height = taichou;
					transform.localScale = new Vector3(taichou, taichou, taichou);
					rigidY.mass = taichou * 10;
				}
				else{
					moveTime -= Time.deltaTime;
				}
			}
			else{
				animator.SetBool("SuriSuri", false);
				animator.SetFloat("RunSpeed", 0);
				if (rigidY.constraints == RigidbodyConstraints.FreezeRotation){
					rigidY.velocity = new Vector3(rigidY.velocity.x*0.9f, rigidY.velocity.y, rigidY.velocity.z*0.9f);
				}
			}
		}
		else{
			// While carried, mass is 0.001, so the carrier's velocity drive moves it easily.
			transform.localScale = new Vector3(taichou, taichou, taichou);
			nameY.GetComponent<CameraFollowPlayer>().height = taichou;
			rigidY.mass = 0.001f;
		}
	}

	/// <summary>
	/// Below half health, health regains 0.2 per second. At taichou 1, going from 40 back to 50
	/// takes 50 seconds. While weak, yorokobi and any enemy are cleared and animation slows to half
	/// speed.
	/// </summary>
	private void Voice(){
		if (talkTime > 0){
			if (talkTime > 90){
				talkTime = 90;
			}
			talkTime -= Time.deltaTime;
		}
		if (healthTime < maxHealth*0.5){
			healthTime += Time.deltaTime*0.2f;
			yorokobi = 0;
			if (enemyTrget != null){
				enemyTrget = null;
				actionNumber = 0;
			}
			animator.speed = 0.5f;
		}
		else{
			if (audioS.isPlaying || damageTime > 0){
				animator.speed = 2;
			}
			else{
				animator.speed = 1;
			}
		}
		// A new clip is chosen once voiceTime runs out, or at once when specialVoice is queued.
		// The earliest matching condition wins: damage, weakness, fear, enemy, ochikomiTime, song,
		// worry, yorokobi, actions 4, 3 and 2, talk, walking to a relative, and finally the
		// default.
		if (voiceTime <= 0 || specialVoice != null){
			// Clips marked special are kept. The others can be replaced by VoiceSub with pregnancy
			// lines.
			bool special = false;
			if (specialVoice == null){
				if (damageTime > 0) {
					special = true;
					if (Random.Range(0, 2) == 1){
						audioS.clip = yunyaaa;
					}
					else{
						audioS.clip = yunyayunyayunya;
					}
				}
				else if (healthTime < maxHealth*0.5f){
					special = true;
					if (Random.Range(0, 2) == 1){
						audioS.clip = shinitakunai;
					}
					else{
						audioS.clip = tasukete;
					}
				}
				else if (kyoufuTime > 5){
					special = true;
					if (Random.Range(0, 2) == 1){
						audioS.clip = kowagaru01;
					}
					else{
						audioS.clip = kowagaru02;
					}
				}
				else if (enemyTrget != null){
					special = true;
					int voiceTemp = Random.Range(0, 3);
					if (voiceTemp == 0){
						audioS.clip = ikaku;
					}
					
					else if (voiceTemp == 1){
						audioS.clip = attiike;
					}
					
					else{
						audioS.clip = pukkuuu;
					}
					
				}
				
				else if (ochikomiTime > 0) {
					special = true;
					// ochikomiTime is split into three bands: below 20, 20 to 40, and 40 or more.
					// In the middle band, a roll of 0 picks yunyaaa, 1 picks yunyayunyayunya, 3
					// picks kowagaru01, and 2, 4 and 5 pick kowagaru02.
					if (ochikomiTime < 20) {
						if (Random.Range(0, 2) == 1){
							audioS.clip = tsuyogari;
						}
						else{
							audioS.clip = ikaku;
						}
					}
					
					else if (ochikomiTime < 40){
						int voiceTemp = Random.Range(0, 6);
						if (voiceTemp == 0){
							audioS.clip = yunyaaa;
						}
						else if (voiceTemp == 1){
							audioS.clip = yunyayunyayunya;
						}
						else if (voiceTemp > 2 && voiceTemp <= 3){
							audioS.clip = kowagaru01;
						}
						else{
							audioS.clip = kowagaru02;
						}
					}
					
					else{
						int voiceTemp = Random.Range(0, 6);
						if (voiceTemp == 0){
							audioS.clip = yunyaaa;
						}
						else if (voiceTemp == 1){
							audioS.clip = yunyayunyayunya;
						}
						else {
							audioS.clip = tsuyogari;
						}
					}
					
				}
				
				
				else if (songTime > 30){
					if (Random.Range(0, 10) == 1){
						audioS.clip = yukkurishite;
					}
					else{
						audioS.clip = song01;
					}
				}
				else if (shinpaiTime > 0){
					special = true;
					audioS.clip = shinpaiVoice;
				}
				
				else if (yorokobi > 30){
					audioS.clip = waai;
				}
				
				else if (actionNumber == 4){
					if (Random.Range(0, 10) == 1){
						audioS.clip = song01;
					}
					else{
						audioS.clip = karisan;
					}
				}
				
				else if (actionNumber == 3){
					if (Random.Range(0, 10) == 1){
						audioS.clip = daisuki;
					}
					else{
						audioS.clip = surisurisuri;
					}
				}
				
				else if (actionNumber == 2){
					int voiceTemp = Random.Range(0, 3);
					if (voiceTemp == 0){
						audioS.clip = yukkurishite;
					}
					else if (voiceTemp == 1){
						audioS.clip = piknicsan;
					}
					else if (voiceTemp == 2){
						audioS.clip = osanpoosanpo;
					}
				}
				else if (talkTime > 0) {
					// During talk, an enemy within 5 units gets attiike. Otherwise, a roll of 0
					// comments on a same-family aite's pregnancy stage, using the bands above 200,
					// above 20 and the rest, and rolls of 1 and 4 both give talkIsshoni.
					if (enemyTrget != null && Vector3.Distance(enemyTrget.transform.position, transform.position) < 5){
						special = true;
						audioS.clip = attiike;
					}
					else{
						int voiceTemp = Random.Range(0, 5);
						if (voiceTemp == 0){
							if (aite != null){
								if (familyNumber == aite.GetComponent<YukkuriMove>().familyNumber){
									if (aite.GetComponent<YukkuriMove>().ninShinTime > 0){
										if (aite.GetComponent<YukkuriMove>().ninShinTime > 200){
											if (aite == koibito){
												audioS.clip = akachandekita;
											}
											else{
												audioS.clip = imoutodekita;
											}
										}
										
										else if (aite.GetComponent<YukkuriMove>().ninShinTime > 20){
											audioS.clip = babyTalk01;
										}
										else{
											audioS.clip = ganbare;
										}
									}
									else{
										audioS.clip = yukkurishite;
									}
								}
								else{
									audioS.clip = yukkurishite;
								}
							}
							else{
								audioS.clip = yukkurishite;
							}
						}
						else if (voiceTemp == 1){
							audioS.clip = talkIsshoni;
						}
						else if (voiceTemp == 2){
							audioS.clip = shiawase;
						}
						else if (voiceTemp == 3){
							audioS.clip = jiman;
						}
						else if (voiceTemp == 4){
							audioS.clip = talkIsshoni;
						}
					}
				}
				else if (moveTarget != null){
					if (moveTarget == ochibi){
						if (Random.Range(0, 2) == 0){
							audioS.clip = ochibichaan;
						}
						else{
							audioS.clip = kottidayo;
						}
					}
					else if (moveTarget == koibito){
						if (Random.Range(0, 2) == 0){
							// myType values other than 0 and 1 leave the previous clip in place.
							if (koibito.GetComponent<YukkuriMove>().myType == 0){
								audioS.clip = reimuu; 
							}
							else if (koibito.GetComponent<YukkuriMove>().myType == 1){
								audioS.clip = marisaa;
							}
						}
						else{
							audioS.clip = kottidayo;
						}
					}
					else if (moveTarget == mama){
						if (Random.Range(0, 2) == 0){
							audioS.clip = okaachaan;
						}
						else{
							audioS.clip = mattee;
						}
					}
					else if (moveTarget == papa){
						if (Random.Range(0, 2) == 0){
							audioS.clip = otoochaan;
						}
						else{
							audioS.clip = mattee;
						}
					}
					else if (moveTarget == ane){
						if (Random.Range(0, 2) == 0){
							audioS.clip = oneechaan;
						}
						else{
							audioS.clip = mattee;
						}
					}
					else if (moveTarget == imouto){
						if (Random.Range(0, 2) == 0){
							audioS.clip = imoutoo;
						}
						else{
							audioS.clip = kottidayo;
						}
					}
					else{
						audioS.clip = yukkurishite;
					}
				}
				else{
					audioS.clip = yukkurishite;
				}
			}
			else{
				special = true;
				audioS.clip = specialVoice;
				specialVoice = null;
			}
			if (special == false){
				VoiceSub();
			}
			// Pitch is 1 minus (taichou - 1) times 0.8, so taichou 0.5 gives 1.4, taichou 1 gives
			// 1.0 and taichou 0.1 gives 1.72.
			audioS.minDistance = taichou * 3.5f;
			audioS.pitch = 1 - (taichou-1) * 0.8f;
			audioS.Play();
			// The next clip waits for this one's length plus 0 to 6 seconds. A clip must be
			// assigned here.
			voiceTime = audioS.clip.length + Random.Range(0f, 6f);
		}
		else{
			voiceTime -= Time.deltaTime;
		}
	}
	/// <summary>
	/// Each branch has an 8 in 10 chance (a roll of 0 to 7). Own pregnancy comes first, then a
	/// same-family pregnant moveTarget. ninShinTime above 200 covers the first 20 seconds after
	/// pairing, and 20 or less covers the last 20. If neither branch fires, the clip chosen in
	/// Voice stays.
	/// </summary>
	private void VoiceSub(){
		if (ninShinTime > 0 && Random.Range(0, 10) < 8){
			if (ninShinTime > 200){
				audioS.clip = akachandekita;
			}
			else if (ninShinTime > 20){
				audioS.clip = babyTalk01;
			}
			else{
				audioS.clip = umareru;
			}
		}
		else if (moveTarget != null && moveTarget.tag == "Yukkuri" && moveTarget.GetComponent<YukkuriMove>().familyNumber == familyNumber && moveTarget.GetComponent<YukkuriMove>().ninShinTime > 0 && Random.Range(0, 10) < 8){
			if (moveTarget.GetComponent<YukkuriMove>().ninShinTime > 200){
				if (koibito == moveTarget) {
					audioS.clip = akachandekita;
				}
				else{
					audioS.clip = imoutodekita;
				}
			}
			
			else if (moveTarget.GetComponent<YukkuriMove>().ninShinTime > 20){
				audioS.clip = babyTalk01;
			}
			else{
				audioS.clip = umareru;
			}
		}

	}
	
	/// <summary>
	/// Every 5 to 10 seconds, one sphere is spawned at this position with this instance as owner. A
	/// distressed skin spawns a help sphere. Otherwise a search sphere is spawned whose tag and
	/// limit depend on the action: Flower and 200 for 4, Genkan and 200 with taichou for 5, and
	/// Yukkuri and 100 for the rest.
	/// </summary>
	private void Search(){
		if (searchTime <= 0){
			searchTime = Random.Range(5f, 10f);
			if (nowSkin != 0){
				GameObject helpTemp = Instantiate(helpSphere, transform.position, Quaternion.Euler(0, 0, 0));
				helpTemp.GetComponent<HelpSphere>().owner = gameObject;
			}
			else{
				GameObject sphereTemp = Instantiate(searchSphere, transform.position, Quaternion.Euler(0, 0, 0));
				if (actionNumber == 4){
					sphereTemp.GetComponent<SearchSphere>().limit = 200;
					sphereTemp.GetComponent<SearchSphere>().strTag = "Flower";
				}
				else if (actionNumber == 5){
					sphereTemp.GetComponent<SearchSphere>().limit = 200;
					sphereTemp.GetComponent<SearchSphere>().floatHensu = taichou;
					sphereTemp.GetComponent<SearchSphere>().strTag = "Genkan";
				}
				else{
					sphereTemp.GetComponent<SearchSphere>().limit = 100;
					sphereTemp.GetComponent<SearchSphere>().strTag = "Yukkuri";
				}
				sphereTemp.GetComponent<SearchSphere>().owner = gameObject;
			}
		}
		else{
			searchTime -= Time.deltaTime;
		}
	}
	private void OnTriggerStay(Collider col){
		// A Capture collider holds the body regardless of damage. Every other trigger is ignored
		// while damaged.
		if (col.gameObject.tag == "Capture"){
			handCatchTime = 0.5f;
			handObj = col.gameObject;
		}
		else if (damageTime <= 0){
			if (col.gameObject.tag == "Flower"){
				if (carryObj == null){
					if (actionNumber == 4){
						// During a flower search with empty hands, a copy of the flower's parts
						// prefab is spawned and becomes the carried object, which Carry then
						// moves.
						carryObj = Instantiate(col.gameObject.GetComponent<Flower>().parts, col.gameObject.transform.position, Quaternion.Euler(0, 0, 0));
					}
				}
			}
			else if (col.gameObject.tag == "Genkan"){
				// Only the entrance Move is heading for counts. Its grandparent becomes myHouse,
				// action 6 gets at least 10 seconds, and an undistressed instance queues
				// kokowoPlace for a first house or tadaima otherwise.
				if (col.gameObject == moveTarget){
					if (myHouse == null || actionNumber == 5){
						houseEnterTime = 0;
						if (nowSkin == 0){
							if (myHouse == null){
								specialVoice = kokowoPlace;
							}
							else{
								specialVoice = tadaima;
							}
						}
						myHouse = col.gameObject.transform.parent.parent.gameObject;
						actionNumber = 6;
						if (actionTime < 10){
							actionTime = 10;
						}
					}
					else if (actionNumber == 7){
						houseEnterTime = 0;
						actionNumber = 6;
						if (actionTime < 10){
							actionTime = 10;
						}
					}
				}
			}
			else if (col.gameObject.tag == "House"){
				// Inside the own house, myhouseTime rises at 2 per second up to 1. A carried
				// non-Yukkuri item is set down 0.1 above the house's position.
				if (myHouse != null && col.gameObject == myHouse){
					myhouseTime += Time.deltaTime*2;
					if (myhouseTime > 1){
						myhouseTime = 1;
					}
					if (carryObj != null){
						if (carryObj.tag != "Yukkuri"){
							if (nowSkin == 0){
								specialVoice = tadaima;
							}
							carryObj.transform.position = col.gameObject.transform.position + Vector3.up*0.1f;
							carryObj = null;
							rigidCarry = null;
						}
					}
				}
			}
		}
			
	}
	void OnTriggerEnter(Collider col) {
		if (damageTime <= 0){
			if (col.gameObject.tag == "Help"){
				// Another instance's help sphere sends this one to its owner, unless the owner is
				// the enemy or disliked. shinpaiTime takes the remaining actionTime, so the worry
				// clip lasts for the rest of the action.
				if (col.gameObject.GetComponent<HelpSphere>().owner != gameObject){
					if (col.gameObject.GetComponent<HelpSphere>().owner != enemyTrget && col.gameObject.GetComponent<HelpSphere>().owner != kiraiTarget){
						moveTarget = col.gameObject.GetComponent<HelpSphere>().owner;
						shinpaiTime = actionTime;
					}
				}
			}
		}
	}
	private void OnCollisionStay(Collision col){
		
		// Contact between adults. A disliked one starts a fight. Outside the own house any Yukkuri
		// can start contact, while inside it only family can and anyone else becomes the enemy.
		if (col.gameObject.tag == "Yukkuri"){
			if (col.gameObject.GetComponent<YukkuriMove>().iAmBaby == false){
				if (enemyTrget != col.gameObject){
					if (kiraiTarget == col.gameObject){
						enemyTrget = col.gameObject;
						attackChaseTime = 1;
					}
					else {
						if (myhouseTime <= 0){
							// Starting contact lasts 5 to 10 seconds. A partner below 60 is pulled
							// halfway toward this seiyokuTime, so 70 and 20 give 20 + 25 = 45.
							if (actionNumber != 3 && seiyokuTime > 60){
								aite = col.gameObject;
								actionNumber = 3;
								actionTime = Random.Range(5f, 10f);
								if (aite.GetComponent<YukkuriMove>().nowSkin == 1){
									shinpaiTime = 8;;
								}
								if (aite.GetComponent<YukkuriMove>().seiyokuTime < 60){
									aite.GetComponent<YukkuriMove>().seiyokuTime += (seiyokuTime - aite.GetComponent<YukkuriMove>().seiyokuTime)/2;
								}
							}
							else{
								if (aite != null && aite.GetComponent<YukkuriMove>().nowSkin == 1){
									shinpaiTime = 8;;
								}
								else{
									// Otherwise, ongoing contact adds 1.5 yorokobi and 10 talkTime
									// per second, unless aite is distressed, in which case worry
									// is set to 8 instead.
									yorokobi += Time.deltaTime*1.5f;
									talkTime += Time.deltaTime*10f;
								}
							}
						}
						else {
							if (col.gameObject.GetComponent<YukkuriMove>().familyNumber == familyNumber){
								if (actionNumber != 3 && seiyokuTime > 60){
									aite = col.gameObject;
									if (aite.GetComponent<YukkuriMove>().nowSkin == 1){
										shinpaiTime = 8;
									}
									actionNumber = 3;
									actionTime = Random.Range(5f, 10f);
									if (aite.GetComponent<YukkuriMove>().seiyokuTime < 60){
										aite.GetComponent<YukkuriMove>().seiyokuTime += (seiyokuTime - aite.GetComponent<YukkuriMove>().seiyokuTime)/2;
									}
								}
								else{
									if (aite != null && aite.GetComponent<YukkuriMove>().nowSkin == 1){
										shinpaiTime = 8;;
									}
									else{
										yorokobi += Time.deltaTime*1.5f;
										talkTime += Time.deltaTime*10f;
									}
								}
							}
							else{
								enemyTrget = col.gameObject;
								attackChaseTime = 1;
							}
						}
					}
				}
				// talkTime over 60 lets this instance pick up a body at most half its size.
				// Touching any other body while carrying drops the load and resets talkTime.
				if (talkTime > 60){
					if (carryObj == null){
						if (col.gameObject.transform.localScale.x <= taichou/2f){
							carryObj = col.gameObject;
							col.gameObject.GetComponent<YukkuriMove>().hakobareteru = true;
						}
					}
					else{
						if (col.gameObject != carryObj) {
							if (carryObj.tag == "Yukkuri"){
								carryObj.GetComponent<YukkuriMove>().hakobareteru = false;
							}
							carryObj = null;
							rigidCarry = null;
							talkTime = 0;
						}
					}
					if (talkTime > 90){
						if (carryObj != null){
							if (col.gameObject != carryObj) {
								if (carryObj.tag == "Yukkuri"){
									carryObj.GetComponent<YukkuriMove>().hakobareteru = false;
								}
								carryObj = null;
								rigidCarry = null;
								talkTime = 0;
							}
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Both instances receive this callback. The first branch takes a hit from an attacker, and the
	/// second deals one to the target. A single lunge can therefore cut the target's health through
	/// both branches when both size conditions hold.
	/// </summary>
	void OnCollisionEnter(Collision col) {
		if (col.gameObject.tag == "Yukkuri"){
			if (col.gameObject.GetComponent<YukkuriMove>().iAmBaby == false){
				if (col.gameObject.GetComponent<YukkuriMove>().attackTime > 0 && col.gameObject.GetComponent<YukkuriMove>().enemyTrget == gameObject) {
					// sa is the absolute size difference. When sizes are equal, knockback is zero.
					float sa = taichou - col.gameObject.transform.localScale.x;
					if (sa < 0){
						sa *= -1;
					}
					if (taichou < col.gameObject.transform.localScale.x * 1.5f){
						// For example, taichou 0.5 hit by a 0.8-scale attacker: sa is 0.3, health
						// drops by 0.8 × 2.3 = 1.84, damageTime rises by 6.5, and knockback is 4.5
						// times the gap.
						healthTime -= (col.gameObject.transform.localScale.x * (2 + sa));
						damageTime += 5 * (1 + sa);
							rigidY.velocity = -(col.gameObject.transform.position - transform.position) * (15 * sa);
						GameObject damSoundTemp = Instantiate(damSound, transform.position, transform.rotation);
							damSoundTemp.transform.position = damSoundTemp.transform.position;
						enemyTrget = col.gameObject;
						// The integer Random.Range gives 5 to 9 seconds of counter-chase.
						attackChaseTime = Random.Range(5, 10);
					}
				}
				else{
					if (attackTime > 0 && enemyTrget == col.gameObject){
						float sa = taichou - col.gameObject.transform.localScale.x;
						if (sa < 0){
							sa *= -1;
						}
						if (taichou >= col.gameObject.transform.localScale.x * 0.5f){
							col.gameObject.GetComponent<YukkuriMove>().healthTime -= (taichou * (2 + sa));
							col.gameObject.GetComponent<YukkuriMove>().damageTime += 5 * (1 + sa);
							col.gameObject.GetComponent<YukkuriMove>().rigidY.velocity = (col.gameObject.transform.position - transform.position) * (15 * sa);
							GameObject damSoundTemp = Instantiate(damSound, transform.position, transform.rotation);
							damSoundTemp.transform.position = damSoundTemp.transform.position;
						}
						col.gameObject.GetComponent<YukkuriMove>().enemyTrget = gameObject;
						col.gameObject.GetComponent<YukkuriMove>().attackChaseTime = Random.Range(5, 10);
					}
				}
			}
		}
		else if (col.gameObject.tag == "Ammo"){
			// Ammo adds 3 to 6 seconds of damage and 10 fear, and the projectile is destroyed.
			damageTime += Random.Range(3f, 6f);
			kyoufuTime += 10;
			Destroy(col.gameObject);
			GameObject damSoundTemp = Instantiate(damSound, transform.position, transform.rotation);
				damSoundTemp.transform.position = damSoundTemp.transform.position;
		}
	}
	
	/// <summary>
	/// Picks a detour up to 10 units ahead and up to 20 to either side. It records oldPos for the
	/// stuck check in Move and suspends moveTarget steering. A non-null col is ignored when it is
	/// this object or the current moveTarget.
	/// </summary>
	public void WallEnter(GameObject col){
		if (col != null){
			if (col.gameObject != gameObject && col.gameObject != moveTarget){
				moveTargetOK = false;
				oldPos = transform.position;
				targetPos = transform.position + transform.forward * Random.Range(0f, 10f) + transform.right * Random.Range(-20f, 20f);
			}
		}
		else{
			moveTargetOK = false;
			oldPos = transform.position;
			targetPos = transform.position + transform.forward * Random.Range(0f, 10f) + transform.right * Random.Range(-20f, 20f);;
		}
	}
}
