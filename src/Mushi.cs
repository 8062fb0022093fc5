/*
 * Makes a small creature wander. Every few seconds it picks a random target up to 100 units away
 * on x and z, turns toward it while it has no parent, and hops with a force while touching
 * something. Frogs hop more upward and set animator action 2 for half a second after touching
 * Water. Damage slows turning and weakens hops.
 */
using UnityEngine;

public class Mushi : MonoBehaviour
{
    public bool iAmFrog;
    public bool thiIsAnimation;
    float maxMoveTiming = 0.3f;
    Animator myAnimator;

    Rigidbody myRigid;
    float moveTiming;

    public float moveTiming00;
    public float maxMoveTiming00;

    float randomTargetTime;
    Vector3 targetPos;

    public float bodyDamage;
    public float bodySize;

    float waterTime;
    // Use this for initialization
    void Start()
    {
        if (!thiIsAnimation)
        {
            // The animator is taken from the first child, so the object needs one.
            myAnimator = transform.GetChild(0).GetComponent<Animator>();
        }
        myRigid = GetComponent<Rigidbody>();
        transform.rotation = Quaternion.Euler(0, Random.Range(0, 360), 0);
    }

    // Update is called once per frame

    void Update()
    {
        // The counter restarts at a random 0–5, so the target changes every 1 to 6 seconds.
        if (randomTargetTime > 6)
        {
            randomTargetTime = Random.Range(0f, 5f);

            targetPos = transform.position + Vector3.forward * Random.Range(-100f, 100f) + Vector3.right * Random.Range(-100f, 100f);
        }
        else
        {
            randomTargetTime += Time.deltaTime;
        }
        if (transform.parent == null)
        {

            moveTiming00 += Time.deltaTime;
            // Under the limit, turning happens only until moveTiming passes 0.3. Past it, turning
            // happens every frame, and after 1.5 times the limit the cycle restarts with a limit
            // of 6–12 s.
            if (moveTiming00 < maxMoveTiming00)
            {
                if (!thiIsAnimation)
                {
                    if (!iAmFrog)
                    {
                        myAnimator.SetInteger("action", 1);
                    }

                }
                if (moveTiming <= maxMoveTiming)
                {
                    moveTiming += Time.deltaTime;

                    // Turn rate is 0.04 × (100 − bodyDamage): damage 0 gives 4, damage 75 gives 1,
                    // and damage of 100 or more stops turning.
                    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(targetPos - transform.position), Time.deltaTime * (0.04f * (100 - bodyDamage)));
                }
            }
            else
            {

                if (!thiIsAnimation)
                {
                    if (!iAmFrog)
                    {
                        myAnimator.SetInteger("action", 1);
                    }

                }
                if (moveTiming00 > maxMoveTiming00 * 1.5f)
                {
                    moveTiming00 = 0;

                    maxMoveTiming00 = Random.Range(6f, 12f);
                }
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(targetPos - transform.position), Time.deltaTime * (0.04f * (100 - bodyDamage)));
            }
        }
        else
        {
            if (!thiIsAnimation)
            {
                if (!iAmFrog)
                {
                    myAnimator.SetInteger("action", 0);
                }

            }
        }

        if (iAmFrog)
        {
            if (myRigid.velocity.y > 1)
            {
                myAnimator.SetInteger("action", 1);
            }
        }
    }



    void OnCollisionStay(Collision col)
    {
        if (iAmFrog)
        {
            if (waterTime <= 0)
            {
                myAnimator.SetInteger("action", 0);
            }
            else
            {
                myAnimator.SetInteger("action", 2);
                waterTime -= Time.deltaTime;
            }

        }


        // A hop needs moveTiming past 0.3, which then resets. Player contact, upward motion or
        // having a parent skips the hop but still resets the timer.
        if(moveTiming > maxMoveTiming)
        {
            moveTiming = 0;
            if (col.gameObject.tag != "Player")
            {
                if (myRigid.velocity.y <= 0 && transform.parent == null)
                {
                    if (iAmFrog)
                    {
                        // With bodySize 1 and no damage, a frog gets 30 up and 20 forward; other
                        // creatures get 20 up and 30 forward.
                        Vector3 hopForce = Vector3.up * (30 * bodySize) + transform.forward * (20 * bodySize);
                        myRigid.AddForce(hopForce * (0.01f * (100 - bodyDamage)));
                    }
                    else
                    {
                        Vector3 hopForce = Vector3.up * (20 * bodySize) + transform.forward * (30 * bodySize);
                        myRigid.AddForce(hopForce * (0.01f * (100 - bodyDamage)));
                    }


                    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(targetPos + Vector3.up * bodySize - transform.position), Time.deltaTime * 6);
                }
            }
        }
    }
    void OnTriggerStay(Collider col)
    {
        if (iAmFrog)
        {
            if (col.gameObject.tag == "Water")
            {
                // Each frame spent inside Water holds the timer at 0.5, and OnCollisionStay counts
                // it down.
                waterTime = 0.5f;
            }

            // Frogs also hop from trigger contacts, sharing moveTiming with collision hops.
            if (moveTiming > maxMoveTiming)
            {
                moveTiming = 0;
                if (col.gameObject.tag != "Player")
                {
                    if (myRigid.velocity.y <= 0 && transform.parent == null)
                    {
                        Vector3 hopForce = Vector3.up * (30 * bodySize) + transform.forward * (20 * bodySize);
                        myRigid.AddForce(hopForce * (0.01f * (100 - bodyDamage)));
                        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(targetPos+Vector3.up* bodySize - transform.position), Time.deltaTime * 6);
                    }
                }
            }
        }
    }
}
