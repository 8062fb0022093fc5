/*
 * Sets up and drags one yukkuri character: Awake resolves its Rigidbody, AudioSource and the
 * YukkuriSpawn on the main camera, then draws random traits; Start reads PlayerPrefs options,
 * finds bones and renderers by child name, and hides tears, cheeks and weapons. FixedUpdate moves
 * the body only while osoraFlag is set: it follows the mouse each physics step and is flung away
 * from the camera on release. Start depends on Awake having already set yukkuriSpawn, myType and
 * seikaku00. The sliced flag skips nearly all of this setup. DestroyNamida removes the tear and
 * drool objects that Start looked up.
 */
using UnityEngine;
using UnityEngine.UI;
using NAudio.Wave;

public partial class YukkuriMove2 : MonoBehaviour
{
    public AudioClip kakegoeClip;
    public AudioClip osoraTonderu;
    public AudioClip reimuu;
    public AudioClip marisaa;
    public AudioClip arisuu;
    public AudioClip pachurii;
    public AudioClip chirunoo;
    public AudioClip remiryaa;
    public AudioClip frannn;
    public AudioClip okaa;
    public AudioClip otou;
    public AudioClip ochibi;
    public AudioClip onee;
    public AudioClip imou;
    public AudioClip peroperoVoice;
    public AudioClip[] umareruVoice;
    public AudioClip[] songVoiceA;
    public AudioClip[] songVoiceC;
    public AudioClip[] kusaiVoice;
    public AudioClip[] kimochiiVoice;
    public AudioClip[] kimochiiVoiceC;
    public AudioClip[] gomenVoice;
    public AudioClip[] doushiteVoice;
    public AudioClip[] atsuiVoice;
    public AudioClip[] samuiVoice;
    public AudioClip[] kaeshiteVoice;
    public AudioClip[] sekiVoice;
    public AudioClip[] korokoroVoice;
    public AudioClip[] kakegoe;
    public AudioClip[] kakegoeRankC;
    public AudioClip[] yorokobi;
    public AudioClip[] yorokobiRankC;
    public AudioClip[] kuufukuKoe;
    public AudioClip[] nemuiKoe;
    public AudioClip[] ikariKoe;
    public AudioClip[] ikariKoeRankC;
    public AudioClip[] nakiGoe;
    public AudioClip[] nakiGoeRankC;
    public AudioClip[] surisuriGoe;
    public AudioClip[] akachanDekita;
    public AudioClip[] akachanOokiku;
    public AudioClip[] imoutoOokiku;
    public AudioClip[] shinpaiVoice;
    public AudioClip[] chuuiVoice;
    public AudioClip[] asoboVoice;
    public AudioClip[] eatVoice;
    public AudioClip[] eatVoiceC;
    public AudioClip[] eatVoice_Mazui;
    public AudioClip[] eatVoiceC_Mazui;
    public AudioClip[] eatVoice_Cake;
    public AudioClip[] eatVoiceC_Cake;
    public AudioClip[] ningenOhayou;
    public AudioClip[] ningenKonichiwa;
    public AudioClip[] ningenKonbanwa;
    public AudioClip[] gohanda;
    public AudioClip[] gohanda_Leaf;
    public AudioClip[] gohanda_Cake;
    public AudioClip[] darekairu;
    public AudioClip[] osoraVoice;
    public AudioClip[] ikareVoice;
    public AudioClip[] ununVoice;
    AudioClip voiceClip;
    /// <summary>
    /// Flags up to inRoom, and myType, are read by Awake and Start, so they must be set before
    /// those callbacks run to affect setup.
    /// </summary>
    public bool rich;
    public bool newType;
    bool nobinobi;
    bool hoshokuOn;
    bool sugarWater;

