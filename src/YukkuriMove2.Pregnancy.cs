/*
 * Grows and births offspring, sets the side hair pieces and drops unko. Ninshin advances a
 * pregnancy while ninshinTime is at least 5 and the body is not sliced. It spawns a plant, then a
 * baby YukkuriMove2 of one parent's type, and counts down. At birth it copies traits, links the
 * family through Ane and saves every creature it touched with SaveSystem(0). ninshinType 0 places
 * the plant far overhead and keeps the baby a gravity-free trigger until birth; other types mount
 * the plant at plantPos. Momi rebuilds hair scales only when a requested style differs from the
 * applied one, and UnkoShot either spawns a dropping or kicks the body.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public partial class YukkuriMove2 : MonoBehaviour
{
    private void Ninshin()
    {
        // Birth sets ninshinTime to 0, which closes this gate until something raises it again.
        if (!sliced && ninshinTime >= 5f)
        {
            if (ninshinType == 0)
            {
                if (plant == null)
                {
                    plant = Instantiate(yukkuriSpawn.babyPlant);
                    // Type 0 places the plant 1000 units above the body and never parents it.
                    plant.transform.position = transform.position + Vector3.up * 1000f;
                }
                else if (myPlantBaby == null)
                {
                    GameObject babyPrefab = null;
                    // babyModelNum is kept until birth, so the type is rolled once per pregnancy.
                    // It is own myType + 1 on a coin flip or with no koibito, otherwise the
                    // koibito's. Values 1–6, 11, 21 and 22 select prefabs; e.g. myType 1 gives 2,
                    // marisa.
                    if (babyModelNum == 0)
                    {
                        if (myKoibito == null || myKoibito != null && UnityEngine.Random.Range(0, 2) == 1)
                        {
                            babyModelNum = myType + 1;
                        }
                        else
                        {
                            babyModelNum = myKoibito.GetComponent<YukkuriMove2>().myType + 1;
                        }
                    }
                    if (babyModelNum == 1)
                    {
                        babyPrefab = yukkuriSpawn.reimu;
                    }
                    else if (babyModelNum == 2)
                    {
                        babyPrefab = yukkuriSpawn.marisa;
                    }
                    else if (babyModelNum == 3)
                    {
                        babyPrefab = yukkuriSpawn.alice;
                    }
                    else if (babyModelNum == 4)
                    {
                        babyPrefab = yukkuriSpawn.pachu;
                    }
                    else if (babyModelNum == 5)
                    {
                        babyPrefab = yukkuriSpawn.myon;
                    }
                    else if (babyModelNum == 6)
                    {
                        babyPrefab = yukkuriSpawn.sakuya;
                    }
                    else if (babyModelNum == 11)
                    {
                        babyPrefab = yukkuriSpawn.chirno;
                    }
                    else if (babyModelNum == 21)
                    {
                        babyPrefab = yukkuriSpawn.remi;
                    }
                    else if (babyModelNum == 22)
                    {
                        babyPrefab = yukkuriSpawn.fran;
                    }
                    myPlantBaby = Instantiate(babyPrefab, plantPos.position, transform.rotation);
                    myPlantBaby.tag = "YukkuriBaby";
                    // The baby starts at taichou 0.05, flagged iamBaby, with this object and myId
                    // recorded as mama.
                    myPlantBaby.GetComponent<YukkuriMove2>().iamBaby = true;
                    myPlantBaby.GetComponent<YukkuriMove2>().taichou = 0.05f;
                    myPlantBaby.GetComponent<YukkuriMove2>().myMama = gameObject;
                    myPlantBaby.GetComponent<YukkuriMove2>().mamaId = myId;
                    // The hat is also rolled once. A coin flip picks whose non-zero reqHatNumber
                    // to copy. If that parent has none, it falls back to the koibito's myType + 1
                    // when a koibito exists, otherwise its own, whichever parent the flip picked.
                    if (babyHatModelNum == 0)
                    {
                        if (myKoibito == null || myKoibito != null && UnityEngine.Random.Range(0, 2) == 1)
                        {
                            if (reqHatNumber != 0)
                            {
                                babyHatModelNum = reqHatNumber;
                            }
                        }
                        else if (myKoibito.GetComponent<YukkuriMove2>().reqHatNumber != 0)
                        {
                            babyHatModelNum = myKoibito.GetComponent<YukkuriMove2>().reqHatNumber;
                        }
                        if (babyHatModelNum == 0)
                        {
                            babyHatModelNum = (myKoibito != null ? myKoibito.GetComponent<YukkuriMove2>().myType : myType) + 1;
                        }
                    }
                    myPlantBaby.GetComponent<YukkuriMove2>().reqHatNumber = babyHatModelNum;
                    // With a koibito, the baby records it and koibitoId as papa. The koibito holds
                    // the same myPlantBaby, so both parents track one baby.
                    if (myKoibito != null)
                    {
                        myPlantBaby.GetComponent<YukkuriMove2>().myPapa = myKoibito;
                        myPlantBaby.GetComponent<YukkuriMove2>().papaId = koibitoId;
                        myKoibito.GetComponent<YukkuriMove2>().myPlantBaby = myPlantBaby;
                    }
                    myPlantBaby.GetComponent<YukkuriMove2>().myPlant = plant;
                    // Until birth the baby is a trigger with gravity off, so it does not fall or
                    // collide.
                    myPlantBaby.GetComponent<Collider>().isTrigger = true;
                    myPlantBaby.GetComponent<Rigidbody>().useGravity = false;
                }
                else
                {
                    // ninshinTime falls only while awake, at 2 per second. From 120 the birth
                    // posture starts after 30 s awake and birth comes at 55 s.
                    if (sleepTime < 400f)
                    {
                        ninshinTime -= Time.deltaTime * 2f;
                    }
                    // Below 60, on every call the parent stops rolling, squats, faces up and is
                    // held at -50 kanjouTime.
                    if (ninshinTime < 60f)
                    {
                        korokoroTime = 0f;
                        KakegoeSelect();
                        kanjouTime = -50f;
                        animator.SetBool("EatFlag", false);
                        animator.SetFloat("RunSpeed", 0f);
                        animator.SetBool("UnkoFlag", true);
                        targetPos = Vector3.up * 10f + transform.position;
                        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(targetPos - transform.position), 0.1f);
                        if (ninshinTime < 10f)
                        {
                            // The spawner's yukkuriUmeruyo decides whether birth happens. When it
                            // is off, the countdown restarts at 120 and unkoTime is set to 999.
                            if (yukkuriSpawn.yukkuriUmeruyo)
                            {
                                // Birth costs 20% of jumyouTime and sets the parent's moods to
                                // 999. The baby is released as a solid, gravity-bound Yukkuri at
                                // onaraPos and becomes the parent's target.
                                jumyouTime *= 0.8f;
                                onaraTime = 999f;
                                animator.SetBool("UnkoFlag", false);
                                kanjouTime = 999f;
                                smileTime = 999f;
                                aijouTime = 999f;
                                myPlantBaby.GetComponent<Collider>().isTrigger = false;
                                myPlantBaby.GetComponent<Rigidbody>().useGravity = true;
                                UnityEngine.Object.Destroy(plant);
                                myPlantBaby.tag = "Yukkuri";
                                targetObj = myPlantBaby;
                                YukkuriMove2 babyMove = myPlantBaby.GetComponent<YukkuriMove2>();
                                babyMove.sleepTime = 0f;
                                myPlantBaby.transform.position = onaraPos.position;
                                // The baby inherits inRoom only when it is true, and starts awake
                                // with kanjouTime and aijouTime at 999.
                                if (inRoom)
                                {
                                    babyMove.inRoom = true;
                                }
                                babyMove.kanjouTime = 999f;
                                babyMove.aijouTime = 999f;
                                babyMove.saveTime = 0f;
                                // A 1 in 6 roll adds the mother's seikaku00, in full on 1 in 4 of
                                // those rolls, otherwise half. If that roll fails, a fresh 1 in 4
                                // roll halves the baby's own value (5 in 24 overall). E.g. baby 40
                                // with mother 60 gives 100, 70 or 20.
                                if (UnityEngine.Random.Range(0, 6) == 1)
                                {
                                    if (UnityEngine.Random.Range(0, 4) == 2)
                                    {
                                        babyMove.seikaku00 += seikaku00;
                                    }
                                    else
                                    {
                                        babyMove.seikaku00 += seikaku00 / 2f;
                                    }
                                }
                                else if (UnityEngine.Random.Range(0, 4) == 1)
                                {
                                    babyMove.seikaku00 /= 2f;
                                }
                                // The koibito step repeats this on the result; with no koibito,
                                // only the 1 in 4 halving can happen.
                                if (myKoibito != null && UnityEngine.Random.Range(0, 6) == 1)
                                {
                                    if (UnityEngine.Random.Range(0, 4) == 2)
                                    {
                                        babyMove.seikaku00 += myKoibito.GetComponent<YukkuriMove2>().seikaku00;
                                    }
                                    else
                                    {
                                        babyMove.seikaku00 += myKoibito.GetComponent<YukkuriMove2>().seikaku00 / 2f;
                                    }
                                }
                                else if (UnityEngine.Random.Range(0, 4) == 1)
                                {
                                    babyMove.seikaku00 /= 2f;
                                }
                                // seikaku takes the final seikaku00, and the baby is saved once
                                // before iamBaby is cleared.
                                babyMove.seikaku = babyMove.seikaku00;
                                babyMove.SaveSystem(0);
                                babyMove.iamBaby = false;
                                // An angry parent passes anger on with 95 sutoresu and
                                // reqHairNumber 0. Otherwise hair comes from the koibito on a coin
                                // flip, or from this parent.
                                if (ikareFlag)
                                {
                                    babyMove.reqHairNumber = 0;
                                    babyMove.sutoresu = 95f;
                                    babyMove.ikareFlag = true;
                                }
                                else if (myKoibito != null && UnityEngine.Random.Range(0, 2) == 0)
                                {
                                    babyMove.reqHairNumber = myKoibito.GetComponent<YukkuriMove2>().reqHairNumber;
                                }
                                else
                                {
                                    babyMove.reqHairNumber = reqHairNumber;
                                }
                                // Keys are "yukkuri" + stageNum padded to two characters + number
                                // padded to three; e.g. stage 3, number 7 gives "yukkuri 3  7".
                                // The baby's four saved position values are copied from the
                                // parent's keys.
                                sceneNum = yukkuriSpawn.stageNum;
                                string sceneNumStr = string.Format("{0, 2}", sceneNum);
                                string babyKey = "yukkuri" + sceneNumStr + string.Format("{0, 3}", babyMove.myNumber);
                                string myKey = "yukkuri" + sceneNumStr + string.Format("{0, 3}", myNumber);
                                PlayerPrefs.SetFloat(babyKey + "posRange", PlayerPrefs.GetFloat(myKey + "posRange"));
                                PlayerPrefs.SetFloat(babyKey + "posX", PlayerPrefs.GetFloat(myKey + "posX"));
                                PlayerPrefs.SetFloat(babyKey + "posY", PlayerPrefs.GetFloat(myKey + "posY"));
                                PlayerPrefs.SetFloat(babyKey + "posZ", PlayerPrefs.GetFloat(myKey + "posZ"));
                                // The baby takes the first empty child slot, and Ane links it with
                                // the siblings in the other two slots. After linking, the baby is
                                // saved again.
                                if (myChild1 == null)
                                {
                                    myChild1 = myPlantBaby;
                                    child1Id = babyMove.myId;
                                    Ane(2);
                                    Ane(3);
                                    babyMove.saveTime = 0f;
                                    babyMove.SaveSystem(0);
                                }
                                else if (myChild2 == null)
                                {
                                    myChild2 = myPlantBaby;
                                    child2Id = babyMove.myId;
                                    Ane(1);
                                    Ane(3);
                                    babyMove.saveTime = 0f;
                                    babyMove.SaveSystem(0);
                                }
                                else if (myChild3 == null)
                                {
                                    myChild3 = myPlantBaby;
                                    child3Id = babyMove.myId;
                                    Ane(1);
                                    Ane(2);
                                    babyMove.saveTime = 0f;
                                    babyMove.SaveSystem(0);
                                }
                                else
                                {
                                    // With all three slots full, children shift down (2 to 3, 1 to
                                    // 2). The old third child leaves this parent's slots, and the
                                    // baby takes slot 1.
                                    myChild3 = myChild2;
                                    child3Id = child2Id;
                                    myChild2 = myChild1;
                                    child2Id = child1Id;
                                    myChild1 = myPlantBaby;
                                    child1Id = babyMove.myId;
                                    Ane(2);
                                    Ane(3);
                                    babyMove.saveTime = 0f;
                                    babyMove.SaveSystem(0);
                                }
                                // The koibito receives the same child slots and ids, drops its
                                // myPlantBaby and is saved.
                                if (myKoibito != null)
                                {
                                    myKoibito.GetComponent<YukkuriMove2>().myPlantBaby = null;
                                    myKoibito.GetComponent<YukkuriMove2>().myChild3 = myChild3;
                                    myKoibito.GetComponent<YukkuriMove2>().child3Id = child3Id;
                                    myKoibito.GetComponent<YukkuriMove2>().myChild2 = myChild2;
                                    myKoibito.GetComponent<YukkuriMove2>().child2Id = child2Id;
                                    myKoibito.GetComponent<YukkuriMove2>().myChild1 = myChild1;
                                    myKoibito.GetComponent<YukkuriMove2>().child1Id = child1Id;
                                    myKoibito.GetComponent<YukkuriMove2>().saveTime = 0f;
                                    myKoibito.GetComponent<YukkuriMove2>().SaveSystem(0);
                                }
                                // Clearing the cached model, hat and ninshinTime ends the
                                // pregnancy; this parent is then saved and forgets the baby.
                                babyModelNum = 0;
                                babyHatModelNum = 0;
                                ninshinTime = 0f;
                                saveTime = 0f;
                                SaveSystem(0);
                                myPlantBaby = null;
                            }
                            else
                            {
                                // A blocked birth restarts the countdown high, so the posture
                                // phase repeats after 30 s awake.
                                ninshinTime = 120f;
                                unkoTime = 999f;
                            }
                        }
                    }
                }
            }
            else if (plant == null)
            {
                // Other types mount the plant on plantPos, turned 90° on X at unit scale.
                plant = Instantiate(yukkuriSpawn.babyPlant);
                plant.transform.parent = plantPos;
                plant.transform.localPosition = Vector3.zero;
                plant.transform.localRotation = Quaternion.Euler(90f, 0f, 0f);
                plant.transform.localScale = new Vector3(1f, 1f, 1f);
            }
            else if (myPlantBaby == null)
            {
                GameObject babyPrefab = null;
                if (babyModelNum == 0)
                {
                    if (myKoibito == null || myKoibito != null && UnityEngine.Random.Range(0, 2) == 1)
                    {
                        babyModelNum = myType + 1;
                    }
                    else
                    {
                        babyModelNum = myKoibito.GetComponent<YukkuriMove2>().myType + 1;
                    }
                }
                if (babyModelNum == 1)
                {
                    babyPrefab = yukkuriSpawn.reimu;
                }
                else if (babyModelNum == 2)
                {
                    babyPrefab = yukkuriSpawn.marisa;
                }
                else if (babyModelNum == 3)
                {
                    babyPrefab = yukkuriSpawn.alice;
                }
                else if (babyModelNum == 4)
                {
                    babyPrefab = yukkuriSpawn.pachu;
                }
                else if (babyModelNum == 5)
                {
                    babyPrefab = yukkuriSpawn.myon;
                }
                else if (babyModelNum == 6)
                {
                    babyPrefab = yukkuriSpawn.sakuya;
                }
                else if (babyModelNum == 11)
                {
                    babyPrefab = yukkuriSpawn.chirno;
                }
                else if (babyModelNum == 21)
                {
                    babyPrefab = yukkuriSpawn.remi;
                }
                else if (babyModelNum == 22)
                {
                    babyPrefab = yukkuriSpawn.fran;
                }
                // This baby keeps its collider and gravity settings, unlike type 0, and is not
                // moved at birth.
                myPlantBaby = Instantiate(babyPrefab, plantPos.position, transform.rotation);
                myPlantBaby.tag = "YukkuriBaby";
                if (babyHatModelNum == 0)
                {
                    if (myKoibito == null || myKoibito != null && UnityEngine.Random.Range(0, 2) == 1)
                    {
                        if (reqHatNumber != 0)
                        {
                            babyHatModelNum = reqHatNumber;
                        }
                    }
                    else if (myKoibito.GetComponent<YukkuriMove2>().reqHatNumber != 0)
                    {
                        babyHatModelNum = myKoibito.GetComponent<YukkuriMove2>().reqHatNumber;
                    }
                    if (babyHatModelNum == 0)
                    {
                        babyHatModelNum = (myKoibito != null ? myKoibito.GetComponent<YukkuriMove2>().myType : myType) + 1;
                    }
                }
                myPlantBaby.GetComponent<YukkuriMove2>().reqHatNumber = babyHatModelNum;
                myPlantBaby.GetComponent<YukkuriMove2>().iamBaby = true;
                myPlantBaby.GetComponent<YukkuriMove2>().taichou = 0.05f;
                myPlantBaby.GetComponent<YukkuriMove2>().myMama = gameObject;
                myPlantBaby.GetComponent<YukkuriMove2>().mamaId = myId;
                if (myKoibito != null)
                {
                    myPlantBaby.GetComponent<YukkuriMove2>().myPapa = myKoibito;
                    myPlantBaby.GetComponent<YukkuriMove2>().papaId = koibitoId;
                    myKoibito.GetComponent<YukkuriMove2>().myPlantBaby = myPlantBaby;
                }
                myPlantBaby.GetComponent<YukkuriMove2>().myPlant = plant;
            }
            else
            {
                if (sleepTime < 400f)
                {
                    ninshinTime -= Time.deltaTime * 2f;
                }
                // Below 60 the parent plays RunSpeed 10 instead of squatting, faces up and holds
                // smileTime and aijouTime at 999. kanjouTime is left unchanged until birth.
                if (ninshinTime < 60f)
                {
                    korokoroTime = 0f;
                    KakegoeSelect();
                    smileTime = 999f;
                    aijouTime = 999f;
                    animator.SetBool("EatFlag", false);
                    animator.SetFloat("RunSpeed", 10f);
                    targetPos = Vector3.up * 10f + transform.position;
                    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(targetPos - transform.position), 0.1f);
                    if (ninshinTime < 10f)
                    {
                        // Birth follows the type-0 steps, except that onaraTime, UnkoFlag and the
                        // baby's collider, gravity and position are left as they are.
                        if (yukkuriSpawn.yukkuriUmeruyo)
                        {
                            jumyouTime *= 0.8f;
                            kanjouTime = 999f;
                            smileTime = 999f;
                            aijouTime = 999f;
                            UnityEngine.Object.Destroy(plant);
                            myPlantBaby.tag = "Yukkuri";
                            targetObj = myPlantBaby;
                            YukkuriMove2 babyMove = myPlantBaby.GetComponent<YukkuriMove2>();
                            babyMove.sleepTime = 0f;
                            if (inRoom)
                            {
                                babyMove.inRoom = true;
                            }
                            babyMove.kanjouTime = 999f;
                            babyMove.aijouTime = 999f;
                            babyMove.saveTime = 0f;
                            if (UnityEngine.Random.Range(0, 6) == 1)
                            {
                                if (UnityEngine.Random.Range(0, 4) == 2)
                                {
                                    babyMove.seikaku00 += seikaku00;
                                }
                                else
                                {
                                    babyMove.seikaku00 += seikaku00 / 2f;
                                }
                            }
                            else if (UnityEngine.Random.Range(0, 4) == 1)
                            {
                                babyMove.seikaku00 /= 2f;
                            }
                            if (myKoibito != null && UnityEngine.Random.Range(0, 6) == 1)
                            {
                                if (UnityEngine.Random.Range(0, 4) == 2)
                                {
                                    babyMove.seikaku00 += myKoibito.GetComponent<YukkuriMove2>().seikaku00;
                                }
                                else
                                {
                                    babyMove.seikaku00 += myKoibito.GetComponent<YukkuriMove2>().seikaku00 / 2f;
                                }
                            }
                            else if (UnityEngine.Random.Range(0, 4) == 1)
                            {
                                babyMove.seikaku00 /= 2f;
                            }
                            babyMove.seikaku = babyMove.seikaku00;
                            babyMove.SaveSystem(0);
                            babyMove.iamBaby = false;
                            if (ikareFlag)
                            {
                                babyMove.reqHairNumber = 0;
                                babyMove.sutoresu = 95f;
                                babyMove.ikareFlag = true;
                            }
                            else if (myKoibito != null && UnityEngine.Random.Range(0, 2) == 0)
                            {
                                babyMove.reqHairNumber = myKoibito.GetComponent<YukkuriMove2>().reqHairNumber;
                            }
                            else
                            {
                                babyMove.reqHairNumber = reqHairNumber;
                            }
                            sceneNum = yukkuriSpawn.stageNum;
                            string sceneNumStr = string.Format("{0, 2}", sceneNum);
                            string babyKey = "yukkuri" + sceneNumStr + string.Format("{0, 3}", babyMove.myNumber);
                            string myKey = "yukkuri" + sceneNumStr + string.Format("{0, 3}", myNumber);
                            PlayerPrefs.SetFloat(babyKey + "posRange", PlayerPrefs.GetFloat(myKey + "posRange"));
                            PlayerPrefs.SetFloat(babyKey + "posX", PlayerPrefs.GetFloat(myKey + "posX"));
                            PlayerPrefs.SetFloat(babyKey + "posY", PlayerPrefs.GetFloat(myKey + "posY"));
                            PlayerPrefs.SetFloat(babyKey + "posZ", PlayerPrefs.GetFloat(myKey + "posZ"));
                            if (myChild1 == null)
                            {
                                myChild1 = myPlantBaby;
                                child1Id = babyMove.myId;
                                Ane(2);
                                Ane(3);
                                babyMove.saveTime = 0f;
                                babyMove.SaveSystem(0);
                            }
                            else if (myChild2 == null)
                            {
                                myChild2 = myPlantBaby;
                                child2Id = babyMove.myId;
                                Ane(1);
                                Ane(3);
                                babyMove.saveTime = 0f;
                                babyMove.SaveSystem(0);
                            }
                            else if (myChild3 == null)
                            {
                                myChild3 = myPlantBaby;
                                child3Id = babyMove.myId;
                                Ane(1);
                                Ane(2);
                                babyMove.saveTime = 0f;
                                babyMove.SaveSystem(0);
                            }
                            else
                            {
                                myChild3 = myChild2;
                                child3Id = child2Id;
                                myChild2 = myChild1;
                                child2Id = child1Id;
                                myChild1 = myPlantBaby;
                                child1Id = babyMove.myId;
                                Ane(2);
                                Ane(3);
                                babyMove.saveTime = 0f;
                                babyMove.SaveSystem(0);
                            }
                            if (myKoibito != null)
                            {
                                myKoibito.GetComponent<YukkuriMove2>().myPlantBaby = null;
                                myKoibito.GetComponent<YukkuriMove2>().myChild3 = myChild3;
                                myKoibito.GetComponent<YukkuriMove2>().child3Id = child3Id;
                                myKoibito.GetComponent<YukkuriMove2>().myChild2 = myChild2;
                                myKoibito.GetComponent<YukkuriMove2>().child2Id = child2Id;
                                myKoibito.GetComponent<YukkuriMove2>().myChild1 = myChild1;
                                myKoibito.GetComponent<YukkuriMove2>().child1Id = child1Id;
                                myKoibito.GetComponent<YukkuriMove2>().saveTime = 0f;
                                myKoibito.GetComponent<YukkuriMove2>().SaveSystem(0);
                            }
                            babyModelNum = 0;
                            babyHatModelNum = 0;
                            ninshinTime = 0f;
                            saveTime = 0f;
                            SaveSystem(0);
                            myPlantBaby = null;
                        }
                        else
                        {
                            ninshinTime = 120f;
                            unkoTime = 999f;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Links the older child in slot 1, 2 or otherwise 3 with myPlantBaby. That child goes into the
    /// baby's first free myAne slot. Only when it fits does the baby go into the child's first free
    /// myImo slot, and the child is saved. With full imo slots the child is still saved, but no imo
    /// link is added.
    /// </summary>
    private void Ane(int aneNum)
    {
        // myPlantBaby must still be set, so Ninshin calls this before clearing it.
        YukkuriMove2 babyMove = myPlantBaby.GetComponent<YukkuriMove2>();
        bool added = false;
        GameObject ane = null;
        string aneId = null;
        if (aneNum == 1)
        {
            ane = myChild1;
            aneId = child1Id;
        }
        else if (aneNum == 2)
        {
            ane = myChild2;
            aneId = child2Id;
        }
        else
        {
            ane = myChild3;
            aneId = child3Id;
        }
        if (ane != null)
        {
            if (babyMove.myAne1 == null)
            {
                babyMove.myAne1 = ane;
                babyMove.ane1Id = aneId;
                added = true;
            }
            else if (babyMove.myAne2 == null)
            {
                babyMove.myAne2 = ane;
                babyMove.ane2Id = aneId;
                added = true;
            }
            else if (babyMove.myAne3 == null)
            {
                babyMove.myAne3 = ane;
                babyMove.ane3Id = aneId;
                added = true;
            }
            if (added)
            {
                if (ane.GetComponent<YukkuriMove2>().myImo1 == null)
                {
                    ane.GetComponent<YukkuriMove2>().myImo1 = myPlantBaby;
                    ane.GetComponent<YukkuriMove2>().imo1Id = babyMove.myId;
                }
                else if (ane.GetComponent<YukkuriMove2>().myImo2 == null)
                {
                    ane.GetComponent<YukkuriMove2>().myImo2 = myPlantBaby;
                    ane.GetComponent<YukkuriMove2>().imo2Id = babyMove.myId;
                }
                else if (ane.GetComponent<YukkuriMove2>().myImo3 == null)
                {
                    ane.GetComponent<YukkuriMove2>().myImo3 = myPlantBaby;
                    ane.GetComponent<YukkuriMove2>().imo3Id = babyMove.myId;
                }
                ane.GetComponent<YukkuriMove2>().saveTime = 0f;
                ane.GetComponent<YukkuriMove2>().SaveSystem(0);
            }
        }
    }

    /// <summary>
    /// Applies requested momiage styles, right side then left, each only when the request differs
    /// from the applied style. A style sets three scales: the holder (…00), arm0 (…01) and arm2
    /// (…03).
    /// </summary>
    private void Momi()
    {
        if (nowMomiStyleR != reqMomiStyleR)
        {
            // Requests are clamped by myType and written back. Type 5 turns 1 and anything 4 or
            // higher into 3; type 20 and up caps at 2; type 10 caps at 3. E.g. type 10 asking for
            // 5 gets 3.
            if (myType == 5)
            {
                if (reqMomiStyleR == 1 || reqMomiStyleR >= 4)
                {
                    reqMomiStyleR = 3;
                }
            }
            if (myType >= 20 && reqMomiStyleR > 2)
            {
                reqMomiStyleR = 2;
            }
            if (myType == 10 && reqMomiStyleR > 3)
            {
                reqMomiStyleR = 3;
            }
            nowMomiStyleR = reqMomiStyleR;
            // Style 0 hides the piece by scaling its holder to 0; the arm scales are still
            // reapplied with their previous sizes.
            if (reqMomiStyleR == 0)
            {
                momiageSizeR00 = 0f;
                arm0R.parent.localScale = new Vector3(momiageSizeR00, momiageSizeR00, momiageSizeR00);
            }
            else if (reqMomiStyleR == 1)
            {
                momiageSizeR00 = 1f;
                arm0R.parent.localScale = new Vector3(momiageSizeR00, momiageSizeR00, momiageSizeR00);
                momiageSizeR01 = 0.3f;
                momiageSizeR03 = 0.6f;
            }
            else if (reqMomiStyleR == 2)
            {
                momiageSizeR00 = 1f;
                arm0R.parent.localScale = new Vector3(momiageSizeR00, momiageSizeR00, momiageSizeR00);
                momiageSizeR01 = 0.4f;
                momiageSizeR03 = 1f;
            }
            else if (reqMomiStyleR == 3)
            {
                momiageSizeR00 = 1f;
                arm0R.parent.localScale = new Vector3(momiageSizeR00, momiageSizeR00, momiageSizeR00);
                momiageSizeR01 = 1f;
                momiageSizeR03 = 1f;
            }
            else if (reqMomiStyleR == 4)
            {
                momiageSizeR00 = 1f;
                arm0R.parent.localScale = new Vector3(momiageSizeR00, momiageSizeR00, momiageSizeR00);
                momiageSizeR01 = 1f;
                momiageSizeR03 = 1.4f;
            }
            else if (reqMomiStyleR == 5)
            {
                momiageSizeR00 = 0.6f;
                arm0R.parent.localScale = new Vector3(momiageSizeR00, momiageSizeR00, momiageSizeR00);
                momiageSizeR01 = 0.1f;
                momiageSizeR03 = 28f;
            }
            // Types 2, 3 and 4 always end with style-3 sizes, while nowMomiStyleR keeps the
            // requested number.
            if (myType == 2 || myType == 3 || myType == 4)
            {
                momiageSizeR00 = 1f;
                arm0R.parent.localScale = new Vector3(momiageSizeR00, momiageSizeR00, momiageSizeR00);
                momiageSizeR01 = 1f;
                momiageSizeR03 = 1f;
            }
            arm0R.localScale = new Vector3(momiageSizeR01, momiageSizeR01, momiageSizeR01);
            arm2R.localScale = new Vector3(momiageSizeR03, momiageSizeR03, momiageSizeR03);
        }
        // The left side repeats this with negative holder scales, mirroring it, and uses its own
        // sizes for myType 1; e.g. style 1 on type 1 gives -0.6, 0.5 and 1.
        if (nowMomiStyleL == reqMomiStyleL)
        {
            return;
        }
        if (myType == 5)
        {
            if (reqMomiStyleL == 1 || reqMomiStyleL >= 4)
            {
                reqMomiStyleL = 3;
            }
        }
        if (myType >= 20 && reqMomiStyleL > 2)
        {
            reqMomiStyleL = 2;
        }
        if (myType == 10 && reqMomiStyleL > 3)
        {
            reqMomiStyleL = 3;
        }
        nowMomiStyleL = reqMomiStyleL;
        if (reqMomiStyleL == 0)
        {
            momiageSizeL00 = 0f;
            arm0L.parent.localScale = new Vector3(momiageSizeL00, momiageSizeL00, momiageSizeL00);
        }
        else if (reqMomiStyleL == 1)
        {
            if (myType == 1)
            {
                momiageSizeL00 = -0.6f;
                arm0L.parent.localScale = new Vector3(momiageSizeL00, momiageSizeL00, momiageSizeL00);
                momiageSizeL01 = 0.5f;
                momiageSizeL03 = 1f;
            }
            else
            {
                momiageSizeL00 = -1f;
                arm0L.parent.localScale = new Vector3(momiageSizeL00, momiageSizeL00, momiageSizeL00);
                momiageSizeL01 = 0.3f;
                momiageSizeL03 = 0.6f;
            }
        }
        else if (reqMomiStyleL == 2)
        {
            if (myType == 1)
            {
                momiageSizeL00 = -0.6f;
                arm0L.parent.localScale = new Vector3(momiageSizeL00, momiageSizeL00, momiageSizeL00);
                momiageSizeL01 = 1f;
                momiageSizeL03 = 1f;
            }
            else
            {
                momiageSizeL00 = -1f;
                arm0L.parent.localScale = new Vector3(momiageSizeL00, momiageSizeL00, momiageSizeL00);
                momiageSizeL01 = 0.4f;
                momiageSizeL03 = 1f;
            }
        }
        else if (reqMomiStyleL == 3)
        {
            if (myType == 1)
            {
                momiageSizeL00 = -1f;
                arm0L.parent.localScale = new Vector3(momiageSizeL00, momiageSizeL00, momiageSizeL00);
                momiageSizeL01 = 1f;
                momiageSizeL03 = 1f;
            }
            else
            {
                momiageSizeL00 = -1f;
                arm0L.parent.localScale = new Vector3(momiageSizeL00, momiageSizeL00, momiageSizeL00);
                momiageSizeL01 = 1f;
                momiageSizeL03 = 1f;
            }
        }
        else if (reqMomiStyleL == 4)
        {
            if (myType == 1)
            {
                momiageSizeL00 = -1f;
                arm0L.parent.localScale = new Vector3(momiageSizeL00, momiageSizeL00, momiageSizeL00);
                momiageSizeL01 = 1.25f;
                momiageSizeL03 = 1.25f;
            }
            else
            {
                momiageSizeL00 = -1f;
                arm0L.parent.localScale = new Vector3(momiageSizeL00, momiageSizeL00, momiageSizeL00);
                momiageSizeL01 = 1f;
                momiageSizeL03 = 1.4f;
            }
        }
        else if (reqMomiStyleL == 5)
        {
            if (myType == 1)
            {
                momiageSizeL00 = -0.2f;
                arm0L.parent.localScale = new Vector3(momiageSizeL00, momiageSizeL00, momiageSizeL00);
                momiageSizeL01 = 1.2f;
                momiageSizeL03 = 4f;
            }
            else
            {
                momiageSizeL00 = -0.6f;
                arm0L.parent.localScale = new Vector3(momiageSizeL00, momiageSizeL00, momiageSizeL00);
                momiageSizeL01 = 0.1f;
                momiageSizeL03 = 28f;
            }
        }
        if (myType == 2 || myType == 3 || myType == 4)
        {
            momiageSizeL00 = -1f;
            arm0L.parent.localScale = new Vector3(momiageSizeL00, momiageSizeL00, momiageSizeL00);
            momiageSizeL01 = 1f;
            momiageSizeL03 = 1f;
        }
        arm0L.localScale = new Vector3(momiageSizeL01, momiageSizeL01, momiageSizeL01);
        arm2L.localScale = new Vector3(momiageSizeL03, momiageSizeL03, momiageSizeL03);
    }

    /// <summary>
    /// Calls out, then drops unko only without a costume (reqCostume 0) and with nothing already
    /// under onaraPos. Otherwise it kicks the body randomly and resets onaraTime.
    /// </summary>
    public void UnkoShot()
    {
        KakegoeSelect();
        if (reqCostume == 0 && onaraPos.childCount == 0)
        {
            GameObject newUnko = Instantiate(unko);
            // The dropping starts half a body size below, along the body's up axis.
            newUnko.transform.position = transform.position - transform.up * taichou / 2f;
            newUnko.transform.rotation = transform.rotation;
            // A creature tagged Food drops Food with happy set to 2 on its MoveLimitter.
            if (gameObject.tag == "Food")
            {
                newUnko.tag = "Food";
                newUnko.GetComponent<MoveLimitter>().happy = 2f;
            }
            // Each axis is 0.8–2 × taichou; negative kanjouTime makes the Y scale negative,
            // flipping the dropping.
            if (kanjouTime < 0f)
            {
                newUnko.transform.localScale = new Vector3(taichou * UnityEngine.Random.Range(0.8f, 2f), -taichou * UnityEngine.Random.Range(0.8f, 2f), taichou * UnityEngine.Random.Range(0.8f, 2f));
            }
            else
            {
                newUnko.transform.localScale = new Vector3(taichou * UnityEngine.Random.Range(0.8f, 2f), taichou * UnityEngine.Random.Range(0.8f, 2f), taichou * UnityEngine.Random.Range(0.8f, 2f));
            }
            // Launch velocity is 4–8 up and 1–8 backward, plus -4 to 4 on world X and Z, all times
            // taichou. E.g. taichou 0.5 gives 2–4 up.
            newUnko.GetComponent<Rigidbody>().velocity = Vector3.up * taichou * UnityEngine.Random.Range(4f, 8f) - transform.forward * taichou * UnityEngine.Random.Range(1f, 8f) + Vector3.forward * taichou * UnityEngine.Random.Range(-4f, 4f) + Vector3.right * taichou * UnityEngine.Random.Range(-4f, 4f);
        }
        else
        {
            // Integer rolls give 100–199 up and -200 to 199 on world X and Z, times taichou.
            rigidY.AddForce(Vector3.up * taichou * (float)UnityEngine.Random.Range(100, 200) + Vector3.right * taichou * (float)UnityEngine.Random.Range(-200, 200) + Vector3.forward * taichou * (float)UnityEngine.Random.Range(-200, 200));
            onaraTime = 0f;
        }
    }
}
