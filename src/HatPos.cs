/*
 * Lets a falling, heavy body knock the hat off its YukkuriMain. On a trigger hit by a Ball or
 * Yukkuri, it looks for a Rigidbody on the object or its parent and applies damage when that body
 * is falling and heavier than the Yukkuri's bodySize.
 */
using UnityEngine;

public class HatPos : MonoBehaviour
{
    bool test;

    public YukkuriMain myYmain;

    // Use this for initialization
    void Start()
    {

    }

    private void OnTriggerEnter(Collider col)
    {
        if (!test)
        {
            if (col.gameObject.tag == "Ball" || col.gameObject.tag == "Yukkuri")
            {
                Rigidbody hitRigid = col.gameObject.GetComponent<Rigidbody>();
                // Falls back to the parent for colliders on child objects that have no Rigidbody
                // of their own.
                if (hitRigid == null)
                {
                    if (col.gameObject.transform.parent != null)
                    {
                        hitRigid = col.gameObject.transform.parent.GetComponent<Rigidbody>();
                    }
                }

                if (hitRigid != null)
                {
                    // Example: a ball of mass 3 falling at -2 onto a body of size 1 adds 15 + 6 =
                    // 21 to bodyDamage and 6 to damageTime.
                    if (hitRigid.velocity.y < -1f && hitRigid.mass > myYmain.bodySize)
                    {
                        myYmain.bodyDamage += 15 + hitRigid.mass * 2;
                        myYmain.Damage();
                        myYmain.RemoveHat();
                        myYmain.damageTime += hitRigid.mass * 2;

                        // happy is only lowered to -60; a value already below that is kept.
                        if (myYmain.bodyDamage > 30)
                        {
                            if (myYmain.happy > -60)
                            {
                                myYmain.happy = -60;
                            }
                            Instantiate(myYmain.ySub.soundFall, transform.position, transform.rotation);
                        }
                    }
                }

            }
        }
    }

}