    int childcount = 16;
    bool noSkinHead;
    [SerializeField] LayerMask whatGround;
    /// <summary>
    /// When true, Awake skips its trait setup, Start only sets kokohoreTime to 9999, and
    /// FixedUpdate does nothing.
    /// </summary>
    public bool sliced;
    public bool ikareFlag;
    /// <summary>
    /// While true, FixedUpdate steers the body toward the mouse; it is cleared together with
    /// MoveRoom.osoraFlag on the camera's parent when the drag ends.
    /// </summary>
    public bool osoraFlag;
    public bool inRoom;
    public bool playMode2D;
    public bool iamBaby;
    bool flyFlag;
    public bool pressControllA;
    public bool fridgeFlag;
    public bool rope;
    bool grounded;
    public Animator animator;
    public string myName;
    public string myId;
    /// <summary>
    /// Awake sets each relative's id to string.Format("{0,4}", 0), which is "   0". myId is drawn
    /// from 1..9998 and padded to the same width, so a drawn id never equals that value.
    /// </summary>
    public string koibitoId;
    public string mamaId;
    public string papaId;
    public string child1Id;
    public string child2Id;
    public string child3Id;
    public string ane1Id;
    public string ane2Id;
    public string ane3Id;
    public string imo1Id;
    public string imo2Id;
    public string imo3Id;
    public string serifu;
    public string lastFood;
    Text textName;
    /// <summary>
    /// Assigned in Awake and driven by FixedUpdate during a drag.
    /// </summary>
    public Rigidbody rigidY;
    Rigidbody carryRigid;
    Rigidbody takaraRigid;
    AudioSource audioS;
    YukkuriSpawn yukkuriSpawn;
    YukkuriMove2 mamaMove;

    float osoraGroundTime;
    /// <summary>
    /// Awake draws taichou from 0.2 to 0.8 when it is zero and also uses it as the uniform local
    /// scale. FixedUpdate scales the fling-damage speed threshold and the drag offset by it.
    /// </summary>
    public float moveSpeed = 0.5f;
    public float jumpPower = 0.5f;
    public float taichou;
    public float aijouTime;
    public float kanjouTime;
    public float ikariTime;
    public float sleepTime;
    public float damageTime;
    public float kuufukuTime;
    public float surisuriTime;
    public float swimLevel;
    public float healthTime;
    public float price;
    public float momiageSizeR00;
    public float momiageSizeL00;
    public float momiageSizeR01;
    public float momiageSizeR03;
    public float momiageSizeL01;
    public float momiageSizeL03;
    public float toraumaTime;
    public float natsukiTime;
    public float seichouEiyou = 0.0001f;
    /// <summary>
    /// seikaku00 is the drawn base value and seikaku a working copy. Values below 50 make a hard
    /// shake point uramiObj at the camera, and for myType above 1 a seikaku00 of 50 or more is one
    /// of the conditions for hiding the weapon.
    /// </summary>
    public float seikaku00;
    public float seikaku;
    public float koukando;
    public float onaraSpeed;
    public float onaraTime;
    public float jumyouTime;
    public float temp;
    public float bodyTemp;
    public float waterTime;
    public float hotTime;
    public float eatTime;
    public float seiyoku;
    public float ninshinTime;
    public float flyTime;
    public float yogoreTime;
    public float talkTime;
    public float foodSearchTime;
    public float toileGoTime;
    public float sutoresu;
    public float mazuiTime;
    public float onaraGamanTime;
    public float kusaitime;
    public float songTime;
    float nobinobiTime;
    float weaponTime;
    float danceChangeTime;
    public float targetChaseTime;
    float talkSpeakTime;
    float kimochiiTime;
    float shazaiTime;
    float skinTime;
    public float iceCollTime;
    public float korokoroTime;
    float kaeshiteTime;
    float helpSphereTime;
    public float helpTime;
    float peroperoTime;
    float kazokuTime;
    float deadCount;
    float deadTime;
    float takaraPlayTime;
    float kokohoreTime;
    float updateLimiter;
    public float captureTime;
    float startTime = 0.5f;
    float ikiTime;
    public float moveTime;
    public float maxHealth;

    float reqAnimSpeed;
    float urusaiTime;
    float osoraPower;
    float fallTime;
    public float smileTime;
    float rndmTargetTime;
    float namidaScaleR;
    float namidaScaleL;
    public float runTime;
    float eyeTime;
    float swimTime;
    float jumpTime;
    public float unkoTime;
    public float unkoShotTime;
    public float saveTime;

