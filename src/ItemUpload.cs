/*
 * Moves the object held in a hand into the ItemDrop stack. The object is unparented and hidden,
 * the hand resets to action00 with 1.5 times its combo time, and both the hand and MoveRoom2
 * forget the object.
 */
using UnityEngine;

public class ItemUpload : MonoBehaviour
{
    public HandAction hAction;
    public ItemDrop iDrop;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnClick()
    {

        // Does nothing when the hand is empty or the stack already holds itemLimit items.
        if (hAction.handObj != null && iDrop.nowItems < iDrop.itemLimit)
        {
            hAction.handObj.transform.parent = null;
            hAction.handObj.SetActive(false);
            hAction.actionHand = hAction.action00;
            hAction.actionTimeHand = hAction.action00ComboTime * 1.5f;
            hAction.carryCol.isTrigger = true;



            // Incrementing first makes nowItems - 1 the new top slot that ItemDrop.OnClick pops.
            iDrop.nowItems += 1;
            iDrop.myItems[iDrop.nowItems - 1] = hAction.handObj;


            if (!hAction.thiIsHandR)
            {
                hAction.mRoom2.handObjL = null;
            }
            else
            {
                hAction.mRoom2.handObjR = null;
            }

            hAction.handObj = null;
        }
    }
}
