/*
 * Keeps a stack of stored items, which ItemUpload fills, and drops the newest one in front of the
 * camera on click. Update shows an icon that is red when full, white when partly filled and hidden
 * when empty. It also scales a meter by the item count and plays a sound whenever the count
 * changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemDrop : MonoBehaviour
{
    public RectTransform meter;
    Image myImage;
    AudioSource myAudio;

    public GameObject[] myItems;
    public int itemLimit = 20;
    public int nowItems;
    int oldItems;
    // Use this for initialization
    void Start()
    {
        myAudio = GetComponent<AudioSource>();
        myImage = GetComponent<Image>();
        // Recreated at start, so the array's length always matches itemLimit and any inspector
        // contents are dropped.
        myItems = new GameObject[itemLimit];

        if (nowItems == itemLimit)
        {
            myImage.enabled = true;
            myImage.color = Color.red;
        }
        else if (nowItems > 0)
        {
            myImage.enabled = true;
            myImage.color = Color.white;
        }
        else
        {
            myImage.enabled = false;
        }

        // Starts collapsed; Update then scales it by count × 0.1, so 10 items give 1 and 20 give
        // 2.
        meter.localScale = new Vector3(1, 0, 1);
    }

    // Update is called once per frame
    void Update()
    {
        // oldItems starts at 0, so an inspector-set nonzero nowItems plays the sound on the first
        // frame.
        if (oldItems != nowItems)
        {
            oldItems = nowItems;
            myAudio.Play();
        }
        if (nowItems == itemLimit)
        {
            myImage.enabled = true;
            myImage.color = Color.red;
        }
        else if (nowItems > 0)
        {
            myImage.enabled = true;
            myImage.color = Color.white;
        }
        else
        {
            myImage.enabled = false;
        }

        meter.localScale = new Vector3(1, nowItems * 0.1f, 1);
    }

    public void OnClick()
    {
        if (nowItems > 0)
        {
            // Takes the top of the stack (index nowItems - 1) and places it half a unit ahead of
            // and a quarter unit above the main camera.
            myItems[nowItems - 1].transform.position = Camera.main.transform.position + Camera.main.transform.forward * 0.5f + Camera.main.transform.up * 0.25f;
            // Yukkuri items clear YukkuriMain's joint and make only their SphereCollider solid;
            // other items use CatchItem's joint and their first Collider.
            if (myItems[nowItems - 1].tag == "Yukkuri")
            {
                if (myItems[nowItems - 1].GetComponent<YukkuriMain>().myJonit != null)
                {
                    Destroy(myItems[nowItems - 1].GetComponent<YukkuriMain>().myJonit);
                }
                myItems[nowItems - 1].GetComponent<Rigidbody>().useGravity = true;
                myItems[nowItems - 1].GetComponent<Rigidbody>().isKinematic = false;
                myItems[nowItems - 1].GetComponent<SphereCollider>().isTrigger = false;
                myItems[nowItems - 1].transform.parent = null;
            }
            else
            {
                if (myItems[nowItems - 1].GetComponent<CatchItem>().myJoint != null)
                {
                    Destroy(myItems[nowItems - 1].GetComponent<CatchItem>().myJoint);
                }
                myItems[nowItems - 1].GetComponent<Rigidbody>().useGravity = true;
                myItems[nowItems - 1].GetComponent<Rigidbody>().isKinematic = false;
                myItems[nowItems - 1].GetComponent<Collider>().isTrigger = false;
                myItems[nowItems - 1].transform.parent = null;
            }

            myItems[nowItems - 1].SetActive(true);


            // Requires the main camera to have a parent, whose rotation the dropped item takes.
            myItems[nowItems - 1].transform.rotation = Camera.main.transform.parent.rotation;
            // Clearing the slot before decrementing keeps every index at or above nowItems null.
            myItems[nowItems - 1] = null;
            nowItems -= 1;
        }
    }
}
