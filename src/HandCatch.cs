/*
 * Grabs a "Yukkuri"-tagged object when it collides with this hand. The object's physics is frozen,
 * its colliders become triggers, it is parented to the hand and set to a fixed pose, and the
 * player's MoveRoom2 records which hand now holds it.
 */
using UnityEngine;

public class HandCatch : MonoBehaviour
{

    /// <summary>
    /// False selects the left-hand pose and the handObjL slot, and true selects the right-hand
    /// ones.
    /// </summary>
    public bool thiIsHandR;
    MoveRoom2 mRoom2;
    GameObject handObj;
    void Start()
    {
        // Needs a "Player"-tagged object carrying MoveRoom2 before any catch, because both
        // branches below write into it.
        mRoom2 = GameObject.FindGameObjectWithTag("Player").GetComponent<MoveRoom2>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Yukkuri")
        {
            handObj = col.gameObject;
            handObj.GetComponent<Rigidbody>().useGravity = false;
            handObj.GetComponent<Rigidbody>().isKinematic = true;
            handObj.GetComponent<Rigidbody>().velocity = Vector3.zero;
            handObj.GetComponent<SphereCollider>().isTrigger = true;
            handObj.GetComponent<BoxCollider>().isTrigger = true;
            handObj.transform.parent = this.transform;


            if (!thiIsHandR)
            {

                handObj.transform.localRotation = Quaternion.Euler(20, 180, 270);
                mRoom2.handObjL = handObj;

            }
            else
            {
                handObj.transform.localRotation = Quaternion.Euler(-20, 180, 90);
                mRoom2.handObjR = handObj;
            }
        }

    }

}
