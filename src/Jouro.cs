/*
 * Grows a new creature from a plant with the watering can this script sits on. Clicking the can
 * hides it and spawns a rain object at the plant. While the mouse stays down in room 0, sub-room
 * 0, the plant grows and the hat shrinks; past scale 0.8 a creature appears at the hat and slowly
 * grows. Releasing the mouse removes the rain, so a new click is needed to continue. Once the
 * creature is big enough, plantEnd is set and the plant shrinks away for good.
 */
using UnityEngine;

public class Jouro : MonoBehaviour
{
    public GameObject hat;
    GameObject yukkuri;
    public GameObject plant;
    public GameObject rainObj;
    GameObject rain;
    bool plantEnd;
    MoveRoom moveRoom;

    // Use this for initialization
    void Start()
    {
        moveRoom = GameObject.FindWithTag("Player").GetComponent<MoveRoom>();
    }

    // Update is called once per frame
    void Update()
    {
        if (!plantEnd)
        {
            if (hat != null)
            {
                // Until the end, the hat is pulled toward the plant's first child with a velocity
                // of ten times the offset. The new creature is held asleep and pushed there by a
                // force of 300 times the offset.
                hat.GetComponent<Rigidbody>().velocity = (plant.transform.GetChild(0).transform.position - hat.transform.position) * 10;
            }
            if (yukkuri != null)
            {
                yukkuri.GetComponent<YukkuriMove2>().sleepTime = 490;
                yukkuri.GetComponent<Rigidbody>().AddForce((plant.transform.GetChild(0).transform.position - yukkuri.transform.position) * 300);
            }

            if (moveRoom.roomNumber == 0 && moveRoom.subRoomNumber == 0 && plant != null)
            {
                // Sets MoveRoom.height to 0.8 of that child's height while this room is shown.
                moveRoom.height = plant.transform.GetChild(0).transform.position.y * 0.8f;
                if (Input.GetMouseButton(0))
                {

                    if (rain != null)
                    {
                        if (plant.transform.localScale.x < 0.8f)
                        {
                            // Grows about 7.5% per second, compounded. From scale 0.4 it takes
                            // roughly 9.2 s of holding (ln 2 / 0.075) to reach 0.8.
                            plant.transform.localScale *= 1.0f + Time.deltaTime * 0.075f;
                            hat.transform.localScale *= 1.0f - Time.deltaTime * 0.8f;
                        }
                        else
                        {
                            if (yukkuri == null)
                            {
                                yukkuri = (GameObject)Instantiate(Camera.main.GetComponent<YukkuriSpawn>().reimu, hat.transform.position, hat.transform.rotation);
                                yukkuri.GetComponent<YukkuriMove2>().taichou = 0.05f;
                                yukkuri.transform.rotation = Quaternion.Euler(0, 135, 0);
                                Destroy(hat);
                            }
                            else
                            {
                                // taichou rises 0.005 per second from 0.05, so finishing takes
                                // about 10 s of holding (0.05 / 0.005).
                                yukkuri.GetComponent<YukkuriMove2>().taichou += Time.deltaTime * 0.005f;
                                if (yukkuri.GetComponent<YukkuriMove2>().taichou > 0.1f)
                                {
                                    plantEnd = true;
                                    yukkuri.GetComponent<YukkuriMove2>().sleepTime = 0;
                                    // Wakes the creature; kanjouTime and aijouTime are set only
                                    // when kanjouTime is not negative.
                                    if (yukkuri.GetComponent<YukkuriMove2>().kanjouTime >= 0)
                                    {
                                        yukkuri.GetComponent<YukkuriMove2>().kanjouTime = 60;
                                        yukkuri.GetComponent<YukkuriMove2>().aijouTime = 160;
                                    }
                                    Destroy(rain);
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (rain != null)
                    {
                        GetComponent<MeshRenderer>().enabled = true;
                        Destroy(rain);
                    }
                }
            }
        }
        else
        {
            // After the end, MoveRoom.height is reset every frame and the plant shrinks 10% per
            // second until its scale is 0.05 or less.
            moveRoom.height = 0;
            if (plant.transform.localScale.x > 0.05f)
            {
                plant.transform.localScale *= 1.0f - Time.deltaTime * 0.1f;
            }
        }
    }
    void OnMouseDown()
    {
        // Only one rain exists at a time, and none after plantEnd.
        if (!plantEnd)
        {
            if (rain == null)
            {
                GetComponent<MeshRenderer>().enabled = false;
                rain = (GameObject)Instantiate(rainObj);
                rain.transform.position = plant.transform.position;
            }
        }
    }
}