    public int ninshinType;
    public int myNumber;
    public int reqHatNumber;
    public int nowHatNumber;
    public int reqHairNumber;
    public int hairNumber;
    public int myType;
    /// <summary>
    /// Starts at -1, outside the 1..5 range Awake draws for the requested styles, so it never
    /// equals a requested style at first.
    /// </summary>
    int nowMomiStyleR = -1;
    int nowMomiStyleL = -1;
    public int nowCostume;
    public int reqCostume;
    public int osu;
    public int roomNum;
    public int babyModelNum = 0;
    public int babyHatModelNum = 0;
    public int orijinalMomiStyleR;
    public int orijinalMomiStyleL;
    public int reqMomiStyleR;
    public int bodyDamage;
    int sceneNum;
    public int reqMomiStyleL;
    int language;
    int mustVoice = 0;
    int nowSkin = -999;
    int groundCheckTime;
    int theBeat;
    int messageType = -1;
    int reqSkin;
    int eyeNumber;
    int hoppeRandom;

    GameObject[] yukkuries;
    public GameObject momiageObj;
    public GameObject ikiObj;
    public GameObject onara01Obj;
    public GameObject punch02Obj;
    public GameObject heartObj;
    public GameObject flowerObj;
    public GameObject starObj;
    public GameObject punchObj;
    public GameObject nameObj;
    public GameObject weeObj;
    public GameObject namidaObj;
    public GameObject targetObj;
    public GameObject kyoufuSphereObj;
    public GameObject uramiObj;
    public GameObject myPlant;
    public GameObject myPlantBaby;
    public GameObject myKoibito;
    public GameObject myMama;
    public GameObject myPapa;
    public GameObject myChild1;
    public GameObject myChild2;
    public GameObject myChild3;
    public GameObject myAne1;
    public GameObject myAne2;
    public GameObject myAne3;
    public GameObject myImo1;
    public GameObject myImo2;
    public GameObject myImo3;
    public GameObject aiteObj;
    public GameObject uwakiObj;
    public GameObject helpObj;
    public GameObject talkObj;
    public GameObject toileTarget;
    public GameObject myHouse;
    GameObject peroperoTarget;
    GameObject sphereTalk;
    GameObject sphereKyoufu;
    GameObject sphereKazoku;
    GameObject sphereVoice;
    GameObject namidaSphereR;
    GameObject namidaSphereL;
    GameObject myNameObj;
    GameObject wee;
    GameObject plant;
    GameObject iki;
    GameObject donut;
    public GameObject myHat;
    public GameObject myHat00;
    public GameObject myMomiageL;
    public GameObject myMomiageR;
    public GameObject kokohoreObj;
    public GameObject myTakara;
    public GameObject myFood;
    public GameObject unko;
    GameObject yogore;
    GameObject star;
    GameObject starSil;
    GameObject kokohore;
    public GameObject onara;
    public Transform eyeR;
    public Transform eyeL;
    public Transform hatPos;
    public Transform onaraPos;
    Transform mayuR;
    Transform mayuL;
    Transform mabutaUpR;
    Transform mabutaUpL;
    Transform mabutaDownR;
    Transform mabutaDownL;
    public Transform arm0R;
    public Transform arm0L;
    Transform arm2R;
    Transform arm2L;
    Transform hoppeR;
    Transform hoppeL;
    Transform kuchi;
    public Transform bero;
    public Transform kuchiUp;
    public Transform carryPos;
    Transform plantPos;
    Transform namidaR;
    Transform namidaL;
    Transform namidaBallR;
    Transform namidaBallL;
    Transform weaponPos;
    Transform weaponPos02;
    Transform spine;
    Transform weePos;
    Transform yukkuriCore;
    Transform yodare;
    Vector3 targetPos;
    Vector3 rndmTargetPos;
    Vector3 hatPositionRec;
    MeshRenderer MRnamidaR;
    MeshRenderer MRnamidaL;
    MeshRenderer MRnamidaBallR;
    MeshRenderer MRnamidaBallL;
    MeshRenderer MRhoppeR;
    MeshRenderer MRhoppeL;
    SkinnedMeshRenderer SRhair99;
    SkinnedMeshRenderer SRhair01;
    SkinnedMeshRenderer SRhair03Reimu;
    SkinnedMeshRenderer SRhair04Marisa;
    SkinnedMeshRenderer SRhair05Alice;
    SkinnedMeshRenderer SRhair06Pachu;
    SkinnedMeshRenderer SRhair07Chirno;
    SkinnedMeshRenderer SRhair08Remi;
    SkinnedMeshRenderer SRhair09Fran;
    SkinnedMeshRenderer SRhair10Myon;
    SkinnedMeshRenderer SRhair11Sakuya;
    SkinnedMeshRenderer SRbody;
    SkinnedMeshRenderer SRmomi;

