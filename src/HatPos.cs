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
                Rigidbody luRigid = col.gameObject.GetComponent<Rigidbody>();
                if (luRigid == null)
                {
                    if (col.gameObject.transform.parent != null)
                    {
                        luRigid = col.gameObject.transform.parent.GetComponent<Rigidbody>();
                    }
                }

                if (luRigid != null)
                {
                    if (luRigid.velocity.y < -1f && luRigid.mass > myYmain.bodySize)
                    {
                        myYmain.bodyDamage += 15 + luRigid.mass * 2;
                        myYmain.Damage();
                        myYmain.RemoveHat();
                        myYmain.damageTime += luRigid.mass * 2;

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
