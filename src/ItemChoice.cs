/*
 * Drives one item button in the play UI, using the MoveRoom found on the object tagged Player. A
 * click (OnClick) can throw a bought item from the camera, kick an object, sell what the player
 * carries, take control of a carried creature, or fire an action of the controlled creature.
 * Buttons with autoMaxTime above zero also repeat while held: PointerDown primes the timer, and
 * Update throws or kicks once per period while the mouse stays down. Money lives in the
 * PlayerPrefs key "money". Thrown objects are kept in the balloons slots and kicks in the single
 * kick field.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemChoice : MonoBehaviour
{
    public bool binta;
    GameObject katanaParent;
    public bool katana;
    public bool handPower;

    public GameObject[] gomiObj;
    public bool gomi;
    /// <summary>
    /// Chooses the controlled-creature action that OnClick runs. Any value above zero overrides
    /// every other mode of the button, and values other than 1, 2 or 3 do nothing.
    /// </summary>
    public int controllActionNum;
    public bool controllOff;
    public bool controll;
    /// <summary>
    /// Period of the hold-to-repeat mode in seconds. At zero or below, Update never sends ToyGun
    /// messages or throws.
    /// </summary>
    public float autoMaxTime;
    /// <summary>
    /// Repeat timer. PointerDown sets it to autoMaxTime, so the first held frame fires at once.
    /// After each shot it restarts at 0.1, so the next shot waits autoMaxTime - 0.1 seconds.
    /// Example: autoMaxTime 0.5 gives a shot on press, then one every 0.4 s.
    /// </summary>
    float autoNowTime;
    /// <summary>
    /// Price per use. In OnClick zero is free, and a negative value never marks the use as paid.
    /// </summary>
    public int cost;
    public bool thisIsKick;
    /// <summary>
    /// The one live kicked object. A new kick destroys the previous one, and Update destroys it
    /// once it is more than 3 units from the camera.
    /// </summary>
    GameObject kick;
    public bool thisIsSale;
    MoveRoom moveRoom;
    /// <summary>
    /// Voice key passed to MoveRoom.PlayVoice on a throw or kick click; null or empty plays
    /// nothing.
    /// </summary>
    public string voiceNum = "takai";
    public GameObject myItem;
    /// <summary>
    /// When non-empty, OnClick throws a random entry instead of myItem, except for Rope items.
    /// myItem must still be set, because it alone decides whether the button throws at all.
    /// </summary>
    public GameObject[] myItems;
    public float throwSpeed = 8;
    /// <summary>
    /// Ring of thrown objects. nowBalloon points at the slot reused next, and whatever still
    /// occupies that slot is destroyed first, so at most balloons.Length thrown objects exist.
    /// Example with three slots: throws fill slots 0, 1 and 2, and the fourth throw destroys the
    /// first. The array needs at least one slot.
    /// </summary>
    public GameObject[] balloons;
    int nowBalloon;
    // Use this for initialization
    void Start()
    {
        // Requires an object tagged Player that carries MoveRoom; every click path and the
        // held-fire path read it.
        moveRoom = GameObject.FindGameObjectWithTag("Player").GetComponent < MoveRoom>();
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame for repeat buttons, held or not. The katana variant hooks up the sword
        // once. The others send ToyGun to the camera's parent with mode 1 for handPower and mode 2
        // otherwise; binta sends nothing here.
        if (autoMaxTime > 0)
        {
            if (katana)
            {
                // Looked up only once: SwordShow.myObj is pointed back at this button and the
                // sword's first child is shown.
                if (katanaParent == null)
                {
                    katanaParent = GameObject.FindGameObjectWithTag("Parent_Sword");
                    katanaParent.GetComponent<SwordShow>().myObj = gameObject;
                    katanaParent.transform.GetChild(0).gameObject.SetActive(true);
                }
            }
            else if (binta)
            {

            }
            else if (handPower)
            {
                Camera.main.transform.parent.SendMessage("ToyGun", 1);
            }
            else
            {
                Camera.main.transform.parent.SendMessage("ToyGun", 2);
            }
        }
        if (kick != null)
        {
            // Applies to kicks from both OnClick and the held mode.
            if (Vector3.Distance(Camera.main.transform.position, kick.transform.position) > 3)
            {
                Destroy(kick);
            }
        }
        // Hold-to-repeat loop. It starts only after PointerDown has made autoNowTime positive, and
        // it stops when the mouse is released, which zeroes the timer. Katana buttons never enter
        // it.
        if (autoNowTime > 0 && !katana)
        {
            if (Input.GetMouseButton(0))
            {
                // Raises MoveRoom.ikariTime by twice the frame time while it is below 20, so it
                // can end slightly above 20. Example: 19.99 plus one 0.033 s frame gives about
                // 20.06.
                if (moveRoom.ikariTime < 20)
                {
                    moveRoom.ikariTime += Time.deltaTime * 2;
                }
                moveRoom.PlayVoice("okoru");

                // Binta only sends ToyGun mode 3 on each held frame; its timer never advances, so
                // it never throws or charges.
                if (binta)
                {
                    Camera.main.transform.parent.SendMessage("ToyGun", 3);
                }
                else
                {
                    if (handPower)
                    {
                        Camera.main.transform.parent.SendMessage("ToyGunDontMove", 1);
                    }
                    else
                    {
                        Camera.main.transform.parent.SendMessage("ToyGunDontMove", 2);
                    }

                    autoNowTime = autoNowTime + Time.deltaTime;
                    if (autoNowTime >= autoMaxTime)
                    {
                        autoNowTime = 0.1f;
                        if (myItem != null)
                        {
                            if (!thisIsKick)
                            {
                                // Only a paid throw spawns anything; with too little money the money
                                // icon plays its sound and is scaled to 3, as in OnClick.
                                if (PlayerPrefs.GetFloat("money") >= cost)
                                {
                                    if (balloons[nowBalloon] != null)
                                    {
                                        // For a rope whose first child holds more than two children,
                                        // the object at child index 2 is freed before the rope is
                                        // destroyed, so it survives the rope. Its HingeJoint is
                                        // removed, its YukkuriMove2.rope flag is cleared and it is
                                        // unparented.
                                        if (myItem.tag == "Rope" && balloons[nowBalloon].transform.GetChild(0).childCount > 2)
                                        {
                                            Destroy(balloons[nowBalloon].transform.GetChild(0).GetChild(2).GetComponent<HingeJoint>());
                                            balloons[nowBalloon].transform.GetChild(0).GetChild(2).GetComponent<YukkuriMove2>().rope = false;
                                            balloons[nowBalloon].transform.GetChild(0).GetChild(2).parent = null;
                                        }
                                        Destroy(balloons[nowBalloon]);
                                    }
                                    // Ropes spawn 0.2 higher than other items; both start 0.5 in front
                                    // of the camera with its rotation.
                                    if (myItem.tag == "Rope")
                                    {
                                        balloons[nowBalloon] = (GameObject)Instantiate(myItem, Camera.main.transform.position + Camera.main.transform.forward * 0.5f + Vector3.up * 0.2f, Camera.main.transform.rotation);
                                    }
                                    else
                                    {
                                        balloons[nowBalloon] = (GameObject)Instantiate(myItem, Camera.main.transform.position + Camera.main.transform.forward * 0.5f + Vector3.up * 0, Camera.main.transform.rotation);
                                    }
                                    GetComponent<AudioSource>().Play();
                                    PlayerPrefs.SetFloat("money", PlayerPrefs.GetFloat("money") - cost);
                                    // Velocity is the camera's forward times throwSpeed, plus twice
                                    // the player's Rigidbody velocity, plus a random spread of up to 2
                                    // along the camera's right and up axes. The click path uses the
                                    // same formula without the spread.
                                    balloons[nowBalloon].GetComponent<Rigidbody>().velocity = Camera.main.transform.forward * throwSpeed + GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().velocity * 2 + Camera.main.transform.right * Random.Range(-2f, 2f) + Camera.main.transform.up * Random.Range(-2f, 2f);
                                    // The first two children of this prefab get their own forward
                                    // velocity and are detached. GetChild(0) is used twice because
                                    // detaching the first child moves the former second child to index
                                    // 0.
                                    if (myItem.name == "Food_Hambuger")
                                    {
                                        balloons[nowBalloon].transform.GetChild(0).GetComponent<Rigidbody>().velocity = Camera.main.transform.forward * throwSpeed;
                                        balloons[nowBalloon].transform.GetChild(1).GetComponent<Rigidbody>().velocity = Camera.main.transform.forward * throwSpeed;
                                        balloons[nowBalloon].transform.GetChild(0).parent = null;
                                        balloons[nowBalloon].transform.GetChild(0).parent = null;
                                    }
                                    nowBalloon++;
                                    if (nowBalloon >= balloons.Length)
                                    {
                                        nowBalloon = 0;
                                    }
                                }
                                else
                                {
                                    GameObject.FindGameObjectWithTag("MoneyIcon").GetComponent<AudioSource>().Play();
                                    GameObject.FindGameObjectWithTag("MoneyIcon").GetComponent<RectTransform>().localScale = new Vector3(3, 3, 3);
                                }
                            }
                            else
                            {
                                // Kick mode plays this button's sound and replaces the single kick
                                // object. The new kick is myItem or, with gomi, a random gomiObj
                                // entry spawned at the camera.
                                GetComponent<AudioSource>().Play();
                                if (!gomi)
                                {
                                    if (kick != null)
                                    {
                                        Destroy(kick);
                                    }
                                    kick = (GameObject)Instantiate(myItem, Camera.main.transform.position, Camera.main.transform.rotation);
                                }
                                else
                                {
                                    if (kick != null)
                                    {
                                        Destroy(kick);
                                    }
                                    kick = (GameObject)Instantiate(gomiObj[Random.Range(0, gomiObj.Length)], Camera.main.transform.position, Camera.main.transform.rotation);
                                }
                                kick.GetComponent<Rigidbody>().velocity = Camera.main.transform.forward * throwSpeed;
                            }
                        }
                        else
                        {
                            // With no myItem, the ButtonItem found two parents up plays its sound
                            // and has its Item1.reqFlag reset to 0.
                            transform.parent.parent.transform.Find("ButtonItem").GetComponent<AudioSource>().Play();
                            transform.parent.parent.transform.Find("ButtonItem").GetComponent<Item1>().reqFlag = 0;
                        }
                    }
                }
            }
            else
            {
                autoNowTime = 0;
            }
        }
    }

    public void OnTouchOver()
    {
        Camera.main.transform.parent.SendMessage("Clicked");
    }
    /// <summary>
    /// Primes the repeat timer so the next Update with the mouse down fires immediately. With
    /// autoMaxTime at zero the timer stays zero and nothing repeats.
    /// </summary>
    public void PointerDown()
    {
        // タッチされた

        autoNowTime = autoMaxTime;

    }
    /// <summary>
    /// Handles one press by taking the first matching mode: controlled-creature action, taking or
    /// releasing control, then throw, kick or sale. The action modes use moveRoom.controllYmove,
    /// which the control mode sets.
    /// </summary>
    public void OnClick()
    {
        if (controllActionNum > 0)
        {
            // Action 1 resets the camera target to MoveRoom.localCamPos and makes the controlled
            // creature chase it, with targetChaseTime 38 and pressControllA set.
            if (controllActionNum == 1)
            {
                moveRoom.camTarget.transform.localPosition = moveRoom.localCamPos;
                moveRoom.controllYmove.targetChaseTime = 38;
                moveRoom.controllYmove.targetObj = moveRoom.camTarget;
                moveRoom.controllYmove.pressControllA = true;
            }
            else if (controllActionNum == 2)
            {
                moveRoom.controllYmove.KakegoeSelect();
                // Only creatures with seikaku above 50 get korokoroTime 20. For the rest,
                // Random.Range(0, 6) yields 0 to 5: on 0 to 4 (5 in 6 presses) the onara object is
                // cleared and onaraTime reset, and otherwise UnkoShot runs.
                if (moveRoom.controllYmove.seikaku > 50)
                {
                    moveRoom.controllYmove.korokoroTime = 20;
                }
                else
                {
                    if (Random.Range(0, 6) <= 4)
                    {
                        if (moveRoom.controllYmove.onara != null)
                        {
                            Destroy(moveRoom.controllYmove.onara);
                        }
                        moveRoom.controllYmove.onaraTime = 0;
                    }
                    else
                    {
                        moveRoom.controllYmove.UnkoShot();
                    }
                }
            }
            else if (controllActionNum == 3)
            {
                // Action 3 sets ikariTime to 16 and makes the camera target the creature's
                // uramiObj.
                moveRoom.controllYmove.ikariTime = 16;
                moveRoom.controllYmove.uramiObj = moveRoom.camTarget;
                moveRoom.controllYmove.KakegoeSelect();
            }
        }
        else if (controll)
        {
            if (!controllOff)
            {
                // Taking control needs a carried object tagged Yukkuri; anything else is ignored.
                if (moveRoom.carryObj != null && moveRoom.carryObj.tag == "Yukkuri")
                {
                    // Up to four sub-carried objects are released first, each set back to mass 1
                    // and unparented, so they stay behind when the creature is taken over.
                    if (moveRoom.subCarryObj01 != null)
                    {
                        moveRoom.subCarryObj01.GetComponent<Rigidbody>().mass = 1;
                        moveRoom.subCarryObj01.transform.parent = null;
                    }
                    if (moveRoom.subCarryObj02 != null)
                    {
                        moveRoom.subCarryObj02.GetComponent<Rigidbody>().mass = 1;
                        moveRoom.subCarryObj02.transform.parent = null;
                    }
                    if (moveRoom.subCarryObj03 != null)
                    {
                        moveRoom.subCarryObj03.GetComponent<Rigidbody>().mass = 1;
                        moveRoom.subCarryObj03.transform.parent = null;
                    }
                    if (moveRoom.subCarryObj04 != null)
                    {
                        moveRoom.subCarryObj04.GetComponent<Rigidbody>().mass = 1;
                        moveRoom.subCarryObj04.transform.parent = null;
                    }
                    // The carried creature becomes the controlled one, is unparented, and the
                    // control UI is shown.
                    moveRoom.controllYmove = moveRoom.carryObj.GetComponent<YukkuriMove2>();
                    moveRoom.controllYukkuriTarget = moveRoom.carryObj;
                    moveRoom.carryObj.transform.parent = null;
                    moveRoom.controllMaster.SetActive(true);
                }
            }
            else
            {
                // The off button clears both control references and hides the control UI.
                moveRoom.controllYukkuriTarget = null;
                moveRoom.controllYmove = null;
                moveRoom.controllMaster.SetActive(false);
            }
        }
        else
        {
            // Marks a paid or free use. Cost 0 is free. A positive cost is deducted when
            // affordable; otherwise the money icon plays its sound and is scaled to 3. A negative
            // cost stays unpaid.
            bool paid = false;
            if (cost == 0)
            {
                paid = true;
            }
            else if (cost > 0)
            {
                if (PlayerPrefs.GetFloat("money") >= cost)
                {
                    paid = true;
                    GetComponent<AudioSource>().Play();
                    PlayerPrefs.SetFloat("money", PlayerPrefs.GetFloat("money") - cost);
                }
                else
                {
                    GameObject.FindGameObjectWithTag("MoneyIcon").GetComponent<AudioSource>().Play();
                    GameObject.FindGameObjectWithTag("MoneyIcon").GetComponent<RectTransform>().localScale = new Vector3(3, 3, 3);
                }
            }
            if (!thisIsSale)
            {
                if (myItem != null)
                {
                    // The voice plays whether or not the item was paid for.
                    if (voiceNum != null && voiceNum != string.Empty)
                    {
                        moveRoom.PlayVoice(voiceNum);
                    }
                    if (!thisIsKick)
                    {
                        // Only the throw branch waits for payment; the kick branch below runs on
                        // every click.
                        if (paid)
                        {
                            if (balloons[nowBalloon] != null)
                            {
                                if (myItem.tag == "Rope" && balloons[nowBalloon].transform.GetChild(0).childCount > 2)
                                {
                                    Destroy(balloons[nowBalloon].transform.GetChild(0).GetChild(2).GetComponent<HingeJoint>());
                                    balloons[nowBalloon].transform.GetChild(0).GetChild(2).GetComponent<YukkuriMove2>().rope = false;
                                    balloons[nowBalloon].transform.GetChild(0).GetChild(2).parent = null;
                                }
                                Destroy(balloons[nowBalloon]);
                            }
                            if (myItem.tag == "Rope")
                            {
                                balloons[nowBalloon] = (GameObject)Instantiate(myItem, Camera.main.transform.position + Camera.main.transform.forward * 0.5f + Vector3.up * 0.2f, Camera.main.transform.rotation);
                            }
                            else if (myItems.Length > 0)
                            {
                                balloons[nowBalloon] = (GameObject)Instantiate(myItems[Random.Range(0, myItems.Length)], Camera.main.transform.position + Camera.main.transform.forward * 0.5f + Vector3.up * 0, Camera.main.transform.rotation);
                            }
                            else
                            {
                                balloons[nowBalloon] = (GameObject)Instantiate(myItem, Camera.main.transform.position + Camera.main.transform.forward * 0.5f + Vector3.up * 0, Camera.main.transform.rotation);
                            }
                            balloons[nowBalloon].GetComponent<Rigidbody>().velocity = Camera.main.transform.forward * throwSpeed + GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().velocity * 2;
                            if (myItem.name == "Food_Hambuger")
                            {
                                balloons[nowBalloon].transform.GetChild(0).GetComponent<Rigidbody>().velocity = Camera.main.transform.forward * throwSpeed;
                                balloons[nowBalloon].transform.GetChild(1).GetComponent<Rigidbody>().velocity = Camera.main.transform.forward * throwSpeed;
                                balloons[nowBalloon].transform.GetChild(0).parent = null;
                                balloons[nowBalloon].transform.GetChild(0).parent = null;
                            }
                            nowBalloon++;
                            if (nowBalloon >= balloons.Length)
                            {
                                nowBalloon = 0;
                            }
                        }
                    }
                    else
                    {
                        GetComponent<AudioSource>().Play();
                        if (!gomi)
                        {
                            if (kick != null)
                            {
                                Destroy(kick);
                            }
                            kick = (GameObject)Instantiate(myItem, Camera.main.transform.position, Camera.main.transform.rotation);
                        }
                        else
                        {
                            if (kick != null)
                            {
                                Destroy(kick);
                            }
                            // Here gomi objects start one unit in front of the camera, whereas the
                            // held mode spawns them at the camera itself.
                            kick = (GameObject)Instantiate(gomiObj[Random.Range(0, gomiObj.Length)], Camera.main.transform.position + Camera.main.transform.forward, Camera.main.transform.rotation);
                        }
                        kick.GetComponent<Rigidbody>().velocity = Camera.main.transform.forward * throwSpeed;
                    }
                }
                else
                {
                    transform.parent.parent.transform.Find("ButtonItem").GetComponent<AudioSource>().Play();
                    transform.parent.parent.transform.Find("ButtonItem").GetComponent<Item1>().reqFlag = 0;
                }
            }
            else
            {
                // Selling needs PlayerPrefs skyAlphaTime below 1500 (0 when never written) and a
                // carried object. Creatures tagged Yukkuri run their own Sale; anything else is
                // destroyed for 1 money.
                if (PlayerPrefs.GetFloat("skyAlphaTime") < 1500 && moveRoom.carryObj != null)
                {
                    if (moveRoom.carryObj.tag == "Yukkuri")
                    {
                        moveRoom.carryObj.GetComponent<YukkuriMove2>().Sale();
                    }
                    else
                    {
                        PlayerPrefs.SetFloat("money", PlayerPrefs.GetFloat("money") + 1);
                        Destroy(moveRoom.carryObj);
                    }
                }
            }
        }
    }
}