    void Awake()
    {
        rigidY = GetComponent<Rigidbody>();
        // The main camera must carry a YukkuriSpawn component. Its language, temperatures, stage
        // number and sky clock are all read from here.
        yukkuriSpawn = Camera.main.GetComponent<YukkuriSpawn>();
        language = yukkuriSpawn.language;
        audioS = GetComponent<AudioSource>();
        // Set before the sliced check, so sliced objects also start with hairNumber -1.
        hairNumber = -1;

        if (!sliced)
        {
            koibitoId = string.Format("{0,4}", 0);
            mamaId = string.Format("{0,4}", 0);
            papaId = string.Format("{0,4}", 0);
            child1Id = string.Format("{0,4}", 0);
            child2Id = string.Format("{0,4}", 0);
            child3Id = string.Format("{0,4}", 0);
            ane1Id = string.Format("{0,4}", 0);
            ane2Id = string.Format("{0,4}", 0);
            ane3Id = string.Format("{0,4}", 0);
            imo1Id = string.Format("{0,4}", 0);
            imo2Id = string.Format("{0,4}", 0);
            imo3Id = string.Format("{0,4}", 0);

            // Assumes a child named "Yukkuri" with an Animator. If it is missing, Find returns
            // null and this line throws.
            animator = transform.Find("Yukkuri").GetComponent<Animator>();
            // A nonzero taichou already serialized on the object is kept, and the scale is then
            // left as it is. Objects tagged Food get a size value but keep their scale.
            if (taichou == 0)
            {
                taichou = Random.Range(0.2f, 0.8f);
                if (gameObject.tag != "Food")
                {
                    transform.localScale = Vector3.one * taichou;
                }
            }
            runTime = Random.Range(-10.0f, 5.0f);
            // The int overload of Random.Range excludes its maximum, so Nezou is 0..2 and
            // KorokoroStyle is 0 or 1.
            animator.SetInteger("Nezou", Random.Range(0, 3));
            animator.SetInteger("KorokoroStyle", Random.Range(0, 2));

            nowHatNumber = -1;
            babyModelNum = 0;
            babyHatModelNum = 0;
            messageType = -1;

            // The int overload gives 500..3599, stored as a float.
            kuufukuTime = Random.Range(500, 3600);
            moveTime = Random.Range(2.0f, 4.0f);
            swimLevel = Random.Range(0.0f, 4.0f);

            maxHealth = 100;
            healthTime = maxHealth;

            // Only drawn when no value is already set. myType 5 draws from 70..98 and every other
            // type from 0..98. A draw of 0 leaves seikaku00 at zero.
            if (seikaku00 == 0)
            {
                if (myType != 5)
                {

                    seikaku00 = Random.Range(0, 99);
                }
                else
                {
                    seikaku00 = Random.Range(70, 99);
                }
            }
            seikaku = seikaku00;

            // The default range applies to any myType other than 0 to 3, and for those types osu
            // keeps whatever value it already had.
            seiyoku = Random.Range(0.0f, 9999.0f);
            if (myType == 0)
            {
                seiyoku = Random.Range(0.0f, 4000.0f);
                osu = 0;
            }
            else if (myType == 1)
            {
                seiyoku = Random.Range(2000.0f, 9999.0f);
                osu = 1;
            }
            else if (myType == 2)
            {
                seiyoku = Random.Range(0.0f, 9999.0f);
                osu = 1;

            }
            else if (myType == 3)
            {
                seiyoku = Random.Range(0.0f, 4000.0f);
                osu = 0;
            }

            // A coin flip picks either the wide range 1..299 or the narrow range 290..299.
            if (Random.Range(0, 2) == 0)
            {
                kokohoreTime = Random.Range(1, 300);
            }
            else
            {
                kokohoreTime = Random.Range(290, 300);
            }

            koukando = Random.Range(18.0f, 99.0f);

            sutoresu = Random.Range(0.0f, 50.0f);

            onaraTime = Random.Range(10, 20);

            onaraSpeed = Random.Range(1.0f, 2.0f);

            ninshinType = Random.Range(0, 2);
            if (myType == 3)
            {
                // myType 3 gets a lifespan of 4000..5999, and every other type gets 5000..8999.
                jumyouTime = Random.Range(4000, 6000);
            }
            else
            {
                jumyouTime = Random.Range(5000, 9000);
            }

            orijinalMomiStyleL = Random.Range(1, 6);

            // Only a 1 in 10 draw gives the right side its own style from 1..5, which can still
            // match the left. Otherwise the right copies the left.
            if (Random.Range(0, 10) == 1)
            {
                orijinalMomiStyleR = Random.Range(1, 6);
            }
            else
            {
                orijinalMomiStyleR = orijinalMomiStyleL;

            }

            reqMomiStyleR = orijinalMomiStyleR;
            reqMomiStyleL = orijinalMomiStyleL;

            // Food-tagged objects get a random hair number from 0 to 2, and all others get 2.
            if (gameObject.tag == "Food")
            {
                reqHairNumber = Random.Range(0, 3);
            }
            else
            {
                reqHairNumber = 2;
            }

            // Outdoors the spawner temperature is used. Indoors, water forces 20, and otherwise
            // roomTempPlus is used unless fridgeFlag is set. With fridgeFlag set and no water,
            // temp keeps its existing value.
            if (!inRoom)
            {
                temp = yukkuriSpawn.temp;
            }
            else
            {
                if (waterTime > 0)
                {
                    temp = 20.0f;
                }
                else if (fridgeFlag == false)
                {
                    temp = yukkuriSpawn.roomTempPlus;

                }

            }

            // For example, temp 25 gives a bodyTemp of 15.
            bodyTemp = temp * 0.6f;

            // flyFlag is set here for myType 10 and above.
            if (myType >= 10 || nowHatNumber == 62 || nowHatNumber == 50)
            {
                flyFlag = true;
            }

            // Floors bodyTemp for myType 10. For example, temp 5 gives 3, which is then raised to
            // 5.
            if (myType == 10)
            {
                if (bodyTemp < 5)
                {
                    bodyTemp = 5.0f;
                }
            }

            // The padded width matches the "{0,4}" relative ids.
            myId = string.Format("{0, 4}", Random.Range(1, 9999));
        }
    }
    void Start()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so an option that was never saved counts
        // as off.
        if (PlayerPrefs.GetInt("nobinobi") == 0)
        {
            nobinobi = false;
        }
        else
        {
            nobinobi = true;
            nobinobiTime = Random.Range(-10.0f, 0.0f);
        }

