/*
 * Reacts to trigger volumes entering, staying in and leaving this creature's collider. Each
 * handler dispatches on the other object's tag to raise or lower the float timers that Update
 * reads and decays, such as kanjouTime, ikariTime, sleepTime and healthTime, and to set targetObj,
 * uramiObj, helpObj or talkObj. Most branches read myMaster from the sphere's DestroySphere (or
 * Onara) component and ignore spheres whose myMaster is this object. Price derives a float price
 * from type, traits and condition, and Sale credits that price to the money value stored in
 * PlayerPrefs before removing the creature. The three trigger handlers do nothing once sliced is
 * set.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class YukkuriMove2 : MonoBehaviour
{
    /// <summary>
    /// Runs once per new overlap. The tag chain inside the startTime check is an else-if, so one
    /// collider triggers at most one of those reactions, and only after Update has counted
    /// startTime down to zero or below. The Press and Futon checks come after that block and apply
    /// during the countdown as well.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if (!sliced)
        {
            if (startTime <= 0)
            {
                // Reactions are skipped while ikariTime is positive or sleepTime is 490 or more,
                // and for spheres with no myMaster or whose myMaster is this object.
                if (col.gameObject.tag == "Kyoufu")
                {
                    if (ikariTime <= 0 && sleepTime < 490 && col.gameObject.GetComponent<DestroySphere>().myMaster != null && col.gameObject.GetComponent<DestroySphere>().myMaster != gameObject)
                    {
                        // A myType below 20 reacts to any master; types 20 and up ignore masters
                        // tagged Enemy.
                        if (myType < 20 || (myType >= 20 && col.gameObject.GetComponent<DestroySphere>().myMaster.tag != "Enemy"))
                        {
                            // kanjouTime drops by 15 and is then held at -15 or lower: 10 becomes
                            // -5 and is snapped to -15, while -20 becomes -35 and stays there.
                            surisuriTime = 0;
                            kanjouTime -= 15;
                            if (kanjouTime >= 0) { kanjouTime = -15; }
                        }
                    }
                }
                else if (col.gameObject.tag == "Voice")
                {
                    // Reacts only when there is no helpObj, the listed activity timers are idle,
                    // sleepTime is below 490, kuufukuTime is above 400 and kanjouTime is above
                    // -20, and the master is neither this object nor uramiObj.
                    if (helpObj == null && peroperoTime <= 0 && surisuriTime <= 0 && eatTime <= 0
                        && ikariTime <= 0 && sleepTime < 490 && kuufukuTime > 400 && damageTime <= 0 && kanjouTime > -20
                        && col.gameObject.GetComponent<DestroySphere>().myMaster != null
                        && col.gameObject.GetComponent<DestroySphere>().myMaster != gameObject
                        && col.gameObject.GetComponent<DestroySphere>().myMaster != uramiObj)
                    {
                        // A korokoroTime under 20 lets a new voice take over targetObj. Setting 45
                        // puts it past the 35 threshold at which Update picks a new KorokoroStyle
                        // and restarts the count at 0 to 9, unless Update's idle check first cuts
                        // it to 0.
                        if (korokoroTime < 20)
                        {
                            targetObj = col.gameObject.GetComponent<DestroySphere>().myMaster;
                            korokoroTime = 45;
                        }
                    }
                }
                else if (col.gameObject.tag == "KazokuHelp")
                {
                    // Skipped while the current targetObj is tagged LookMe, so that target is not
                    // replaced by a help request.
                    if (targetObj == null || targetObj.tag != "LookMe")
                    {
                        // The master must also carry a YukkuriMove2, because its uramiObj is read
                        // on the next line.
                        if (helpObj == null && ikariTime <= 0 && sleepTime < 490 && kuufukuTime > 400 && damageTime <= 0 && kanjouTime > -20
                            && col.gameObject.GetComponent<DestroySphere>().myMaster != null
                            && col.gameObject.GetComponent<DestroySphere>().myMaster != gameObject
                            && col.gameObject.GetComponent<DestroySphere>().myMaster.GetComponent<YukkuriMove2>() != null
                            && col.gameObject.GetComponent<DestroySphere>().myMaster != uramiObj)
                        {
                            // If the requesting creature's uramiObj is within 2 units, a coin flip
                            // (Random.Range(0, 2) returns 0 or 1) makes this creature adopt that
                            // uramiObj as its own with ikariTime raised by 10, instead of
                            // answering the request.
                            GameObject uramiObj00 = col.gameObject.GetComponent<DestroySphere>().myMaster.GetComponent<YukkuriMove2>().uramiObj;
                            if (uramiObj00 != null && Vector3.Distance(transform.position, uramiObj00.transform.position) <= 2 && Random.Range(0, 2) == 1)
                            {
                                ikariTime += 10;
                                helpTime = 0;
                                uramiObj = uramiObj00;
                            }
                            else
                            {
                                // Otherwise the master becomes helpObj, and isFamily is set when
                                // it equals any of the twelve relation fields checked below.
                                helpObj = col.gameObject.GetComponent<DestroySphere>().myMaster;
                                bool isFamily = false;
                                if (myKoibito != null && helpObj == myKoibito) { isFamily = true; }
                                else if (myMama != null && helpObj == myMama) { isFamily = true; }
                                else if (myPapa != null && helpObj == myPapa) { isFamily = true; }
                                else if (myChild1 != null && helpObj == myChild1) { isFamily = true; }
                                else if (myChild2 != null && helpObj == myChild2) { isFamily = true; }
                                else if (myChild3 != null && helpObj == myChild3) { isFamily = true; }
                                else if (myAne1 != null && helpObj == myAne1) { isFamily = true; }
                                else if (myAne2 != null && helpObj == myAne2) { isFamily = true; }
                                else if (myAne3 != null && helpObj == myAne3) { isFamily = true; }
                                else if (myImo1 != null && helpObj == myImo1) { isFamily = true; }
                                else if (myImo2 != null && helpObj == myImo2) { isFamily = true; }
                                else if (myImo3 != null && helpObj == myImo3) { isFamily = true; }
                                // Family, or any master once seikaku00 is 90 or more, also clears
                                // smileTime and aijouTime and caps kanjouTime at 0.
                                if (isFamily || seikaku00 >= 90)
                                {
                                    smileTime = 0;
                                    aijouTime = 0;
                                    if (kanjouTime > 0) { kanjouTime = 0; }
                                }
                                // helpTime is set to a random 6 to 12 whether or not the requester
                                // is family.
                                helpTime = Random.Range(6f, 12f);
                            }
                        }
                    }
                }
                else if (col.gameObject.tag == "Mezamashi")
                {
                    // A sleepTime above 400 is pulled back to a random 300 to 349 for non-babies;
                    // the integer overload of Random.Range excludes its maximum.
                    if (sleepTime > 400 && !iamBaby) { sleepTime = Random.Range(300, 350); }
                    // Below seikaku 50, a non-negative kanjouTime leads to ikariTime +3 and
                    // uramiObj set to the master. If that master is null, uramiObj becomes null
                    // and Update clears ikariTime again on its next run. From 50 up, kanjouTime is
                    // pushed to -6, or lowered by 3 more if already at -6 or below.
                    if (seikaku < 50)
                    {
                        if (kanjouTime >= 0)
                        {
                            ikariTime += 3;
                            uramiObj = col.gameObject.GetComponent<DestroySphere>().myMaster;
                        }
                    }
                    else
                    {
                        if (kanjouTime > -6) { kanjouTime = -6; }
                        else { kanjouTime -= 3; }
                    }
                }
                else if (col.gameObject.tag == "Bed")
                {
                    // Only spheres whose myMaster exists and is not this object are considered.
                    if (col.gameObject.GetComponent<DestroySphere>().myMaster != null
                        && col.gameObject.GetComponent<DestroySphere>().myMaster != gameObject)
                    {
                        // A Food master is taken as targetObj when this creature has no myTakara
                        // or holds one that is not Food. The size check compares taichou with the
                        // sphere's yukkuriSize, so only a creature no larger than that value
                        // retargets.
                        if ((col.gameObject.GetComponent<DestroySphere>().myMaster.tag == "Food" && myTakara == null)
                            || col.gameObject.GetComponent<DestroySphere>().myMaster.tag == "Food" && myTakara != null && myTakara.tag != "Food")
                        {
                            if (taichou <= col.gameObject.GetComponent<DestroySphere>().yukkuriSize)
                            {
                                targetObj = col.gameObject.GetComponent<DestroySphere>().myMaster;
                            }
                        }
                        else if (col.gameObject.GetComponent<DestroySphere>().myMaster.tag != "Food" && kanjouTime >= 0 && taichou <= col.gameObject.GetComponent<DestroySphere>().yukkuriSize)
                        {
                            // A non-Food master is followed only while kanjouTime is non-negative,
                            // under the same size rule.
                            targetObj = col.gameObject.GetComponent<DestroySphere>().myMaster;
                        }
                    }
                }
                else if (col.gameObject.tag == "Onara")
                {
                    // Reads myMaster from an Onara component instead of DestroySphere. Both
                    // seikaku branches need kanjouTime at 0 or above, damageTime at 0 or below and
                    // sleepTime below 400.
                    if (seikaku <= 50)
                    {
                        if (kanjouTime >= 0 && damageTime <= 0 && sleepTime < 400
                            && col.gameObject.GetComponent<Onara>().myMaster != null
                            && col.gameObject.GetComponent<Onara>().myMaster != gameObject)
                        {
                            // Each reaction spawns punchObj at kuchi turned -90 on X and sets
                            // velocity to ten times the offset from the collider, so an offset 0.3
                            // units long gives a speed of 3.
                            GameObject punch = Instantiate(punchObj, kuchi.position, Quaternion.Euler(-90, 0, 0)) as GameObject;
                            punch.transform.rotation = Quaternion.Euler(-90, 0, 0);
                            rigidY.velocity = (transform.position - col.gameObject.transform.position) * 10;
                            // At seikaku 50 or below the reaction is ikariTime +1.5 with the
                            // master recorded as uramiObj.
                            ikariTime += 1.5f;
                            uramiObj = col.gameObject.GetComponent<Onara>().myMaster;
                        }
                    }
                    else
                    {
                        if (kanjouTime >= 0 && damageTime <= 0 && sleepTime < 400
                            && col.gameObject.GetComponent<Onara>().myMaster != null
                            && col.gameObject.GetComponent<Onara>().myMaster != gameObject)
                        {
                            GameObject punch = Instantiate(punchObj, kuchi.position, Quaternion.Euler(-90, 0, 0)) as GameObject;
                            punch.transform.rotation = Quaternion.Euler(-90, 0, 0);
                            rigidY.velocity = (transform.position - col.gameObject.transform.position) * 10;
                            // Above 50, kanjouTime is capped at -5 and damageTime grows by 3
                            // instead of ikariTime.
                            if (kanjouTime > -5) { kanjouTime = -5; }
                            damageTime += 3;
                        }
                    }
                }
                else if (col.gameObject.tag == "Talk")
                {
                    // Pairs both creatures: each gets the other as talkObj with talkTime reset to
                    // 0, and the sphere is destroyed afterwards. The master is expected to carry a
                    // YukkuriMove2, since its fields are written directly.
                    if (ikariTime <= 0 && sleepTime < 490 && col.gameObject.GetComponent<DestroySphere>().myMaster != null && col.gameObject.GetComponent<DestroySphere>().myMaster != gameObject)
                    {
                        talkObj = col.gameObject.GetComponent<DestroySphere>().myMaster;
                        col.gameObject.GetComponent<DestroySphere>().myMaster.GetComponent<YukkuriMove2>().talkObj = gameObject;
                        talkTime = 0;
                        col.gameObject.GetComponent<DestroySphere>().myMaster.GetComponent<YukkuriMove2>().talkTime = 0;
                        Destroy(col.gameObject);
                    }
                }
                else if (col.gameObject.tag == "TankSphere")
                {
                    // Points the master's MoveLimitter at this creature and destroys the sphere.
                    col.gameObject.GetComponent<DestroySphere>().myMaster.GetComponent<MoveLimitter>().targetObj = gameObject;
                    Destroy(col.gameObject);
                }
            }
            // Checked outside the startTime guard, so it also applies during the start countdown.
            if (col.gameObject.tag == "Press")
            {
                // A collider scaled above 0.1 on X counts as a full press; thinner ones take the
                // lighter branch below.
                if (col.gameObject.transform.localScale.x > 0.1f)
                {
                    // An ordinary press costs 5 health, 5% of taichou and sets kanjouTime to -60.
                    // Binta instead nudges seikaku00 up by 0.01, copies it into seikaku and sets
                    // kanjouTime to -1 while kaeshiteTime is positive, otherwise lowers it by 1.
                    // HandSword(Clone) costs only 0.5 health with the same shrink.
                    if (col.gameObject.name != "HandSword(Clone)" && col.gameObject.name != "Binta")
                    {
                        healthTime -= 5;
                        // A 5% shrink turns a taichou of 0.5 into 0.475.
                        taichou *= 0.95f;
                        kanjouTime = -60;
                    }
                    else if (col.gameObject.name == "Binta")
                    {
                        seikaku00 += 0.01f;
                        seikaku = seikaku00;
                        if (kaeshiteTime > 0) { kanjouTime = -1; }
                        else { kanjouTime--; }
                    }
                    else
                    {
                        healthTime -= 0.5f;
                        taichou *= 0.95f;
                        kanjouTime = -60;
                    }
                    // Every full press calls Damage with the collider's object and then raises
                    // shazaiTime: below 30 it jumps to 30, from 30 up to under 40 it grows by 1,
                    // and at 40 or more it is left alone.
                    Damage(col.gameObject);
                    if (shazaiTime < 40)
                    {
                        if (shazaiTime < 30) { shazaiTime = 30; }
                        else { shazaiTime++; }
                    }
                }
                else
                {
                    // A thin press adds 4 to shazaiTime with no cap and costs 5 health and 6
                    // kanjouTime.
                    shazaiTime += 4;
                    healthTime -= 5;
                    kanjouTime -= 6;
                    Damage(col.gameObject);
                }
                // Both press paths spawn DeathSound02 at this creature's position.
                GameObject deathObj = Instantiate(yukkuriSpawn.DeathSound02, transform.position, transform.rotation) as GameObject;
                deathObj.transform.position = deathObj.transform.position;
            }
            // Only while deadCount is 0, so a creature in the death sequence is not affected.
            // Velocity is zeroed on each entry.
            if (col.gameObject.tag == "Futon" && deadCount == 0)
            {
                rigidY.velocity = Vector3.zero;
                // The two sleepTime checks are not exclusive: a sleepTime of 100 is set to 400
                // here, then being under 480 it is raised to 410 below, so health gains 11 in all.
                if (sleepTime > 10 && sleepTime < 400)
                {
                    audioS.loop = false;
                    deadCount = 0;
                    kanjouTime = 999;
                    aijouTime = 999;
                    healthTime++;
                    sleepTime = 400;
                }
                // From 400 up to under 480, each entry adds 10 to sleepTime, 10 health and 50
                // jumyouTime and sets kanjouTime and aijouTime to 999; at 480 or more only the 10
                // health is added.
                if (sleepTime < 480)
                {
                    audioS.loop = false;
                    deadCount = 0;
                    kanjouTime = 999;
                    aijouTime = 999;
                    healthTime += 10;
                    jumyouTime += 50;
                    sleepTime += 10;
                }
                else
                {
                    healthTime += 10;
                }
            }
        }
    }

    /// <summary>
    /// Builds price as a float: a base by myType (1 for unlisted types, 5 for any myType of 1 or
    /// less), then multipliers. Worked example: myType 2 gives 8, seikaku 60 gives 8 × 7 = 56,
    /// seikaku00 40 halves it to 28, koukando 20 gives 28 × 2 = 56, and healthTime 50 gives 56 ×
    /// 0.5 = 28.
    /// </summary>
    public void Price()
    {
        price = 1;
        if (myType <= 1) { price = 5; }
        if (myType == 2) { price = 8; }
        if (myType == 3) { price = 16; }
        if (myType == 10) { price = 20; }
        if (myType == 20) { price = 80; }
        if (myType == 21) { price = 100; }
        if (myType == 4) { price = 150; }
        if (myType == 5) { price = 200; }
        // Each trait at 50 or more multiplies by 1 + trait / 10, so 99 gives 10.9 times; below 50
        // it halves the price.
        if (seikaku >= 50) { price *= 1 + seikaku * 0.1f; }
        else { price /= 2; }
        if (seikaku00 >= 50) { price *= 1 + seikaku00 * 0.1f; }
        else { price /= 2; }
        price *= 1 + koukando * 0.05f;
        // Each momiage side with a size of 0 halves the price; hairNumber 1 halves it and
        // hairNumber 0 divides it by ten.
        if (momiageSizeL00 == 0) { price /= 2; }
        if (momiageSizeR00 == 0) { price /= 2; }
        if (hairNumber == 1) { price /= 2; }
        if (hairNumber == 0) { price /= 10; }
        // Above yogoreTime 10, each unit removes 4%, so at Update's cap of 20 the factor is 0.2.
        if (yogoreTime > 10) { price *= 1 - yogoreTime * 0.04f; }
        if (sutoresu >= 85) { price /= 2; }
        // Negative health is clamped to 0, so a creature at or below zero health prices at 0;
        // healthTime 100 leaves the price unchanged.
        price *= Mathf.Max(0, healthTime) / 100;
    }

    /// <summary>
    /// Recomputes price, then adds its floor to the float under the money key, which
    /// PlayerPrefs.GetFloat reads as 0 when the key is absent. The creature is then marked with
    /// startTime 999, zero health, kanjouTime -60 and taichou 0.04 before DeleteData(0), and
    /// DeathSound01 is spawned.
    /// </summary>
    public void Sale()
    {
        Price();
        PlayerPrefs.SetFloat("money", PlayerPrefs.GetFloat("money") + Mathf.Floor(price));
        startTime = 999;
        healthTime = 0;
        kanjouTime = -60;
        taichou = 0.04f;
        DeleteData(0);
        GameObject deathObj = Instantiate(yukkuriSpawn.DeathSound01, transform.position, transform.rotation) as GameObject;
        deathObj.transform.position = deathObj.transform.position;
        // Unity destroys the object only after the current update loop, so the values set above
        // are what other code sees for the rest of this frame.
        Destroy(gameObject);
    }

    /// <summary>
    /// Runs on every physics step while overlapping, so amounts here are per-second rates scaled by
    /// Time.deltaTime, which equals the fixed timestep inside physics callbacks.
    /// </summary>
    void OnTriggerStay(Collider col)
    {
        if (!sliced)
        {
            // Sells the creature inside a GomiBako while taichou is above 0.04 and it is not
            // parented to the main camera. Sale sets taichou to exactly 0.04, so a second stay
            // event before destruction does not sell it again. This check sits outside the
            // startTime guard.
            if (col.gameObject.tag == "GomiBako" && taichou > 0.04f && transform.parent != Camera.main.transform)
            {
                Sale();
            }
            if (startTime <= 0)
            {
                // Each step in water lowers yogoreTime and, at bodyTemp 20 or above, cools the
                // body by 5 per second.
                if (col.gameObject.tag == "Water")
                {
                    if (yogoreTime > 0) { yogoreTime -= Time.deltaTime; }
                    if (bodyTemp >= 20) { bodyTemp -= Time.deltaTime * 5; }
                    // nowHatNumber below 70 takes the swimming path and 76 or above a hopping
                    // path; 70 to 75 only get the cleaning and cooling above.
                    if (nowHatNumber < 70)
                    {
                        if (waterTime < 20) { waterTime += Time.deltaTime * 2; }
                        // captureTime climbs at 2 per second while the point 0.6 × taichou above
                        // kuchi is below the water's first child and the creature has a parent,
                        // stopping once it reaches 11.
                        if (kuchi.position.y + taichou * 0.6f < col.gameObject.transform.GetChild(0).position.y && transform.parent != null && captureTime < 11)
                        {
                            captureTime += Time.deltaTime * 2;
                        }
                        // The creature counts as submerged once kuchi is below the water's first
                        // child. A sleepTime of 400 or more drops to 300 to 349 unless hat 63 is
                        // worn or it is a baby.
                        if (kuchi.position.y < col.gameObject.transform.GetChild(0).position.y)
                        {
                            if (nowHatNumber != 63 && sleepTime >= 400 && !iamBaby) { sleepTime = Random.Range(300, 350); }
                            // Drag grows as the body shrinks: taichou 0.5 gives a drag of 2, and
                            // taichou 0.1 gives 10. OnTriggerExit restores 4.
                            rigidY.drag = 1 / taichou;
                            // Branches first on a held creature with captureTime above 6, then on
                            // swimLevel. Each branch advances swimTime and, once it passes the
                            // branch's trigger value, pushes upward on every step until swimTime
                            // exceeds that branch's ceiling. It is then dropped back below the
                            // trigger value, so the pushes come in short bursts: here it falls
                            // back to 1.3 and needs 0.2 seconds before the next one.
                            if (transform.parent != null && captureTime > 6)
                            {
                                if (transform.parent != null && captureTime > 6)
                                {
                                    healthTime -= Time.deltaTime * 2;
                                    swimLevel += Time.deltaTime * 0.1f;
                                    kanjouTime = -30;
                                    if (swimTime <= 1.51f)
                                    {
                                        swimTime += Time.deltaTime;
                                        if (swimTime > 1.5f)
                                        {
                                            rigidY.AddForce(Vector3.up * 35);
                                        }
                                    }
                                    else
                                    {
                                        swimTime = 1.3f;
                                    }
                                    // Above captureTime 10 the parent is dropped, letting the
                                    // creature go.
                                    if (transform.parent != null && captureTime > 10)
                                    {
                                        transform.parent = null;
                                    }
                                }
                            }
                            else if (swimLevel < 1 && nowHatNumber != 63)
                            {
                                // Below swimLevel 1, health drops 2 per second and swimLevel grows
                                // 0.05 per second, so passing level 1 takes about 20 seconds
                                // submerged; kanjouTime is held at -10.
                                healthTime -= Time.deltaTime * 2;
                                swimLevel += Time.deltaTime * 0.05f;
                                kanjouTime = -10;
                                if (swimTime <= 1.52f)
                                {
                                    swimTime += Time.deltaTime;
                                    if (swimTime > 1.5f)
                                    {
                                        rigidY.AddForce(Vector3.up * 33);
                                    }
                                }
                                else
                                {
                                    swimTime = 1.4f;
                                }
                            }
                            else if (swimLevel < 2 && nowHatNumber != 63)
                            {
                                // Between swimLevel 1 and 2 the same health cost and growth apply
                                // without touching kanjouTime.
                                healthTime -= Time.deltaTime * 2;
                                swimLevel += Time.deltaTime * 0.05f;
                                if (swimTime <= 1.52f)
                                {
                                    swimTime += Time.deltaTime;
                                    if (swimTime > 1.5f)
                                    {
                                        rigidY.AddForce(Vector3.up * 33);
                                    }
                                }
                                else
                                {
                                    swimTime = 1.4f;
                                }
                            }
                            else if (swimLevel < 3 || nowHatNumber == 63)
                            {
                                // Below level 3, or at any level with hat 63, there is no health
                                // loss and swimLevel grows only 0.01 per second.
                                swimLevel += Time.deltaTime * 0.01f;
                                if (swimTime <= 1.55f)
                                {
                                    swimTime += Time.deltaTime;
                                    if (swimTime > 1.5f)
                                    {
                                        rigidY.AddForce(Vector3.up * 32);
                                    }
                                }
                                else
                                {
                                    swimTime = 1.45f;
                                }
                            }
                            else if (swimLevel >= 3)
                            {
                                // From level 3 the bursts begin once swimTime passes 1 instead of
                                // 1.5, with a force of 31.
                                if (swimTime <= 1.04f)
                                {
                                    swimTime += Time.deltaTime;
                                    if (swimTime > 1)
                                    {
                                        rigidY.AddForce(Vector3.up * 31);
                                    }
                                }
                                else
                                {
                                    swimTime = 0.95f;
                                }
                            }
                        }
                    }
                    else if (nowHatNumber >= 76)
                    {
                        // While sleepTime is under 490, moveTime falls and swimTime climbs to 0.4.
                        // It then restarts at a random 0.1 to 0.4 with an upward force of 50, so
                        // the hops come at irregular gaps of up to 0.3 seconds.
                        if (sleepTime < 490)
                        {
                            moveTime -= Time.deltaTime * 1;
                            if (swimTime < 0.4f)
                            {
                                swimTime += Time.deltaTime;
                                if (swimTime >= 0.4f)
                                {
                                    swimTime = Random.Range(0.1f, 0.4f);
                                    rigidY.AddForce(Vector3.up * 50);
                                }
                            }
                        }
                        rigidY.drag = 2;
                    }
                }
                else if (col.gameObject.tag == "Mezamashi")
                {
                    // Same reaction as on entry but only with a myMaster and as rates: ikariTime
                    // grows 2 per second, and below -6 kanjouTime sinks 2 per second.
                    if (col.gameObject.GetComponent<DestroySphere>().myMaster != null)
                    {
                        if (sleepTime > 400 && !iamBaby) { sleepTime = Random.Range(300, 350); }
                        if (seikaku < 50)
                        {
                            if (kanjouTime >= 0)
                            {
                                ikariTime += Time.deltaTime * 2;
                                uramiObj = col.gameObject.GetComponent<DestroySphere>().myMaster;
                            }
                        }
                        else
                        {
                            if (kanjouTime > -6)
                            {
                                kanjouTime = -6;
                            }
                            else
                            {
                                kanjouTime -= Time.deltaTime * 2;
                            }
                        }
                    }
                }
                else if (col.gameObject.tag == "Kyoufu")
                {
                    if (ikariTime <= 0 && sleepTime < 490 && col.gameObject.GetComponent<DestroySphere>().myMaster != null && col.gameObject.GetComponent<DestroySphere>().myMaster != gameObject)
                    {
                        if (myType < 20 || (myType >= 20 && col.gameObject.GetComponent<DestroySphere>().myMaster.tag != "Enemy"))
                        {
                            // kanjouTime is held at -15 or lower: values from -15 up snap to -15,
                            // and anything below keeps falling by 1 per second.
                            kanjouTime -= Time.deltaTime;
                            if (kanjouTime >= -15) { kanjouTime = -15; }
                        }
                    }
                }
                else if (col.gameObject.tag == "Toilet")
                {
                    // While held by the camera with unkoTime positive and within 1.5 units of the
                    // toilet's first child, unkoTime is raised to at least 550, and seikaku 50 or
                    // more also sets toileGoTime 5.
                    if (unkoTime > 0 && transform.parent == Camera.main.transform && Vector3.Distance(col.gameObject.transform.GetChild(0).position, transform.position) <= 1.5f)
                    {
                        if (unkoTime < 550) { unkoTime = 550; }
                        if (seikaku >= 50) { toileGoTime = 5; }
                    }
                    else if (seikaku >= 50 && unkoTime >= 550)
                    {
                        // Otherwise a seikaku 50 or more creature already at unkoTime 550 targets
                        // that child, with toileGoTime 5 when within 0.5 + taichou of it, else 3;
                        // at taichou 0.3 the near range is 0.8.
                        toileTarget = col.gameObject.transform.GetChild(0).gameObject;
                        if (Vector3.Distance(toileTarget.transform.position, transform.position) < 0.5f + taichou)
                        {
                            toileGoTime = 5;
                        }
                        else
                        {
                            toileGoTime = 3;
                        }
                    }
                }
            }
            // Outside the startTime guard and only while yukkuriSpawn.fogDist is at least 1500.
            // shazaiTime is raised by the same rule as in the Press handler.
            if (col.gameObject.tag == "FireBall" && yukkuriSpawn.fogDist >= 1500)
            {
                if (shazaiTime < 40)
                {
                    if (shazaiTime < 30) { shazaiTime = 30; }
                    else { shazaiTime++; }
                }
                // Per second koukando falls 0.02, sutoresu rises 0.02 and health falls 3; bodyTemp
                // is pinned at 40, and at zero health taichou shrinks 1% per step.
                koukando -= Time.deltaTime * 0.02f;
                sutoresu += Time.deltaTime * 0.02f;
                healthTime -= Time.deltaTime * 3;
                bodyTemp = 40;
                if (healthTime <= 0) { taichou *= 0.99f; }
                // FireBall2(Clone) also costs a flat 10 health on every step, not per second, sets
                // reqHairNumber 0 and knocks off any hat.
                if (col.gameObject.name == "FireBall2(Clone)")
                {
                    if (rigidY.velocity.magnitude < 1)
                    {
                        // Velocity is four times the offset from the ball plus two units up: an
                        // offset of (1, 0, 0) gives (4, 8, 0). It is only applied while the body
                        // is nearly still, so it is not reapplied every step.
                        rigidY.velocity = 4 * (Vector3.up * 2 + transform.position - col.gameObject.transform.position);
                    }
                    reqHairNumber = 0;
                    healthTime -= 10;
                    if (hatPos.childCount > 0)
                    {
                        hatPos.GetChild(0).GetComponent<BoxCollider>().enabled = true;
                        hatPos.GetChild(0).GetComponent<Rigidbody>().useGravity = true;
                        hatPos.GetChild(0).GetComponent<Rigidbody>().isKinematic = false;
                        myHat = hatPos.GetChild(0).gameObject;
                        myHat.GetComponent<Hat>().myMaster = gameObject;
                        myHat.GetComponent<AudioSource>().Play();
                        // The hat is turned into a free physics body with this creature as
                        // myMaster and its sound played. Unparenting comes last, because it stops
                        // being child 0 once detached.
                        hatPos.GetChild(0).parent = null;
                        reqHatNumber = 0;
                        // Knocking the hat off also halves sleepTime.
                        sleepTime *= 0.5f;
                    }
                    if (healthTime <= 0) { taichou *= 0.9f; }
                }
            }
        }
    }

    /// <summary>
    /// Leaving water resets drag to 4, replacing the 1 / taichou or 2 set while inside.
    /// </summary>
    void OnTriggerExit(Collider col)
    {
        if (!sliced)
        {
            if (col.gameObject.tag == "Water")
            {
                rigidY.drag = 4;
            }
        }
    }
}
