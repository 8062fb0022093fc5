/*
 * Drives a yukkuri's skin material and its cheek, drool and tear effects from the numeric state
 * fields shared across the YukkuriMove2 partial class. Skin reads healthTime, bodyTemp, temp,
 * waterTime, damageTime and yogoreTime. It adjusts fields such as kanjouTime, smileTime, sleepTime
 * and taichou, picks a code in reqSkin and swaps materials only when that code differs from
 * nowSkin. Cry turns kanjouTime, toraumaTime, healthTime and aijouTime into growing tear balls and
 * dropped tear spheres, and toggles the cheek and drool visuals. Both methods write kanjouTime:
 * the cold and dry-hot branches of Skin pin it at -10 while Cry's crying branch tries to raise it.
 * Every rate is scaled by Time.deltaTime, so the values are per second of frame time.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public partial class YukkuriMove2 : MonoBehaviour
{
    /// <summary>
    /// Runs a full evaluation only while the skinTime cooldown is at or below zero. A material
    /// change sets the cooldown to 1, so after each change the whole method pauses for about one
    /// second, stat adjustments included. When nothing changes, skinTime stays at or below zero and
    /// the evaluation repeats on every call. The result is a code in reqSkin: -10 selects the
    /// cold01 materials, 0 normal01, 10 hot01, 20 hotHot01 and 30 yogore01.
    /// </summary>
    public void Skin() {
        if (skinTime <= 0)
        {
            // At healthTime 40 or above, temperature and water drive both mood and the skin code.
            // Below 40 only bodyTemp picks the code and no other fields change (see the else
            // branch).
            if (healthTime >= 40)
            {
                // With temp above zero, no pending damageTime and some waterTime, a non-negative
                // kanjouTime rises 3 per second. The hot-with-water and warm-with-water branches
                // below add their own 3 per second on top. For example, kanjouTime 12 with
                // deltaTime 0.02 becomes 12.06 here and 12.12 after the later branch.
                if (temp > 0 && damageTime <= 0 && waterTime > 0)
                {
                    if (sleepTime >= 400 && !iamBaby)
                    {
                        // Random.Range with int arguments excludes the maximum, so sleepTime lands
                        // in 300..349. Only non-baby bodies at 400 or more are pulled down, and
                        // the same reset recurs in the hot and warm branches.
                        sleepTime = UnityEngine.Random.Range(300, 350);
                    }
                    if (kanjouTime >= 0)
                    {
                        kanjouTime += Time.deltaTime * 3;
                    }
                }

                // Cold branch, tested before the bodyTemp >= 30 bands so the cases are exclusive.
                // With healthTime already at least 40 here, it is reached when bodyTemp is zero or
                // below.
                if (bodyTemp <= 0 || (healthTime <= 0 && bodyTemp<30) )
                {
                    if (smileTime > 0)
                    {
                        smileTime = 0;
                    }
                    // Any kanjouTime above -10 snaps to -10, and once there it sinks a further
                    // 0.05 per second. Cry's crying branch raises kanjouTime by 0.5 per second,
                    // but each evaluation here pulls it back to -10.
                    if (kanjouTime > -10)
                    {
                        kanjouTime = -10;
                    }
                    else
                    {
                        kanjouTime -= Time.deltaTime * 0.05f;
                    }
                    if (healthTime > 0)
                    {
                        // Health drains 0.1 per second while cold, e.g. 2 points over 20 seconds,
                        // and only while it is still positive.
                        healthTime -= Time.deltaTime * 0.1f;
                    }
                    reqSkin = -10;
                }
                else if (bodyTemp >= 30)
                {
                    // Hot band, bodyTemp 35 and above.
                    if (bodyTemp >= 35)
                    {
                        // koukando falls and sutoresu rises by 0.02 per second each, 1.2 points
                        // per minute, with no clamp in this method.
                        koukando -= Time.deltaTime * 0.02f;
                        sutoresu += Time.deltaTime * 0.02f;
                        // A taichou above 1 is multiplied by 0.999 on every call, plus a tiny
                        // time-scaled term. Because the 0.999 is applied per call, the decay per
                        // second depends on call rate. At 60 calls per second, taichou 2 becomes
                        // about 2 × 0.999^60 ≈ 1.88 after one second.
                        if (taichou > 1)
                        {
                            taichou *= 0.999f * (1 - Time.deltaTime * 0.0001f);
                        }
                        // ikiTime is capped at 0.3 while hot; the same cap appears in the
                        // low-health hot branch.
                        if (ikiTime > 0.3f)
                        {
                            ikiTime = 0.3f;
                        }
                        reqSkin = 20;

                        // Hot without water treats mood like the cold branch: sleep reset, smile
                        // cleared and kanjouTime pinned at -10. Health drains at half the cold
                        // rate, 0.05 per second.
                        if (waterTime <= 0)
                        {
                            if (sleepTime >= 400 && !iamBaby)
                            {
                                sleepTime = UnityEngine.Random.Range(300, 350);
                            }
                            if (smileTime > 0)
                            {
                                smileTime = 0;
                            }

                            if (healthTime > 0)
                            {
                                healthTime -= Time.deltaTime * 0.05f;
                            }

                            if (kanjouTime > -10)
                            {
                                kanjouTime = -10;
                            }
                            else
                            {
                                kanjouTime -= Time.deltaTime * 0.05f;
                            }
                        }
                        else
                        {
                            // Hot with water lifts mood. smileTime restarts at 10 if it has run
                            // out, and kanjouTime is raised to at least 10 and then climbs 3 per
                            // second.
                            if (sleepTime >= 400 && !iamBaby)
                            {
                                sleepTime = UnityEngine.Random.Range(300, 350);
                            }
                            if (smileTime <= 0)
                            {
                                smileTime = 10;
                            }

                            // When the temp block above also fired, kanjouTime climbs 6 per second
                            // in total; Cry later caps it at 60.
                            if (kanjouTime < 10)
                            {
                                kanjouTime = 10;
                            }
                            else
                            {
                                kanjouTime += Time.deltaTime * 3;
                            }
                        }
                    }
                    else
                    {
                        // Warm band, bodyTemp 30 up to below 35. taichou falls 0.001 per second
                        // while above 0.2. Unlike the hot band, a lack of water changes nothing
                        // here.
                        if (taichou > 0.2f)
                        {
                            taichou -= Time.deltaTime * 0.001f;
                        }
                        reqSkin = 10;


                        // Warm with water gets the same mood lift as hot with water.
                        if (waterTime > 0)
                        {
                            if (sleepTime >= 400 && !iamBaby)
                            {
                                sleepTime = UnityEngine.Random.Range(300, 350);
                            }
                            if (smileTime <= 0)
                            {
                                smileTime = 10;
                            }

                            if (kanjouTime < 10)
                            {
                                kanjouTime = 10;
                            }
                            else
                            {
                                kanjouTime += Time.deltaTime * 3;
                            }
                        }
                    }
                }
                else
                {
                    // Remaining band, bodyTemp above 0 and below 30. Dirt alone picks the skin
                    // here: yogoreTime above 10 selects code 30, otherwise code 0.
                    if (yogoreTime <= 10)
                    {
                        reqSkin = 0;
                    }
                    else
                    {
                        reqSkin = 30;
                    }
                }
            }
            else
            {
                // Low-health path: bodyTemp 35 or more gives the hot code 20 and the ikiTime cap.
                // Anything cooler gives the cold code -10, whatever the actual temperature.
                if (bodyTemp >= 35)
                {
                    if (ikiTime > 0.3f)
                    {
                        ikiTime = 0.3f;
                    }
                    reqSkin = 20;
                }
                else
                {
                    reqSkin = -10;
                }
            }

            // Materials are touched only when the code changes, and nowSkin then records the new
            // code, so repeated evaluations with the same result do no material work.
            if (nowSkin != reqSkin)
            {
                // Starts the one-second cooldown before the next evaluation.
                skinTime = 1;

                // When newType is false, the Hair00, Hair01 and Hair02 children of yukkuriCore are
                // looked up by name on each change, and each gets the chosen material. Those three
                // children must exist with a SkinnedMeshRenderer, since a failed Find yields null
                // before GetComponent is called.
                if (!newType)
                {
                    // Within each code, ninshinType 0 selects the material whose field ends in
                    // Old, and any other value selects the plain one.
                    if (reqSkin == 0)
                    {
                        if (ninshinType == 0)
                        {
                            yukkuriCore.Find("Hair01").GetComponent<SkinnedMeshRenderer>().material = yukkuriSpawn.normal01Old;
                            yukkuriCore.Find("Hair02").GetComponent<SkinnedMeshRenderer>().material = yukkuriSpawn.normal01Old;
                            yukkuriCore.Find("Hair00").GetComponent<SkinnedMeshRenderer>().material = yukkuriSpawn.normal01Old;
                        }
                        else
                        {
                            yukkuriCore.Find("Hair01").GetComponent<SkinnedMeshRenderer>().material = yukkuriSpawn.normal01;
                            yukkuriCore.Find("Hair02").GetComponent<SkinnedMeshRenderer>().material = yukkuriSpawn.normal01;
                            yukkuriCore.Find("Hair00").GetComponent<SkinnedMeshRenderer>().material = yukkuriSpawn.normal01;
                        }
                    }
                    else if(reqSkin == 10)
                    {
                        if (ninshinType == 0)
                        {
                            yukkuriCore.Find("Hair01").GetComponent<SkinnedMeshRenderer>().material = yukkuriSpawn.hot01Old;
                            yukkuriCore.Find("Hair02").GetComponent<SkinnedMeshRenderer>().material = yukkuriSpawn.hot01Old;
                            yukkuriCore.Find("Hair00").GetComponent<SkinnedMeshRenderer>().material = yukkuriSpawn.hot01Old;
                        }
                        else
                        {
                            yukkuriCore.Find("Hair01").GetComponent<SkinnedMeshRenderer>().material = yukkuriSpawn.hot01;
                            yukkuriCore.Find("Hair02").GetComponent<SkinnedMeshRenderer>().material = yukkuriSpawn.hot01;
                            yukkuriCore.Find("Hair00").GetComponent<SkinnedMeshRenderer>().material = yukkuriSpawn.hot01;
                        }
                    }
                    else if (reqSkin == 20)
                    {
                        if (ninshinType == 0)
                        {
                            yukkuriCore.Find("Hair01").GetComponent<SkinnedMeshRenderer>().material = yukkuriSpawn.hotHot01Old;
                            yukkuriCore.Find("Hair02").GetComponent<SkinnedMeshRenderer>().material = yukkuriSpawn.hotHot01Old;
                            yukkuriCore.Find("Hair00").GetComponent<SkinnedMeshRenderer>().material = yukkuriSpawn.hotHot01Old;
                        }
                        else
                        {
                            yukkuriCore.Find("Hair01").GetComponent<SkinnedMeshRenderer>().material = yukkuriSpawn.hotHot01;
                            yukkuriCore.Find("Hair02").GetComponent<SkinnedMeshRenderer>().material = yukkuriSpawn.hotHot01;
                            yukkuriCore.Find("Hair00").GetComponent<SkinnedMeshRenderer>().material = yukkuriSpawn.hotHot01;
                        }
                    }
                    else if (reqSkin == 30)
                    {
                        if (ninshinType == 0)
                        {
                            yukkuriCore.Find("Hair01").GetComponent<SkinnedMeshRenderer>().material = yukkuriSpawn.yogore01Old;
                            yukkuriCore.Find("Hair02").GetComponent<SkinnedMeshRenderer>().material = yukkuriSpawn.yogore01Old;
                            yukkuriCore.Find("Hair00").GetComponent<SkinnedMeshRenderer>().material = yukkuriSpawn.yogore01Old;
                        }
                        else
                        {
                            yukkuriCore.Find("Hair01").GetComponent<SkinnedMeshRenderer>().material = yukkuriSpawn.yogore01;
                            yukkuriCore.Find("Hair02").GetComponent<SkinnedMeshRenderer>().material = yukkuriSpawn.yogore01;
                            yukkuriCore.Find("Hair00").GetComponent<SkinnedMeshRenderer>().material = yukkuriSpawn.yogore01;
                        }
                    }
                    else
                    {
                        // Any code other than 0, 10, 20 or 30 falls to the cold01 materials; -10
                        // is the only other value this method sets.
                        if (ninshinType == 0)
                        {
                            yukkuriCore.Find("Hair01").GetComponent<SkinnedMeshRenderer>().material = yukkuriSpawn.cold01Old;
                            yukkuriCore.Find("Hair02").GetComponent<SkinnedMeshRenderer>().material = yukkuriSpawn.cold01Old;
                            yukkuriCore.Find("Hair00").GetComponent<SkinnedMeshRenderer>().material = yukkuriSpawn.cold01Old;
                        }
                        else
                        {
                            yukkuriCore.Find("Hair01").GetComponent<SkinnedMeshRenderer>().material = yukkuriSpawn.cold01;
                            yukkuriCore.Find("Hair02").GetComponent<SkinnedMeshRenderer>().material = yukkuriSpawn.cold01;
                            yukkuriCore.Find("Hair00").GetComponent<SkinnedMeshRenderer>().material = yukkuriSpawn.cold01;
                        }
                    }
                }
                else
                {
                    // When newType is true, a chained assignment puts the same material on all
                    // thirteen cached renderer fields, body included, with no lookup.
                    if (reqSkin == 0)
                    {
                        if (ninshinType == 0)
                        {
                            SRmomi.material
                            = SRhair11Sakuya.material
                                = SRhair10Myon.material
                                    = SRhair09Fran.material
                                        = SRhair08Remi.material
                                            = SRhair07Chirno.material
                                                = SRhair06Pachu.material
                                                    = SRhair05Alice.material
                                                        = SRhair04Marisa.material
                                                            = SRhair03Reimu.material
                                                                = SRhair01.material
                                                                    = SRhair99.material
                                                                        = SRbody.material
                                                                            = yukkuriSpawn.normal01Old;
                        }
                        else
                        {
                            SRmomi.material
                            = SRhair11Sakuya.material
                                = SRhair10Myon.material
                                    = SRhair09Fran.material
                                        = SRhair08Remi.material
                                            = SRhair07Chirno.material
                                                = SRhair06Pachu.material
                                                    = SRhair05Alice.material
                                                        = SRhair04Marisa.material
                                                            = SRhair03Reimu.material
                                                                = SRhair01.material
                                                                    = SRhair99.material
                                                                        = SRbody.material
                                                                            = yukkuriSpawn.normal01;
                        }
                    }
                    else if (reqSkin == 10)
                    {
                        if (ninshinType == 0)
                        {
                            SRmomi.material
                            = SRhair11Sakuya.material
                                = SRhair10Myon.material
                                    = SRhair09Fran.material
                                        = SRhair08Remi.material
                                            = SRhair07Chirno.material
                                                = SRhair06Pachu.material
                                                    = SRhair05Alice.material
                                                        = SRhair04Marisa.material
                                                            = SRhair03Reimu.material
                                                                = SRhair01.material
                                                                    = SRhair99.material
                                                                        = SRbody.material
                                                                            = yukkuriSpawn.hot01Old;
                        }
                        else
                        {
                            SRmomi.material
                            = SRhair11Sakuya.material
                                = SRhair10Myon.material
                                    = SRhair09Fran.material
                                        = SRhair08Remi.material
                                            = SRhair07Chirno.material
                                                = SRhair06Pachu.material
                                                    = SRhair05Alice.material
                                                        = SRhair04Marisa.material
                                                            = SRhair03Reimu.material
                                                                = SRhair01.material
                                                                    = SRhair99.material
                                                                        = SRbody.material
                                                                            = yukkuriSpawn.hot01;
                        }
                    }
                    else if (reqSkin == 20)
                    {
                        if (ninshinType == 0)
                        {
                            SRmomi.material
                            = SRhair11Sakuya.material
                                = SRhair10Myon.material
                                    = SRhair09Fran.material
                                        = SRhair08Remi.material
                                            = SRhair07Chirno.material
                                                = SRhair06Pachu.material
                                                    = SRhair05Alice.material
                                                        = SRhair04Marisa.material
                                                            = SRhair03Reimu.material
                                                                = SRhair01.material
                                                                    = SRhair99.material
                                                                        = SRbody.material
                                                                            = yukkuriSpawn.hotHot01Old;
                        }
                        else
                        {
                            SRmomi.material
                            = SRhair11Sakuya.material
                                = SRhair10Myon.material
                                    = SRhair09Fran.material
                                        = SRhair08Remi.material
                                            = SRhair07Chirno.material
                                                = SRhair06Pachu.material
                                                    = SRhair05Alice.material
                                                        = SRhair04Marisa.material
                                                            = SRhair03Reimu.material
                                                                = SRhair01.material
                                                                    = SRhair99.material
                                                                        = SRbody.material
                                                                            = yukkuriSpawn.hotHot01;
                        }
                    }
                    else if (reqSkin == 30)
                    {
                        if (ninshinType == 0)
                        {
                            SRmomi.material
                            = SRhair11Sakuya.material
                                = SRhair10Myon.material
                                    = SRhair09Fran.material
                                        = SRhair08Remi.material
                                            = SRhair07Chirno.material
                                                = SRhair06Pachu.material
                                                    = SRhair05Alice.material
                                                        = SRhair04Marisa.material
                                                            = SRhair03Reimu.material
                                                                = SRhair01.material
                                                                    = SRhair99.material
                                                                        = SRbody.material
                                                                            = yukkuriSpawn.yogore01Old;
                        }
                        else
                        {
                            SRmomi.material
                            = SRhair11Sakuya.material
                                = SRhair10Myon.material
                                    = SRhair09Fran.material
                                        = SRhair08Remi.material
                                            = SRhair07Chirno.material
                                                = SRhair06Pachu.material
                                                    = SRhair05Alice.material
                                                        = SRhair04Marisa.material
                                                            = SRhair03Reimu.material
                                                                = SRhair01.material
                                                                    = SRhair99.material
                                                                        = SRbody.material
                                                                            = yukkuriSpawn.yogore01;
                        }
                    }
                    else
                    {
                        if (ninshinType == 0)
                        {
                            SRmomi.material
                            = SRhair11Sakuya.material
                                = SRhair10Myon.material
                                    = SRhair09Fran.material
                                        = SRhair08Remi.material
                                            = SRhair07Chirno.material
                                                = SRhair06Pachu.material
                                                    = SRhair05Alice.material
                                                        = SRhair04Marisa.material
                                                            = SRhair03Reimu.material
                                                                = SRhair01.material
                                                                    = SRhair99.material
                                                                        = SRbody.material
                                                                            = yukkuriSpawn.cold01Old;
                        }
                        else
                        {
                            SRmomi.material
                            = SRhair11Sakuya.material
                                = SRhair10Myon.material
                                    = SRhair09Fran.material
                                        = SRhair08Remi.material
                                            = SRhair07Chirno.material
                                                = SRhair06Pachu.material
                                                    = SRhair05Alice.material
                                                        = SRhair04Marisa.material
                                                            = SRhair03Reimu.material
                                                                = SRhair01.material
                                                                    = SRhair99.material
                                                                        = SRbody.material
                                                                            = yukkuriSpawn.cold01;
                        }
                    }
                }



                // Recorded after the swap so the next evaluation compares against what is now
                // shown.
                nowSkin = reqSkin;
            }
        }
        else
        {
            // The cooldown counts down in seconds, and evaluation resumes on the first call at or
            // below zero.
            skinTime -= Time.deltaTime;
        }
    }

    /// <summary>
    /// Does nothing at all once sliced is set, so the face effects stay as last left. Otherwise it
    /// runs three independent parts each call: cheek renderers, the drool object and the tears. The
    /// tear part runs either the crying branch or the non-crying branch.
    /// </summary>
    void Cry()
    {
        if (!sliced)
        {

            // Cheek renderers show if any one of these holds: aijouTime ≥ 100, koukando ≥ 70 or
            // surisuriTime ≥ 10. Otherwise they are hidden, and this is decided again on every
            // call.
            if (aijouTime >= 100 || koukando >= 70 || surisuriTime >= 10)
            {
                MRhoppeR.enabled = true;
                MRhoppeL.enabled = true;
            }
            else
            {
                MRhoppeR.enabled = false;
                MRhoppeL.enabled = false;
            }

            // yodare is shown for seikaku below 10 or sutoresu at 95 or more. Skin's hot band
            // pushes sutoresu up 0.02 per second toward that threshold.
            if (seikaku < 10 || sutoresu >= 95)
            {
                yodare.gameObject.SetActive(true);
            }
            else
            {
                yodare.gameObject.SetActive(false);
            }

            // Crying branch: kanjouTime of -1 or less, any positive toraumaTime, or healthTime at
            // 40 or less. A low-health body therefore cries even while kanjouTime is positive.
            if (kanjouTime <= -1 || toraumaTime > 0 || healthTime <= 40)
            {
                // A positive toraumaTime forces kanjouTime down to -5 unless it is already below
                // -1, and clears ikariTime.
                if (toraumaTime > 0 && kanjouTime >= -1)
                {
                    kanjouTime = -5;
                }
                if (toraumaTime > 0 && ikariTime > 0)
                {
                    ikariTime = 0;
                }
                // kanjouTime is floored at -60 and then recovers 0.5 per second. From -60 it takes
                // about 118 seconds to reach -1, unless Skin pulls it down again.
                if (kanjouTime < -60)
                {
                    kanjouTime = -60;
                }
                kanjouTime += Time.deltaTime * 0.5f;
                MRnamidaBallR.enabled = true;
                MRnamidaBallL.enabled = true;

                // Once a tear ball passes 2.5 it drops. A sphere is instantiated from namidaObj
                // the first time and reused after that, placed at the ball's position, and the
                // ball restarts at a size between 0 and 0.1.
                if (namidaScaleR > 2.5f)
                {
                    if (namidaSphereR == null)
                    {
                        namidaSphereR = Instantiate(namidaObj);
                    }
                    else
                    {
                        namidaSphereR.SetActive(true);
                    }
                    namidaSphereR.transform.position = namidaBallR.transform.position;
                    // localScale is set while the sphere is parented to mabutaDownL, so
                    // namidaScaleR is applied relative to that transform. Unparenting keeps the
                    // world transform, so the sphere's world size includes mabutaDownL's scale.
                    namidaSphereR.transform.parent = mabutaDownL;
                    namidaSphereR.transform.localScale = new Vector3(namidaScaleR, namidaScaleR, namidaScaleR);
                    namidaSphereR.transform.parent = null;
                    namidaScaleR = UnityEngine.Random.Range(0f, 0.1f);
                }
                else
                {
                    // With negative kanjouTime, the ball grows by -kanjouTime × 0.1 per second;
                    // -20 gives 2 per second and a drop about every 1.25 seconds. Otherwise the
                    // branch was reached through low health, and growth is healthTime × 0.1:
                    // health 30 gives 3 per second, and health 0 gives none.
                    if (kanjouTime < 0)
                    {
                        namidaScaleR += -Time.deltaTime * (kanjouTime * 0.1f);
                    }
                    else
                    {
                        namidaScaleR += Time.deltaTime * (healthTime * 0.1f);
                    }
                }
                // The visible ball is flattened to 0.75 on x and follows namidaScaleR on every
                // call, including right after a drop resets it.
                namidaBallR.transform.localScale = new Vector3(namidaScaleR * 0.75f, namidaScaleR, namidaScaleR);

                // The left eye repeats the right-eye logic with its own scale and sphere.
                if (namidaScaleL > 2.5f)
                {
                    if (namidaSphereL == null)
                    {
                        namidaSphereL = Instantiate(namidaObj);
                    }
                    else
                    {
                        namidaSphereL.SetActive(true);
                    }
                    namidaSphereL.transform.position = namidaBallL.transform.position;
                    namidaSphereL.transform.parent = mabutaDownL;
                    namidaSphereL.transform.localScale = new Vector3(namidaScaleL, namidaScaleL, namidaScaleL);
                    namidaSphereL.transform.parent = null;
                    namidaScaleL = UnityEngine.Random.Range(0f, 0.1f);
                }
                else
                {
                    if (kanjouTime < 0)
                    {
                        namidaScaleL += -Time.deltaTime * (kanjouTime * 0.1f);
                    }
                    else
                    {
                        namidaScaleL += Time.deltaTime * (healthTime * 0.1f);
                    }
                }
                namidaBallL.transform.localScale = new Vector3(namidaScaleL * 0.75f, namidaScaleL, namidaScaleL);
            }
            else
            {
                // Not crying: a kanjouTime of 1 or more is capped at 60 and decays 1 per second,
                // so 60 takes about 59 seconds to fall below 1.
                if (kanjouTime >= 1)
                {
                    if (kanjouTime > 60)
                    {
                        kanjouTime = 60;
                    }
                    kanjouTime -= Time.deltaTime;

                    // Happy tears appear only at aijouTime 150 or more. The balls grow 1 per
                    // second, about 2.5 seconds per cycle, and restart small on passing 2.5
                    // without spawning any sphere. Below 150 the ball renderers keep whatever
                    // enabled state they last had.
                    if (aijouTime >= 150)
                    {
                        MRnamidaBallR.enabled = true;
                        MRnamidaBallL.enabled = true;

                        if (namidaScaleR > 2.5f)
                        {
                            namidaScaleR = UnityEngine.Random.Range(0.5f, 0.1f);
                        }
                        else
                        {
                            namidaScaleR += Time.deltaTime * 1f;
                        }
                        namidaBallR.transform.localScale = new Vector3(namidaScaleR * 0.75f, namidaScaleR, namidaScaleR);

                        if (namidaScaleL > 2.5f)
                        {
                            namidaScaleL = UnityEngine.Random.Range(0.5f, 0.1f);
                        }
                        else
                        {
                            namidaScaleL += Time.deltaTime * 1f;
                        }
                        namidaBallL.transform.localScale = new Vector3(namidaScaleL * 0.75f, namidaScaleL, namidaScaleL);
                    }
                }
                else
                {
                    // A kanjouTime strictly between -1 and 1 snaps to 0 and both tear balls are
                    // hidden. The namidaScale values are left as they are, so the next tears start
                    // from their last size.
                    kanjouTime = 0;
                    MRnamidaBallR.enabled = false;
                    MRnamidaBallL.enabled = false;
                }
            }
        }
    }

}