        if (PlayerPrefs.GetInt("sugarWater") == 0)
        {
            sugarWater = false;
        }
        else
        {
            sugarWater = true;
        }

        // The stored value is inverted here: 0 or a missing key makes noSkinHead true.
        if (PlayerPrefs.GetInt("noSkinHead") == 0)
        {
            noSkinHead = true;
        }
        else
        {
            noSkinHead = false;
        }

        if (!sliced)
        {

            // This only ever sets hoshokuOn to true. Any other stored value leaves the field at
            // its default.
            if (PlayerPrefs.GetInt("hoshokuOn") == 1)
            {
                hoshokuOn = true;
            }

            // A sleepTime of zero is replaced according to the sky clock. Hours 5..21 give 0..99.
            // Because && binds tighter than ||, the second branch catches hours after 21 and from
            // 2 up to 5, giving 350..449; for example, hour 3 or hour 23. Hours before 2 give
            // 400..489.
            if (sleepTime == 0)
            {
                if (yukkuriSpawn.todSky.Cycle.Hour >= 5.0f && yukkuriSpawn.todSky.Cycle.Hour <= 21.0f)
                {
                    sleepTime = Random.Range(0, 100);
                }
                else if (yukkuriSpawn.todSky.Cycle.Hour > 21 || yukkuriSpawn.todSky.Cycle.Hour >= 2 && yukkuriSpawn.todSky.Cycle.Hour <= 21.0f)
                {
                    sleepTime = Random.Range(350, 450);
                }
                else
                {
                    sleepTime = Random.Range(400, 490);

                }

            }
            sceneNum = yukkuriSpawn.stageNum;
            korokoroTime = Random.Range(0, 30);

            // Each lookup below assumes the exact bone hierarchy under "Yukkuri". A missing name
            // makes Find return null and the chained call throw, which stops the rest of Start.
            yukkuriCore = transform.Find("Yukkuri");
            weePos = transform.Find("Yukkuri").Find("Root").Find("Onaka").Find("WeePos");
            spine = transform.GetChild(0).transform.Find("Root").Find("Onaka").Find("Spine");
            onaraPos = spine.Find("Hip").GetChild(0);
            kuchi = spine.Find("Jaw");
            bero = kuchi.GetChild(0).GetChild(0);
            kuchiUp = spine.Find("JawUp");
            yodare = kuchi.Find("Yodare");
            hoppeR = spine.Find("HoppeRight");
            hoppeL = spine.Find("HoppeLeft");
            mayuR = spine.Find("MayuRight");
            mayuL = spine.Find("MayuLeft");
            mabutaUpR = spine.Find("RightMabutaUp");
            mabutaUpL = spine.Find("LeftMabutaUp");
            mabutaDownR = spine.Find("RightMabutaDown");
            mabutaDownL = spine.Find("LeftMabutaDown");
            hatPos = spine.Find("HatPosition");

            arm0R = spine.Find("MomiageBone01R").GetChild(0);
            arm0L = spine.Find("MomiageBone04L").GetChild(0);
            arm2R = arm0R.GetChild(0);
            arm2L = arm0L.GetChild(0);
            carryPos = spine.Find("CarryPos");
            plantPos = spine.Find("PlantPos");
            eyeR = spine.Find("RightEye");
            eyeL = spine.Find("LeftEye");
            namidaR = mabutaDownR.Find("Namida");
            namidaL = mabutaDownL.Find("Namida");
            namidaBallR = mabutaDownR.Find("NamidaBall");
            namidaBallL = mabutaDownL.Find("NamidaBall");

            MRhoppeR = hoppeR.Find("HoppeR").GetComponent<MeshRenderer>();
            MRhoppeL = hoppeL.Find("HoppeL").GetComponent<MeshRenderer>();
            MRnamidaR = namidaR.GetComponent<MeshRenderer>();
            MRnamidaL = namidaL.GetComponent<MeshRenderer>();

            MRnamidaBallR = namidaBallR.GetComponent<MeshRenderer>();
            MRnamidaBallL = namidaBallL.GetComponent<MeshRenderer>();

            // Tears, tear balls and cheek meshes start hidden.
            MRnamidaR.enabled = false;
            MRnamidaL.enabled = false;
            MRnamidaBallR.enabled = false;
            MRnamidaBallL.enabled = false;
            MRhoppeR.enabled = false;
            MRhoppeL.enabled = false;

            // The body, momiage and hair renderers are only found for newType models. Otherwise
            // these fields stay null, which matters to DestroyNamida.
            if (newType)
            {
                SRbody = yukkuriCore.Find("Body").GetComponent<SkinnedMeshRenderer>();
                SRmomi = yukkuriCore.Find("Momi").GetComponent<SkinnedMeshRenderer>();

                SRhair99 = yukkuriCore.Find("Hair99").GetComponent<SkinnedMeshRenderer>();
                SRhair01 = yukkuriCore.Find("Hair01").GetComponent<SkinnedMeshRenderer>();
                SRhair03Reimu = yukkuriCore.Find("Hair03Reimu").GetComponent<SkinnedMeshRenderer>();
                SRhair04Marisa = yukkuriCore.Find("Hair04Marisa").GetComponent<SkinnedMeshRenderer>();
                SRhair05Alice = yukkuriCore.Find("Hair05Alice").GetComponent<SkinnedMeshRenderer>();
                SRhair06Pachu = yukkuriCore.Find("Hair06Pachu").GetComponent<SkinnedMeshRenderer>();
                SRhair07Chirno = yukkuriCore.Find("Hair07Chirno").GetComponent<SkinnedMeshRenderer>();
                SRhair08Remi = yukkuriCore.Find("Hair08Remi").GetComponent<SkinnedMeshRenderer>();
                SRhair09Fran = yukkuriCore.Find("Hair09Fran").GetComponent<SkinnedMeshRenderer>();
                SRhair10Myon = yukkuriCore.Find("Hair10Myon").GetComponent<SkinnedMeshRenderer>();
                SRhair11Sakuya = yukkuriCore.Find("Hair11Sakuya").GetComponent<SkinnedMeshRenderer>();
            }



            // myType 20 and above gets no weapon lookup, so weaponPos stays unassigned.
            if (myType < 20)
            {
                // Types above 1 use a WeaponPos bone on the spine. Types 0 and 1 use the first two
                // children of the left arm's inner bone.
                if (myType > 1)
                {
                    weaponPos = spine.Find("WeaponPos");
                }
                else
                {
                    weaponPos = arm2L.GetChild(0);
                    if (myType <= 1)
                    {
                        weaponPos02 = arm2L.GetChild(1);
                    }
                }

                if (gameObject.tag != "Food")
                {
                    // weaponTime is drawn from -120..-10, which is always at most 0. So for every
                    // type that matches this condition, the check below passes and the weapon
                    // objects start inactive.
                    if (myType <= 1 || myType == 4 || (myType > 1 && seikaku00 >= 50))
                    {
                        weaponTime = Random.Range(-120.0f, -10.0f);
                        if (weaponTime <= 0)
                        {
                            weaponPos.gameObject.SetActive(false);
                            if (myType <= 1)
                            {
                                weaponPos02.gameObject.SetActive(false);
                            }
                        }
                    }
                }
                else
                {
                    // Food-tagged objects have their weapon objects hidden and the references
                    // cleared, so later code sees null rather than a hidden object.
                    weaponPos.gameObject.SetActive(false);
                    if (myType <= 1)
                    {
                        weaponPos02.gameObject.SetActive(false);
                        weaponPos02 = null;
                    }
                    weaponPos = null;
                }
            }

            transform.Find("Yukkuri").Find("Okurumi").GetComponent<SkinnedMeshRenderer>().enabled = false;

            talkTime = Random.Range(14.0f, 19.0f);
            targetChaseTime = Random.Range(0, 20);
            // With a 1 in 3 chance, unkoTime starts near its top range of 530..550. Otherwise it
            // falls anywhere in 0..550.
            if (Random.Range(0, 3) == 0)
            {
                unkoTime = Random.Range(530.0f, 550);
            }
            else
            {
                unkoTime = Random.Range(0f, 550.0f);
            }

            songTime = Random.Range(0, 60);
        }
        else
        {
            kokohoreTime = 9999;
        }
    }

    void FixedUpdate()
    {
        if (!sliced)
        {
            // The rest of FixedUpdate only runs during a drag.
            if (osoraFlag == true)
            {
                KakegoeSelect();
                // The timer counts down by the physics step and is capped at 2 while positive. For
                // example, a value of 5 becomes 2 after the first step.
                if (osoraGroundTime > 0)
                {
                    osoraGroundTime -= Time.deltaTime;

                    if (osoraGroundTime > 2.0f)
                    {
                        osoraGroundTime = 2.0f;
                    }
                }

                float xMoveRet = 1f * Input.GetAxis("Mouse X");
                float zMoveRet = 1f * Input.GetAxis("Mouse Y");
                // The product of the two mouse axes is large only when both axes move at once. For
                // example, X 3 and Y -2 give -6, which triggers, while X 3 and Y 1 give 3, which
                // does not. Movement along one axis alone gives 0.
                float shake = xMoveRet * zMoveRet;

                if (shake < -4.0f || shake > 4.0f)
                {
                    // Each shaking step cuts sleepTime by 10 percent.
                    sleepTime *= 0.9f;
                    // The speed threshold grows with size. For example, taichou 0.5 makes it 2.5.
                    if (rigidY.velocity.magnitude > taichou * 5)
                    {
                        // kanjouTime jumps to -40 unless it is already below -31, and damageTime
                        // is raised to at least 6. Both then keep moving each step the shaking
                        // continues.
                        if (kanjouTime >= -31)
                        {
                            kanjouTime = -40.0f;
                        }
                        if (damageTime < 6.0f)
                        {
                            damageTime = 6.0f;
                        }

                        kanjouTime -= Time.deltaTime * 10.0f;
                        damageTime += Time.deltaTime * 5.0f;
                        aijouTime = 0;
                        smileTime = 0;
                        if (seikaku < 50)
                        {
                            uramiObj = Camera.main.gameObject;
                        }
                    }
                }

                // Releasing the left button, or being parented to another transform, ends the
                // drag. Both paths clear the flag on MoveRoom and on this object.
                if (!Input.GetMouseButton(0))
                {
                    ((Camera.main.transform.parent).GetComponent<MoveRoom>()).osoraFlag = false;
                    osoraFlag = false;
                    // The launch velocity grows with the distance from the camera. For example, a
                    // body 2 units away is flung at 16 units per second. Collision detection then
                    // drops back to Discrete.
                    rigidY.velocity = (transform.position - Camera.main.transform.position) * 8.0f;
                    rigidY.collisionDetectionMode = CollisionDetectionMode.Discrete;
                }
                else if (transform.parent != null)
                {
                    ((Camera.main.transform.parent).GetComponent<MoveRoom>()).osoraFlag = false;
                    osoraFlag = false;
                    rigidY.velocity = (transform.position - Camera.main.transform.position) * 8.0f;
                    rigidY.collisionDetectionMode = CollisionDetectionMode.Discrete;

                }
                else
                {
                    Vector3 mousePos = Input.mousePosition;
                    // Mouse z starts at 0, and ScreenToWorldPoint treats z as distance from the
                    // camera, so z 1 targets a point 1 unit in front of the lens.
                    mousePos.z++;

                    if (sceneNum != 11)
                    {
                        // The velocity is proportional to the gap between the target and the hat
                        // position, pushed forward by half of taichou. For example, a gap of 0.3
                        // gives 3 units per second.
                        rigidY.velocity = 10.0f * (Camera.main.ScreenToWorldPoint(mousePos) - hatPos.position + Camera.main.transform.forward * (taichou * 0.5f));
                    }
                    else
                    {
                        // In stage 11 the forward offset is taichou times 5, ten times the usual
                        // offset.
                        rigidY.velocity = 10.0f * (Camera.main.ScreenToWorldPoint(mousePos) - hatPos.position + Camera.main.transform.forward * (taichou * 5f));
                    }

                    // Continuous detection is used while dragging because the proportional
                    // velocity can be high enough to pass through thin colliders.
                    rigidY.collisionDetectionMode = CollisionDetectionMode.ContinuousDynamic;

                }
            }
        }
    }

    /// <summary>
    /// Relies on Start having run with newType true, because SRmomi and SRhair99 are only assigned
    /// there. The destroyed references are not cleared afterwards, so later reads of them find
    /// destroyed objects.
    /// </summary>
    public void DestroyNamida()
    {
        Destroy(namidaBallL.gameObject);
        Destroy(namidaBallR.gameObject);
        Destroy(namidaL.gameObject);
        Destroy(namidaR.gameObject);
        Destroy(namidaSphereL.gameObject);
        Destroy(namidaSphereR.gameObject);
        Destroy(yodare.gameObject);
        SRmomi.enabled = false;
        SRhair99.enabled = false;
        MRhoppeL.enabled = false;
        MRhoppeR.enabled = false;

    }
}
