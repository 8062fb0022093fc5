/*
 * Runs the creature's per-frame simulation. When not sliced, Update handles the sleep animation
 * layer, the Food state, timer decay, stress flags, star badges and distance removal. It then
 * either removes a shrunken or badly hurt body, or scales it and runs the behaviour, hair,
 * temperature, eating, breath and death steps. When sliced, it only destroys face objects and
 * keeps calling Move, Unko and Voice. Most state is float timers shared with the trigger handlers,
 * which bump them on contact while Update decays them by Time.deltaTime. Order matters within a
 * frame: taichou is clamped before the scale is built from it, and later writes override earlier
 * animator values.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public partial class YukkuriMove2 : UnityEngine.MonoBehaviour
{

    private void Update()
    {
        if (!this.sliced)
        {
            // Below sleepTime 490 and with nobinobi set, nobinobiTime counts up, and animator
            // layer 1 has weight 1 from 10 seconds on.
            if (this.sleepTime < 490.0)
            {
                if (this.nobinobi)
                {
                    this.nobinobiTime += Time.deltaTime;
                    if (this.nobinobiTime >= 10f)
                    {
                        this.animator.SetLayerWeight(1, 1f);
                    }
                    else
                    {
                        this.animator.SetLayerWeight(1, 0f);
                    }
                }
                if (this.nobinobiTime > 25.0)
                {
                    // After 25 seconds it restarts at a random -30 to -10, so a restart at -20
                    // gives 30 seconds at weight 0 and then 15 at weight 1.
                    this.nobinobiTime = UnityEngine.Random.Range(-30f, -10f);
                }
                // Babies are pinned to sleepTime 495, which sends them to the else branch below
                // from the next frame.
                if (this.iamBaby)
                {
                    this.sleepTime = 495f;
                    this.animator.SetFloat("Sleep", this.sleepTime);
                }
            }
            else
            {
                // At sleepTime 490 or above, layer 1 is always off.
                this.animator.SetLayerWeight(1, 0f);
            }
            // A creature tagged Food has korokoroTime and kokohoreTime cleared on every frame.
            if (this.gameObject.tag == "Food")
            {
                this.korokoroTime = 0f;
                this.kokohoreTime = 0f;
                // While parented to an object named Bero1, it has a 1 in 10 chance per frame of
                // being released. It is held at kanjouTime -40, damageTime 8 and sleepTime 0 and
                // shrinks 0.004 units per second.
                if (this.transform.parent != null && this.transform.parent.gameObject.name == "Bero1")
                {
                    if (UnityEngine.Random.Range(0, 10) == 0)
                    {
                        this.transform.parent = null;
                    }
                    this.kanjouTime = -40f;
                    this.damageTime = 8f;
                    this.sleepTime = 0f;
                    if (UnityEngine.Random.Range(0, 10) == 1)
                    {
                        this.KakegoeSelect();
                    }
                    this.songTime = 0f;
                    this.korokoroTime = 0f;
                    this.transform.localScale -= UnityEngine.Vector3.one * Time.deltaTime * 0.004f;
                }
                else if (UnityEngine.Random.Range(0, 6) == 1)
                {
                    // Otherwise KakegoeSelect runs on a 1 in 6 chance per frame, so the rate of
                    // calls follows the frame rate.
                    this.KakegoeSelect();
                }
                // A free Food body takes taichou from its current X scale. The first time gravity
                // is found off, it becomes a solid, non-kinematic body under gravity.
                if (this.transform.parent == null)
                {
                    this.taichou = transform.localScale.x;
                    if (!this.rigidY.useGravity)
                    {
                        this.rigidY.isKinematic = false;
                        this.rigidY.useGravity = true;
                        this.GetComponent<Collider>().isTrigger = false;
                    }
                }
            }
            // Unko and RigidMove run on every non-sliced frame, before any of the timers below.
            this.Unko();
            this.RigidMove();
            // mazuiTime is capped at 30 and counts down; when a decrement overshoots below zero,
            // the next frame sets it back to 0.
            if (this.mazuiTime > 0.0)
            {
                if (this.mazuiTime > 30.0)
                {
                    this.mazuiTime = 30f;
                }
                this.mazuiTime -= Time.deltaTime;
            }
            else if (this.mazuiTime < 0.0)
            {
                this.mazuiTime = 0f;
            }
            // targetChaseTime counts up to 40. After that, on the first grounded frame, targetObj
            // is dropped and the count restarts at a random whole 0 to 19, so a target is kept for
            // about 21 to 40 seconds.
            if (this.targetChaseTime < 40.0)
            {
                this.targetChaseTime += Time.deltaTime;
            }
            else if (this.grounded)
            {
                this.targetChaseTime = UnityEngine.Random.Range(0, 20);
                this.targetObj = null;
            }
            // sutoresu 90 or more sets ikareFlag. Between 80 and 90 the creature is calmed
            // instead: helpTime is cleared, ikariTime is cleared with uramiObj, shazaiTime is
            // raised to 6 if spent, and a non-negative kanjouTime is raised.
            if (this.sutoresu >= 90.0)
            {
                this.ikareFlag = true;
            }
            else
            {
                this.ikareFlag = false;
                if (this.sutoresu >= 80.0)
                {
                    if (this.helpTime > 0.0)
                    {
                        this.helpTime = 0f;
                    }
                    if (this.ikariTime > 0.0)
                    {
                        this.ikariTime = 0f;
                        this.uramiObj = null;
                    }
                    if (this.kanjouTime >= 0.0)
                    {
                        // Subtracting -10 adds 10, so a kanjouTime of 5 becomes 15.
                        this.kanjouTime -= -10f;
                    }
                    if (this.shazaiTime <= 0.0)
                    {
                        this.shazaiTime = 6f;
                    }
                }
            }
            // Without ikareFlag, flyFlag is on for myType 10 or more wearing a hat below 70, or
            // for hats 62 and 50, provided onaraPos has no child; otherwise flyTime and flyFlag
            // are reset.
            if (!this.ikareFlag)
            {
                if (((this.myType >= 10 && this.nowHatNumber < 70) || (this.nowHatNumber == 62 || this.nowHatNumber == 50)) && this.onaraPos.childCount == 0)
                {
                    this.flyFlag = true;
                }
                else
                {
                    this.flyTime = 0f;
                    this.flyFlag = false;
                }
            }
            else
            {
                // With ikareFlag, flying stops and smileTime clears. myHat is forgotten when
                // myHat00 is null, a non-Food targetObj other than uramiObj is dropped, and
                // reqHairNumber is capped at 1.
                if (this.flyFlag)
                {
                    this.flyTime = 0f;
                    this.flyFlag = false;
                }
                this.smileTime = 0f;
                if (this.myHat != null && this.myHat00 == null)
                {
                    this.myHat = null;
                }
                if (this.targetObj != null && this.targetObj.tag != "Food" && this.uramiObj != this.targetObj)
                {
                    this.targetObj = null;
                }
                if (this.reqHairNumber > 1)
                {
                    this.reqHairNumber = 1;
                }
            }
            // While kanjouTime is negative, CreateKazokuHelp fires at once and then every 8
            // seconds. The countdown only advances while kanjouTime stays negative, so it pauses
            // otherwise and resumes where it left off.
            if (this.kanjouTime < 0.0)
            {
                if (this.helpSphereTime <= 0.0)
                {
                    this.helpSphereTime = 8f;
                    this.CreateKazokuHelp();
                }
                else
                {
                    this.helpSphereTime -= Time.deltaTime;
                }
            }
            // Clears ikariTime whenever uramiObj is gone or has become Food, which also undoes
            // trigger reactions that stored a null master.
            if ((this.uramiObj == null && this.ikariTime > 0.0) || (this.uramiObj != null && this.ikariTime > 0.0 && this.uramiObj.tag == "Food"))
            {
                this.uramiObj = null;
                this.ikariTime = 0f;
            }
            // In scenes 3, 10 and 11, a creature more than 60 units from the main camera is
            // deleted with DeleteData(0) and destroyed, except a baby still attached to myPlant.
            if ((this.sceneNum == 3 || this.sceneNum == 10 || this.sceneNum == 11) && Vector3.Distance(this.transform.position, Camera.main.transform.position) > 60f && (!this.iamBaby || (this.iamBaby && this.myPlant == null)))
            {
                this.DeleteData(0);
                UnityEngine.Object.Destroy(this.gameObject);
            }
            // Badges are shown only while yogoreTime is 10 or below. With both seikaku values at
            // 98 or more, koukando 90 or more gives starGold and lower gives starSilber. Each case
            // destroys yogore and the other badge, and instantiates its own once, parented at the
            // creature's origin.
            if (this.yogoreTime <= 10.0)
            {
                if (this.yogoreTime < 0.0)
                {
                    this.yogoreTime = 0f;
                }
                if (this.seikaku00 >= 98.0 && this.seikaku >= 98.0 && this.koukando >= 90.0)
                {
                    if (this.yogore != null)
                    {
                        UnityEngine.Object.Destroy(this.yogore);
                    }
                    if (this.starSil != null)
                    {
                        UnityEngine.Object.Destroy(this.starSil);
                    }
                    if (this.star == null)
                    {
                        this.star = Instantiate(this.yukkuriSpawn.starGold, this.transform.position, this.transform.rotation);
                        this.star.transform.parent = this.transform;
                        this.star.transform.localPosition = Vector3.zero;
                        this.star.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
                    }
                }
                else if (this.seikaku00 >= 98.0 && this.seikaku >= 98.0 && this.koukando < 90.0)
                {
                    if (this.yogore != null)
                    {
                        UnityEngine.Object.Destroy(this.yogore);
                    }
                    if (this.star != null)
                    {
                        UnityEngine.Object.Destroy(this.star);
                    }
                    if (this.starSil == null)
                    {
                        this.starSil = Instantiate(this.yukkuriSpawn.starSilber, this.transform.position, this.transform.rotation);
                        this.starSil.transform.parent = this.transform;
                        this.starSil.transform.localPosition = Vector3.zero;
                        this.starSil.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
                    }
                }
                else
                {
                    if (this.star != null)
                    {
                        UnityEngine.Object.Destroy(this.star);
                    }
                    if (this.starSil != null)
                    {
                        UnityEngine.Object.Destroy(this.starSil);
                    }
                }
            }
            else
            {
                // Above 10, yogoreTime is capped at 20 and both badges are removed, which bounds
                // the dirt factor in Price.
                if (this.yogoreTime > 20.0)
                {
                    this.yogoreTime = 20f;
                }
                if (this.star != null)
                {
                    UnityEngine.Object.Destroy(this.star);
                }
                if (this.starSil != null)
                {
                    UnityEngine.Object.Destroy(this.starSil);
                }
            }
            if (this.kimochiiTime > 0.0)
            {
                this.kimochiiTime -= Time.deltaTime;
            }
            // While shazaiTime counts down, kanjouTime is held at -3 or lower.
            if (this.shazaiTime > 0.0)
            {
                this.shazaiTime -= Time.deltaTime;
                if (this.kanjouTime > -3.0)
                {
                    this.kanjouTime = -3f;
                }
            }
            // myType 10 never falls below bodyTemp 5; the floor is applied again after the
            // temperature update later in the frame.
            if (this.myType == 10 && this.bodyTemp < 5.0)
            {
                this.bodyTemp = 5f;
            }
            // While parented to the main camera, Price is recomputed every frame so the value
            // stays current while the creature is held.
            if (this.transform.parent == Camera.main.transform)
            {
                this.Price();
            }
            // swimTime decays at 0.1 per second after it stops being fed by water. At swimLevel 3
            // or more, the ten listed hats are mirrored on Z, and the hat pose returns to
            // hatPositionRec once swimTime reaches 0.
            if (this.swimTime > 0.0)
            {
                if (this.swimLevel >= 3.0 && (this.nowHatNumber == 22 || this.nowHatNumber == 53 || this.nowHatNumber == 61 || this.nowHatNumber == 54 || this.nowHatNumber == 2 || this.nowHatNumber == 60 || this.nowHatNumber == 4 || this.nowHatNumber == 21 || this.nowHatNumber == 58 || this.nowHatNumber == 59))
                {
                    this.hatPos.localScale = new Vector3(1f, 1f, -1f);
                    this.hatPos.localPosition = new Vector3(this.hatPositionRec.x, this.hatPositionRec.y, -this.hatPositionRec.z);
                }
                this.swimTime -= Time.deltaTime * 0.1f;
                if (this.swimTime <= 0.0)
                {
                    this.hatPos.localScale = new Vector3(1f, 1f, 1f);
                    this.hatPos.localPosition = this.hatPositionRec;
                }
            }
            // A body more than 20 units below the camera is lifted to camera height, only while
            // the camera is below y 10 and the collider on the camera's parent is not a trigger.
            if (transform.position.y < Camera.main.transform.position.y - 20.0 && Camera.main.transform.position.y < 10.0 && !Camera.main.transform.parent.GetComponent<Collider>().isTrigger)
            {
                transform.position = new Vector3(transform.position.x, Camera.main.transform.position.y, transform.position.z);
            }
            // taichou under 0.05 or healthTime under -20 takes this removal path instead of the
            // rest of the frame. Skin runs, the sleep pose is frozen, and DeleteData(8) is called
            // for Yukkuri-tagged creatures and for those whose plant is tagged Flower.
            if (this.taichou < 0.05 || this.healthTime < -20.0)
            {
                this.Skin();
                this.animator.SetFloat("Sleep", 491f);
                this.animator.speed = 0.01f;
                if (this.gameObject.tag == "Yukkuri")
                {
                    this.DeleteData(8);
                }
                if (this.myPlant != null && this.myPlant.tag == "Flower")
                {
                    this.DeleteData(8);
                }
                // Only the size condition destroys the object; a creature held only by low health
                // stays, but it skips everything in the else branch, including the death sequence.
                if (this.taichou < 0.05)
                {
                    this.DestroyOther();
                    UnityEngine.Object.Destroy(this.gameObject);
                }
            }
            else
            {
                // Otherwise taichou is capped at 9 before it feeds the scale.
                if (this.taichou > 9.0)
                {
                    this.taichou = 9f;
                }
                if (this.gameObject.tag != "Food")
                {
                    // Non-Food bodies are scaled uniformly from taichou plus onaraGamanTime. With
                    // ninshinTime 5 or more and ninshinType 0, the body is 1.5 times taichou and
                    // the spine 0.85, so taichou 0.4 with onaraGamanTime 0.1 gives a scale of 0.7.
                    if (this.ninshinTime >= 5.0 && this.ninshinType == 0)
                    {
                        transform.localScale = new Vector3(this.taichou * 1.5f + this.onaraGamanTime, this.taichou * 1.5f + this.onaraGamanTime, this.taichou * 1.5f + this.onaraGamanTime);
                        this.spine.localScale = UnityEngine.Vector3.one * 0.85f;
                    }
                    else
                    {
                        // bodyDamage above 0 shrinks the spine's parent to 0.1 and enlarges the
                        // spine to 10, so their product stays 1. The localScale.x checks limit
                        // these writes to frames where the value differs.
                        if (this.bodyDamage <= 0)
                        {
                            if (this.spine.localScale.x != 1f)
                            {
                                this.spine.localScale = UnityEngine.Vector3.one;
                            }
                        }
                        else if (this.spine.localScale.x != 10f)
                        {
                            this.spine.parent.localScale = UnityEngine.Vector3.one * 0.1f;
                            this.spine.localScale = UnityEngine.Vector3.one * 10f;
                        }
                        transform.localScale = new Vector3(this.taichou + this.onaraGamanTime, this.taichou + this.onaraGamanTime, this.taichou + this.onaraGamanTime);
                    }
                }
                // When the scale exceeds twice taichou, as when onaraGamanTime passes taichou on a
                // body that is not ninshin-scaled, the costume request is cleared, the onaraPos
                // child destroyed and unkoTime set to 550.
                if (transform.localScale.x > this.taichou * 2.0)
                {
                    this.reqCostume = 0;
                    if (this.onaraPos.childCount > 0)
                    {
                        UnityEngine.Object.Destroy(this.onaraPos.GetChild(0).gameObject);
                    }
                    this.unkoTime = 550f;
                }
                if (!this.iamBaby)
                {
                    if (this.mamaMove != null)
                    {
                        this.mamaMove = null;
                    }
                    // Non-babies count startTime down first; the behaviour block below runs only
                    // once it is spent and health is positive.
                    if (this.startTime > 0.0)
                    {
                        this.startTime -= Time.deltaTime;
                    }
                    else if (this.healthTime > 0.0)
                    {
                        if (this.startTime <= 0.0)
                        {
                            // SaveSystem, Kuufuku and SuriSuri run every such frame, in this
                            // order.
                            this.SaveSystem(0);
                            this.Kuufuku();
                            this.SuriSuri();
                        }
                        // korokoroTime builds only while each listed timer is idle, the creature
                        // has no parent and swimTime is spent, with songTime under 60. It grows at
                        // full rate with aijouTime 100 or more, a smile, or once past 20;
                        // otherwise at a third of that rate, which needs 60 seconds to reach 20.
                        if (this.kanjouTime >= 0.0 && this.unkoTime < 550.0 && this.sleepTime < 490.0 && this.eatTime <= 0.0 && this.damageTime <= 0.0 && this.ikariTime <= 0.0 && this.surisuriTime <= 0.0 && this.transform.parent == null && this.swimTime <= 0.0)
                        {
                            if (this.songTime < 60f)
                            {
                                if (this.aijouTime >= 100.0 || this.smileTime > 0.0 || this.korokoroTime >= 20.0)
                                {
                                    this.korokoroTime += Time.deltaTime;
                                }
                                else
                                {
                                    this.korokoroTime += Time.deltaTime / 3f;
                                }
                            }
                        }
                        else if (this.korokoroTime > 0f)
                        {
                            // Any frame that fails the check cuts korokoroTime to 0, which also
                            // cancels a value of 45 set by a Voice trigger.
                            this.korokoroTime = 0f;
                        }
                        // Past 35, a new KorokoroStyle of 0 or 1 is chosen and the count restarts
                        // at 0 to 9, below the 20 threshold.
                        if (this.korokoroTime >= 20f)
                        {
                            if (this.korokoroTime > 35f)
                            {
                                this.animator.SetInteger("KorokoroStyle", UnityEngine.Random.Range(0, 2));
                                this.korokoroTime = UnityEngine.Random.Range(0, 10);
                            }
                        }
                        // Movement logic runs only with updateLimiter at 8 or below. Children
                        // under kuchiUp take priority, holding kanjouTime at -35 or lower and
                        // damageTime at 10 or more instead of moving.
                        if (this.updateLimiter <= 8)
                        {
                            if (this.kuchiUp.childCount > 0)
                            {
                                if (this.kanjouTime > -35f)
                                {
                                    this.kanjouTime = -35f;
                                }
                                if (this.damageTime < 10f)
                                {
                                    this.damageTime = 10f;
                                }
                            }
                            else if (this.rope)
                            {
                                // With rope set, hanging unhurt from a BalloonChild parent lowers
                                // sutoresu 0.5 per second. Under a Rope parent, KakegoeSelect has
                                // a 1 in 10 chance each frame. Any other parent, or none, removes
                                // the HingeJoint and clears rope.
                                if (this.damageTime <= 0.0 && this.transform.parent != null && this.transform.parent.name == "BalloonChild")
                                {
                                    this.sutoresu -= Time.deltaTime * 0.5f;
                                }
                                if ((this.transform.parent != null && this.transform.parent.tag == "Rope") && this.sleepTime < 490.0 && UnityEngine.Random.Range(0, 10) == 1)
                                {
                                    this.talkTime = 0f;
                                    this.KakegoeSelect();
                                }
                                else if (this.transform.parent == null || (this.transform.parent != null && this.transform.parent.tag != "Rope"))
                                {
                                    UnityEngine.Object.Destroy(this.GetComponent<HingeJoint>());
                                    this.rope = false;
                                }
                            }
                            else
                            {
                               // Move runs only when neither kuchiUp children nor rope apply.
                               this.Move();
                            }
                        }
                        // AnimSpeed runs on every frame that passed the startTime and health
                        // check, even when movement was skipped.
                        this.AnimSpeed();
                    }
                }
                else
                {
                    // Babies stay at sleepTime 495. With both a plant and a mama, a non-Flower
                    // plant keeps them attached while health is 25 or more.
                    this.sleepTime = 495f;
                    this.animator.SetFloat("Sleep", 495f);
                    if (this.myPlant != null && this.myMama != null)
                    {
                        if (this.myPlant.tag != "Flower")
                        {
                            if (this.healthTime >= 25.0)
                            {
                                // Within twice the mother's X scale, the baby's taichou follows
                                // the mother's ninshinTime as 0.05 + (600 − ninshinTime) ×
                                // 0.00012, so ninshinTime 100 gives 0.11 and 600 gives 0.05. Room
                                // and temperature values are copied from the mother, and velocity
                                // pulls toward the plant's first child.
                                if (Vector3.Distance(this.transform.position, this.myMama.transform.position) <= this.myMama.transform.localScale.x * 2.0)
                                {
                                    if (this.mamaMove == null)
                                    {
                                        this.mamaMove = this.myMama.GetComponent<YukkuriMove2>();
                                    }
                                    this.taichou = 0.05f + (600f - this.mamaMove.ninshinTime) * 0.00012f;
                                    this.inRoom = this.mamaMove.inRoom;
                                    this.temp = this.mamaMove.temp;
                                    this.bodyTemp = this.mamaMove.bodyTemp;
                                    this.rigidY.velocity = 10f * (this.myPlant.transform.GetChild(0).position - this.transform.position);
                                }
                                else
                                {
                                    // Farther away the baby is snapped straight onto the plant's
                                    // first child.
                                    transform.position = this.myPlant.transform.GetChild(0).position;
                                }
                            }
                            else
                            {
                                // Below 25 health the mother's ninshinTime is reset to 0 and the
                                // plant destroyed, which sends the baby into the plantless branch
                                // on later frames.
                                if (this.myMama != null)
                                {
                                    if (this.mamaMove == null)
                                    {
                                        this.mamaMove = this.myMama.GetComponent<YukkuriMove2>();
                                    }
                                    this.mamaMove.ninshinTime = 0f;
                                }
                                UnityEngine.Object.Destroy(this.myPlant);
                            }
                        }
                    }
                    else if (this.myPlant == null)
                    {
                        // A baby with no plant freezes its animator, keeps health 0 and bodyTemp
                        // -999, and shrinks 0.1% per frame until the size check above removes it;
                        // halving from 0.1 to 0.05 takes about 693 frames.
                        this.animator.speed = 0.01f;
                        this.healthTime = 0f;
                        this.bodyTemp = -999f;
                        this.taichou *= 0.999f;
                    }
                }
                // These routines run on every frame that passed the size and health check, baby or
                // not, in this order.
                this.ReturnVoice();
                this.Momi();
                this.Sleep();
                this.Ninshin();
                this.Hat();
                this.Outfit();
                // waterTime, raised by the water trigger, decays at 1 per second; while it is
                // positive, the indoor temperature is forced to 20 below.
                if (this.waterTime > 0.0)
                {
                    this.waterTime -= Time.deltaTime;
                }
                // captureTime clears at once when there is no parent; otherwise it decays 1 per
                // second, against the 2 per second it gains in water.
                if (this.transform.parent == null)
                {
                    if (this.captureTime > 0.0)
                    {
                        this.captureTime = 0f;
                    }
                }
                else if (this.captureTime > 0.0)
                {
                    this.captureTime -= Time.deltaTime;
                }
                // jumyouTime drains in proportion to taichou, so taichou 0.4 loses 0.1 per second.
                // From 100 down, it also caps healthTime.
                if (this.jumyouTime > 0.0)
                {
                    this.jumyouTime -= Time.deltaTime * (this.taichou / 4f);
                    if (this.jumyouTime <= 100.0 && this.healthTime > this.jumyouTime)
                    {
                        this.healthTime = this.jumyouTime;
                    }
                }
                // While held by the camera, with each listed timer idle, aijouTime 100 or more and
                // a 1 in 80 chance per frame, surisuriTime starts at 4 to 8; SerifuSystem runs on
                // every held frame.
                if (this.transform.parent == Camera.main.transform)
                {
                    if (this.surisuriTime <= 0.0 && this.eatTime <= 0.0 && this.kanjouTime >= 0.0 && this.damageTime <= 0.0 && this.ikariTime <= 0.0 && this.sleepTime < 400.0 && this.aijouTime >= 100.0 && UnityEngine.Random.Range(0, 80) == 1)
                    {
                        this.surisuriTime = UnityEngine.Random.Range(4f, 8f);
                    }
                    this.SerifuSystem();
                }
                // At 40 health or more, onaraTime counts down at onaraSpeed, but only for seikaku
                // under 50 and non-babies. At zero it restarts at a random whole 20 to 59 and,
                // within 10 units of the camera, the single onara object is created once and
                // afterwards reactivated and moved. Below 40 health, ikariTime is cleared.
                if (this.healthTime >= 40.0)
                {
                    if (this.onaraTime <= 0.0)
                    {
                        this.onaraTime = UnityEngine.Random.Range(20, 60);
                        if (Vector3.Distance(this.transform.position, Camera.main.transform.position) <= 10.0)
                        {
                            if (this.onara == null)
                            {
                                this.onara = Instantiate(this.onara01Obj, this.onaraPos.position, this.transform.rotation);
                                this.onara.GetComponent<Onara>().myMaster = this.gameObject;
                            }
                            else
                            {
                                this.onara.SetActive(true);
                                this.onara.transform.position = this.onaraPos.position;
                                this.onara.transform.rotation = this.transform.rotation;
                            }
                        }
                    }
                    else if (this.seikaku < 50.0 && !this.iamBaby)
                    {
                        this.onaraTime -= Time.deltaTime * this.onaraSpeed;
                    }
                }
                else if (this.ikariTime > 0.0)
                {
                    this.ikariTime = 0f;
                }
                // Hair renderers are rebuilt only when reqHairNumber differs from hairNumber,
                // which is synced at the end; babies are forced to request 0. SRmomi is hidden for
                // noSkinHead with a request of 0 or less.
                if (this.hairNumber != this.reqHairNumber)
                {
                    if (this.iamBaby)
                    {
                        this.reqHairNumber = 0;
                    }
                    if (this.SRmomi != null)
                    {
                        if (this.noSkinHead && this.reqHairNumber <= 0)
                        {
                            this.SRmomi.enabled = false;
                        }
                        else
                        {
                            this.SRmomi.enabled = true;
                        }
                    }
                    // When newType is false, the Hair00 to Hair02 children are found by path and
                    // toggled. At taichou 0.2 or less, request 0 shows Hair00 and anything else
                    // Hair01; larger bodies show Hair01 for 1, Hair02 for 2 and Hair00 otherwise.
                    if (!this.newType)
                    {
                        transform.Find("Yukkuri").Find("Hair00").GetComponent<SkinnedMeshRenderer>().enabled = false;
                        transform.Find("Yukkuri").Find("Hair01").GetComponent<SkinnedMeshRenderer>().enabled = false;
                        transform.Find("Yukkuri").Find("Hair02").GetComponent<SkinnedMeshRenderer>().enabled = false;
                        if (this.taichou <= 0.2)
                        {
                            if (this.reqHairNumber == 0)
                            {
                                transform.Find("Yukkuri").Find("Hair00").GetComponent<SkinnedMeshRenderer>().enabled = true;
                            }
                            else
                            {
                                transform.Find("Yukkuri").Find("Hair01").GetComponent<SkinnedMeshRenderer>().enabled = true;
                            }
                        }
                        else if (this.reqHairNumber == 1)
                        {
                            transform.Find("Yukkuri").Find("Hair01").GetComponent<SkinnedMeshRenderer>().enabled = true;
                        }
                        else if (this.reqHairNumber == 2)
                        {
                            transform.Find("Yukkuri").Find("Hair02").GetComponent<SkinnedMeshRenderer>().enabled = true;
                        }
                        else
                        {
                            transform.Find("Yukkuri").Find("Hair00").GetComponent<SkinnedMeshRenderer>().enabled = true;
                        }
                    }
                    else
                    {
                        // For newType, all eleven renderers are turned off in one chained
                        // assignment, and the branches below enable at most one of them.
                        this.SRhair11Sakuya.enabled = (this.SRhair10Myon.enabled = (this.SRhair09Fran.enabled = (this.SRhair08Remi.enabled = (this.SRhair07Chirno.enabled = (this.SRhair06Pachu.enabled = (this.SRhair05Alice.enabled = (this.SRhair04Marisa.enabled = (this.SRhair03Reimu.enabled = (this.SRhair01.enabled = this.SRhair99.enabled = false)))))))));
                        if (this.iamBaby)
                        {
                            if (!this.noSkinHead)
                            {
                                this.SRhair99.enabled = true;
                            }
                            else
                            {
                                this.SRmomi.enabled = false;
                            }
                        }
                        else if ((this.reqHairNumber == 1 || (this.reqHairNumber >= 1 && this.taichou <= 0.2)))
                        {
                            // A request of 1, or any positive request on a body at taichou 0.2 or
                            // less, shows SRhair01.
                            this.SRhair01.enabled = true;
                        }
                        else if (this.reqHairNumber >= 2)
                        {
                            // A request of 2 is turned into a per-type value from 3 to 11 by
                            // myType, so myType 10 becomes 7. An unlisted myType leaves 2, which
                            // falls through to the final else and shows SRhair11Sakuya.
                            if (this.reqHairNumber == 2)
                            {
                                if (this.myType == 0)
                                {
                                    this.reqHairNumber = 3;
                                }
                                else if (this.myType == 1)
                                {
                                    this.reqHairNumber = 4;
                                }
                                else if (this.myType == 2)
                                {
                                    this.reqHairNumber = 5;
                                }
                                else if (this.myType == 3)
                                {
                                    this.reqHairNumber = 6;
                                }
                                else if (this.myType == 10)
                                {
                                    this.reqHairNumber = 7;
                                }
                                else if (this.myType == 20)
                                {
                                    this.reqHairNumber = 8;
                                }
                                else if (this.myType == 21)
                                {
                                    this.reqHairNumber = 9;
                                }
                                else if (this.myType == 4)
                                {
                                    this.reqHairNumber = 10;
                                }
                                else if (this.myType == 5)
                                {
                                    this.reqHairNumber = 11;
                                }
                            }
                            if (this.reqHairNumber == 3)
                            {
                                this.SRhair03Reimu.enabled = true;
                            }
                            else if (this.reqHairNumber == 4)
                            {
                                this.SRhair04Marisa.enabled = true;
                            }
                            else if (this.reqHairNumber == 5)
                            {
                                this.SRhair05Alice.enabled = true;
                            }
                            else if (this.reqHairNumber == 6)
                            {
                                this.SRhair06Pachu.enabled = true;
                            }
                            else if (this.reqHairNumber == 7)
                            {
                                this.SRhair07Chirno.enabled = true;
                            }
                            else if (this.reqHairNumber == 8)
                            {
                                this.SRhair08Remi.enabled = true;
                            }
                            else if (this.reqHairNumber == 9)
                            {
                                this.SRhair09Fran.enabled = true;
                            }
                            else if (this.reqHairNumber == 10)
                            {
                                this.SRhair10Myon.enabled = true;
                            }
                            else
                            {
                                this.SRhair11Sakuya.enabled = true;
                            }
                        }
                        else if (!this.noSkinHead)
                        {
                            // Requests of 0 or less show SRhair99 unless noSkinHead is set, in
                            // which case SRmomi is hidden and no hair renderer is shown.
                            this.SRhair99.enabled = true;
                        }
                        else
                        {
                            this.SRmomi.enabled = false;
                        }
                    }
                    // Storing the result stops this block from running again until reqHairNumber
                    // changes; a converted 2 is stored as its per-type value.
                    this.hairNumber = this.reqHairNumber;
                }
                if (this.natsukiTime > 0.0)
                {
                    this.natsukiTime -= Time.deltaTime;
                }
                // seikaku00 is clamped to 0 to 99, and seikaku drifts toward it at 0.01 per
                // second, so a gap of 10 takes about 1000 seconds to close.
                if (this.seikaku00 > 99.0)
                {
                    this.seikaku00 = 99f;
                }
                else if (this.seikaku00 < 0.0)
                {
                    this.seikaku00 = 0f;
                }
                if (this.seikaku > this.seikaku00)
                {
                    this.seikaku -= Time.deltaTime * 0.01f;
                }
                if (this.seikaku < this.seikaku00)
                {
                    this.seikaku += Time.deltaTime * 0.01f;
                }
                // Outdoors, temp follows yukkuriSpawn.temp. Indoors, myType 10 clears fridgeFlag;
                // a positive waterTime forces 20, and otherwise roomTempPlus applies unless
                // fridgeFlag is set, which leaves temp unchanged.
                if (!this.inRoom)
                {
                    this.temp = this.yukkuriSpawn.temp;
                }
                else
                {
                    if (this.myType == 10 && this.fridgeFlag)
                    {
                        this.fridgeFlag = false;
                    }
                    if (this.waterTime > 0.0)
                    {
                        this.temp = 20f;
                    }
                    else if (!this.fridgeFlag)
                    {
                        this.temp = this.yukkuriSpawn.roomTempPlus;
                    }
                }
                // warmth is an offset added to temp. It is 11 for a costume not marked 98 or for
                // hat 54, plus hotTime, which drifts toward 0 at 1 per second within ±20 and snaps
                // to 0 inside ±0.1.
                float warmth = 0f;
                if ((this.nowCostume > 0 && this.reqCostume != 98) || this.nowHatNumber == 54)
                {
                    warmth = 11f;
                }
                if (this.hotTime != 0.0)
                {
                    if (this.hotTime > 0.1)
                    {
                        this.hotTime -= Time.deltaTime;
                        if (this.hotTime > 20.0)
                        {
                            this.hotTime = 20f;
                        }
                    }
                    else if (this.hotTime < -0.1)
                    {
                        this.hotTime += Time.deltaTime;
                        if (this.hotTime < -20.0)
                        {
                            this.hotTime = -20f;
                        }
                    }
                    else
                    {
                        this.hotTime = 0f;
                    }
                    warmth += this.hotTime;
                }
                // A negative iceCollTime lowers warmth and climbs back toward 0 at 1 per second.
                if (this.iceCollTime < 0.0)
                {
                    warmth += this.iceCollTime;
                    this.iceCollTime += Time.deltaTime;
                }
                // Cooling applies when bodyTemp is above temp + warmth. If that sum is below -5
                // and bodyTemp is above twice it, bodyTemp first snaps down to twice the sum, so a
                // sum of -8 sets it to -16.
                if ((double)this.bodyTemp > (double)this.temp + (double)warmth)
                {
                    if ((double)this.bodyTemp > ((double)this.temp + (double)warmth) * 2.0 && (double)this.temp + (double)warmth < -5.0)
                    {
                        this.bodyTemp = (float)(((double)this.temp + (double)warmth) * 2.0);
                        if (this.bodyTemp > 40.0)
                        {
                            this.bodyTemp = 40f;
                        }
                    }
                    // The drop is 0.05 per second plus 0.001 of the absolute sum on each frame;
                    // with temp -10 and warmth 11, that is 0.001 per frame on top of the timed
                    // part.
                    float feltTempAbs = this.temp+warmth;
                    if (feltTempAbs < 0f)
                    {
                        feltTempAbs *= -1f;
                    }
                    this.bodyTemp -= Time.deltaTime * 0.05f+ feltTempAbs * 0.001f;
                }
                else
                {
                    // For warming, a costume resets warmth to 20, with hat 54 no longer counting.
                    // Without a costume, warmth keeps its value from above. hotTime is decayed and
                    // added a second time this frame, with a floor of -10.
                    if (this.nowCostume > 0 && this.reqCostume != 98)
                    {
                        warmth = 20f;
                    }
                    if (this.hotTime != 0.0)
                    {
                        if (this.hotTime > 0.1)
                        {
                            this.hotTime -= Time.deltaTime;
                            if (this.hotTime > 20.0)
                            {
                                this.hotTime = 20f;
                            }
                        }
                        else if (this.hotTime < -0.1)
                        {
                            this.hotTime += Time.deltaTime;
                            if (this.hotTime < -10.0)
                            {
                                this.hotTime = -10f;
                            }
                        }
                        else
                        {
                            this.hotTime = 0f;
                        }
                        warmth += this.hotTime;
                    }
                    // bodyTemp is first raised to at least half of temp + warmth, but not below
                    // -20. It then rises 0.01 per second plus 0.001 of the absolute sum on each
                    // frame.
                    if ((double)this.bodyTemp < ((double)this.temp + (double)warmth) / 2.0)
                    {
                        this.bodyTemp = (float)(((double)this.temp + (double)warmth) / 2.0);
                        if (this.bodyTemp < -20.0)
                        {
                            this.bodyTemp = -20f;
                        }
                    }
                    float feltTempAbs = this.temp+warmth;
                    if (feltTempAbs < 0f)
                    {
                        feltTempAbs *= -1f;
                    }
                    this.bodyTemp += Time.deltaTime * 0.01f + feltTempAbs * 0.001f;
                }
                // Below temp 20, a costume keeps bodyTemp at 1 or more. At 20 or above, a bodyTemp
                // under 0.7 × temp jumps to 0.75 × temp, so at temp 30 anything under 21 becomes
                // 22.5; a costume at 30 or more also holds at least 30 and adds 1 per second.
                if (this.temp < 20.0)
                {
                    if (this.nowCostume > 0 && (this.reqCostume != 98 && this.bodyTemp < 1.0))
                    {
                        this.bodyTemp = 1f;
                    }
                }
                else
                {
                    if (this.bodyTemp < this.temp * 0.7)
                    {
                        this.bodyTemp = (float)(this.temp * 0.75);
                    }
                    if ((this.nowCostume > 0 && this.reqCostume != 98) && this.temp >= 30.0)
                    {
                        if (this.bodyTemp < 30.0)
                        {
                            this.bodyTemp = 30f;
                        }
                        this.bodyTemp += Time.deltaTime * 1f;
                    }
                }
                // The myType 10 floor is reapplied after the temperature changes above.
                if (this.myType == 10 && this.bodyTemp < 5.0)
                {
                    this.bodyTemp = 5f;
                }
                this.Skin();
                if (this.healthTime > 0.0)
                {
                    // An object on bero as child 0 is pinned to its origin when tagged Food, Unko
                    // or Yukkuri; otherwise child 1, if present, is pinned instead.
                    if (this.bero.childCount > 0)
                    {
                        if (this.bero.GetChild(0).gameObject.tag == "Food" || this.bero.GetChild(0).gameObject.tag == "Unko" || this.bero.GetChild(0).gameObject.tag == "Yukkuri")
                        {
                            this.bero.GetChild(0).transform.localPosition = Vector3.zero;
                            // A Yukkuri on bero is eaten in bites: each time eatTime runs out, it
                            // is rearmed for 2 to 4 seconds. This creature gains half the victim's
                            // taichou in kuufukuTime, health and kanjouTime. The victim takes
                            // damage and mood loss and shrinks by 0.05 and then 10%, so taichou
                            // 0.5 becomes 0.405.
                            if (this.bero.GetChild(0).gameObject.tag == "Yukkuri" && this.eatTime <= 0.0)
                            {
                                YukkuriMove2 eaten = this.bero.GetChild(0).gameObject.GetComponent<YukkuriMove2>();
                                this.targetObj = gameObject;
                                this.lastFood = this.gameObject.name;
                                this.eatTime += UnityEngine.Random.Range(2f, 4f);
                                this.kuufukuTime += (float)(eaten.taichou * 0.5);
                                this.healthTime += (float)(eaten.taichou * 0.5);
                                this.kanjouTime += (float)(eaten.taichou * 0.5);
                                this.seichouEiyou = 0.0001f;
                                eaten.damageTime += 4f;
                                eaten.kanjouTime -= 8f;
                                eaten.healthTime -= 1f;
                                eaten.KakegoeSelect();
                                eaten.CreateKazokuHelp();
                                eaten.taichou -= 0.05f;
                                eaten.taichou *= 0.9f;
                                eaten.Damage(gameObject);
                            }
                        }
                        else if (this.bero.childCount > 1 && this.bero.GetChild(1) != null)
                        {
                            this.bero.GetChild(1).transform.localPosition = Vector3.zero;
                        }
                    }
                    // flyTime accumulates only while sleepTime is under 400, damageTime and
                    // eatTime are spent, there is no parent, both reqMomiStyle sides are positive
                    // and kuufukuTime is 100 or more; any failing frame resets it.
                    if (this.flyFlag)
                    {
                        if (this.sleepTime < 400.0 && this.damageTime <= 0.0 && this.eatTime <= 0.0 && this.transform.parent == null && this.reqMomiStyleL > 0 && this.reqMomiStyleR > 0 && this.kuufukuTime >= 100.0)
                        {
                            this.flyTime += Time.deltaTime;
                        }
                        else if (this.flyTime > 0.0)
                        {
                            this.flyTime = 0f;
                        }
                    }
                    // Health is capped at maxHealth 100, and a value of exactly 40 is nudged to
                    // 39.9999, so it does not pass the 40-or-more onara check on the next frame.
                    this.maxHealth = 100.0f;
                    if (this.healthTime == 40)
                    {
                        this.healthTime = 39.9999f;
                    }
                    if (this.healthTime > this.maxHealth)
                    {
                        this.healthTime = this.maxHealth;
                    }
                    // While eatTime or peroperoTime runs, KakegoeSelect is called every frame,
                    // EatFlag is set and RunSpeed is zeroed; EatFlag is cleared once both end.
                    if (this.eatTime > 0.0 || this.peroperoTime > 0.0)
                    {
                        this.KakegoeSelect();
                        this.animator.SetBool("EatFlag", true);
                        this.animator.SetFloat("RunSpeed", 0f);
                    }
                    else if (this.animator.GetBool("EatFlag"))
                    {
                        this.animator.SetBool("EatFlag", false);
                    }
                    // At temp 5 or below, or bodyTemp 35 or above, an iki puff is placed every 2
                    // to 4 seconds within 10 units of the camera, reusing one instance. The
                    // countdown scales with animator.speed and does not advance for babies.
                    if (this.temp <= 5.0 || this.bodyTemp >= 35.0)
                    {
                        if (this.ikiTime <= 0.0)
                        {
                            this.ikiTime = UnityEngine.Random.Range(2f, 4f);
                            if (Vector3.Distance(this.transform.position, Camera.main.transform.position) <= 10.0)
                            {
                                if (this.iki == null)
                                {
                                    this.iki = Instantiate(this.ikiObj);
                                }
                                else
                                {
                                    this.iki.SetActive(true);
                                }
                                // Below bodyTemp 35, the puff sits at kuchi's nested child facing
                                // the creature's way; otherwise it sits at carryPos, turned -90 on
                                // X.
                                if (this.bodyTemp < 35.0)
                                {
                                    this.iki.transform.position = this.kuchi.GetChild(0).GetChild(0).position;
                                    this.iki.transform.rotation = this.transform.rotation;
                                }
                                else
                                {
                                    this.iki.transform.position = this.carryPos.position;
                                    this.iki.transform.rotation = Quaternion.Euler(-90f, 0f, 0f);
                                }
                            }
                        }
                        else if (!this.iamBaby)
                        {
                            this.ikiTime -= Time.deltaTime * this.animator.speed;
                        }
                    }
                    // damageTime is capped at 10, the same ceiling the kuchiUp branch raises it
                    // to.
                    if (this.damageTime > 10.0)
                    {
                        this.damageTime = 10f;
                    }
                    // Cry, Hat and Voice follow, so Hat runs twice on these frames.
                    this.Cry();
                    this.Hat();
                    this.Voice();
                }
                else
                {
                    // At zero health, deadMusic is switched in once, looping at volume 0.2, and
                    // health is held at 0.
                    if (this.audioS.clip != this.yukkuriSpawn.deadMusic)
                    {
                        this.audioS.clip = this.yukkuriSpawn.deadMusic;
                        this.audioS.pitch = 1f;
                        this.audioS.volume = 0.2f;
                        this.audioS.minDistance = 3f;
                        this.audioS.loop = true;
                        this.audioS.Play();
                    }
                    this.healthTime = 0f;
                    // Skipped for osoraFlag and for babies. The first dead frame, with deadCount
                    // 0, calls CreateSphere, picks a Nezou of 0, 1 or 2, drops the hat as a free
                    // body owned by this creature, and saves with saveTime 0. deadCount 1 marks
                    // this as done, which also stops the Futon trigger from reacting.
                    if (!this.osoraFlag && !this.iamBaby)
                    {
                        if (this.deadCount == 0.0)
                        {
                            this.CreateSphere();
                            this.animator.SetInteger("Nezou", UnityEngine.Random.Range(0, 3));
                            if (this.hatPos.childCount > 0)
                            {
                                this.hatPos.GetChild(0).GetComponent<BoxCollider>().enabled = true;
                                this.hatPos.GetChild(0).GetComponent<Rigidbody>().useGravity = true;
                                this.hatPos.GetChild(0).GetComponent<Rigidbody>().isKinematic = false;
                                this.myHat = this.hatPos.GetChild(0).gameObject;
                                this.myHat.GetComponent<Hat>().myMaster = gameObject;
                                this.myHat.GetComponent<AudioSource>().Play();
                                this.hatPos.GetChild(0).parent = null;
                            }
                            this.deadCount = 1f;
                            this.saveTime = 0f;
                            this.SaveSystem(0);
                        }
                        else
                        {
                            // Later frames freeze the sleep pose. deadCount advances from 1 only
                            // while held by the camera; after more than 4 seconds held, it jumps
                            // to 10, DeleteData(9) runs and the tag becomes Untagged.
                            this.animator.SetFloat("Sleep", 491f);
                            this.animator.speed = 0.01f;
                            if (this.deadCount >= 1.0 && this.deadCount <= 5.0 && this.transform.parent == Camera.main.transform)
                            {
                                this.deadCount += Time.deltaTime;
                                if (this.deadCount > 5.0)
                                {
                                    this.deadCount = 10f;
                                    this.DeleteData(9);
                                    this.gameObject.tag = "Untagged";
                                }
                            }
                            // At deadCount 10, the body is released, made a trigger without
                            // gravity and given 0.15 units per second upward each frame. Starting
                            // at camera height, it needs about 133 seconds to rise the 20 units
                            // that lead to its destruction.
                            if (this.deadCount == 10.0)
                            {
                                transform.parent = null;
                                this.GetComponent<SphereCollider>().isTrigger = true;
                                this.rigidY.useGravity = false;
                                this.rigidY.velocity = UnityEngine.Vector3.up * 0.15f;
                                if (transform.position.y > Camera.main.transform.position.y + 20.0)
                                {
                                    this.DestroyOther();
                                    UnityEngine.Object.Destroy(this.gameObject);
                                }
                            }
                            // After 40 seconds dead, taichou shrinks 0.1% per frame until the size
                            // check removes the body.
                            if (this.deadTime > 40.0)
                            {
                                this.taichou *= 0.999f;
                            }
                            else
                            {
                                this.deadTime += Time.deltaTime;
                            }
                        }
                    }
                }
            }
            // This runs after the eating branch, so a korokoroTime above 20 overrides the RunSpeed
            // of 0 written there with 21.
            if (this.korokoroTime > 20.0)
            {
                this.animator.SetFloat("RunSpeed", 21f);
            }
        }
        else
        {
            // When sliced, face objects are destroyed, with kokohoreTime set to 9999 first;
            // MRhoppeR and namidaBallR are destroyed together with their left counterparts. Only
            // Move, Unko and Voice keep running.
            if (this.kokohore != null)
            {
                this.kokohoreTime = 9999.0f;
                UnityEngine.Object.Destroy(this.kokohore);
            }
            if (this.MRhoppeL != null)
            {
                UnityEngine.Object.Destroy(this.MRhoppeL);
                UnityEngine.Object.Destroy(this.MRhoppeR);
            }
            if (this.namidaBallL != null)
            {
                UnityEngine.Object.Destroy(this.namidaBallL.gameObject);
                UnityEngine.Object.Destroy(this.namidaBallR.gameObject);
            }
            if (this.yodare != null)
            {
                UnityEngine.Object.Destroy(this.yodare.gameObject);
            }
            this.Move();
            this.Unko();
            this.Voice();
        }
    }
}
