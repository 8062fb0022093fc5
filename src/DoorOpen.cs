/*
 * Opens and closes props through their parent. A lid works by changing its HingeJoint limits, a
 * sliding door by offsetting its position, and a rotating door or case by setting its local
 * rotation. A shrine lattice door instead moves this object itself. Update toggles auto doors and
 * shrine doors by camera distance, and OnMouseDown toggles the non-shrine kinds on a click. Both
 * paths share the doorOpen flag and return to the closed pose that Start records. A trash-can mode
 * keeps a can collider active only briefly after closing.
 */
using UnityEngine;

public class DoorOpen : MonoBehaviour {
    //レイヤー0は砂とか建物
    //レイヤー10は虫
    public bool jinja = false;
    /// <summary>
    /// When set, Update toggles the door from camera distance alone; shrine and trash-can objects
    /// ignore this flag.
    /// </summary>
    public bool auto = false;
    public bool futa = false;
    public bool shopCase;
    public bool gomibako;
    /// <summary>
    /// Seconds the can collider stays active after a close; Update counts it down and switches the
    /// collider off once it reaches zero or below.
    /// </summary>
    float gomibakoTimer;
    GameObject gomiColl;

    public bool rotateDoor = false;//神社の格子戸は回る
    /// <summary>
    /// Closed local rotation of the parent, recorded at start for rotating doors and restored on
    /// every close.
    /// </summary>
    Quaternion orirot;
    /// <summary>
    /// Shared by the proximity and mouse paths, so either path reverses what the other did.
    /// </summary>
    bool doorOpen = false;
    /// <summary>
    /// Closed world position: the parent's for sliding doors and this object's own for shrine
    /// doors. Closing restores it exactly rather than subtracting the offset.
    /// </summary>
    Vector3 oriPos;
    public float moveDistance = 1.25f;
	// Use this for initialization
	void Start () {
        // A lid records no rest pose because it moves only through its parent's hinge limits.
        if (futa)
        {
            
        }
        else
        {
            // Only position or rotation is recorded, never both, so a shrine door needs rotateDoor
            // off to have a valid oriPos.
            if (!rotateDoor)
            {
            	if (!jinja)
            	{
                	oriPos = transform.parent.position;
            	}
            	else
            	{
            		//神社扉なら相対座標じゃない
            		oriPos = transform.position;
            	}
            }
            else
            {
                orirot = transform.parent.localRotation;
            }
            if (gomibako)
            {
                // Requires a grandparent with a child named can_collider. It is switched on here,
                // and Update switches it off on the first frame because the timer starts at zero.
                gomiColl = transform.parent.parent.Find("can_collider").gameObject;
                gomiColl.SetActive(true);
            }
        }
	}
	
	// Update is called once per frame
	void Update () {
        // Trash-can objects only run their collider timer here, so they never toggle by proximity
        // and open only through OnMouseDown.
        if (gomibako)
        {
            if (gomibakoTimer <= 0)
            {
                if (gomiColl.active)
                {
                    gomiColl.SetActive(false);
                }
            }
            else
            {
                gomibakoTimer -= Time.deltaTime;
            }
        }
        else if (!jinja)
        {
            // && binds tighter than ||, so this covers two cases: a closed door opens with the
            // camera within 2.5, and an open door closes with the camera beyond 4. The gap gives
            // hysteresis, so at 3 units the door keeps its current state.
            if (auto && !doorOpen && Vector3.Distance(Camera.main.transform.position, transform.position) <= 2.5f || auto && doorOpen && Vector3.Distance(Camera.main.transform.position, transform.position) > 4.0f)
            {
                if (futa)
                {
                    GetComponent<AudioSource>().Play();
                    if (!doorOpen)
                    {
                        doorOpen = true;
                        // JointLimits is a struct, so the copy is edited and assigned back;
                        // changing only the local would leave the joint unchanged.
                        JointLimits futaLimit = transform.parent.GetComponent<HingeJoint>().limits;

                        // The open range is -90 to -80 degrees; closing clamps both ends to 0 to
                        // hold the lid shut.
                        futaLimit.min = -90.0f;
                        futaLimit.max = -80.0f;
                        transform.parent.GetComponent<HingeJoint>().limits = futaLimit;
                    }
                    else
                    {
                        doorOpen = false;
                        JointLimits futaLimit = transform.parent.GetComponent<HingeJoint>().limits;

                        futaLimit.min = 0.0f;
                        futaLimit.max = 0.0f;
                        transform.parent.GetComponent<HingeJoint>().limits = futaLimit;
                    }
                }
                else if (!rotateDoor)
                {
                    // For auto doors this always passes on opening (within 2.5), but it limits
                    // closing to a camera between 4 and 10 units away; beyond 10 an open door
                    // stays open.
                    if (Vector3.Distance(Camera.main.transform.position, transform.position) <= 10.0f)
                    {
                        GetComponent<AudioSource>().Play();
                        if (!doorOpen)
                        {
                            doorOpen = true;
                            // Slides the parent moveDistance along this object's right axis, for
                            // example 1.25 units with the default.
                            transform.parent.position = oriPos + transform.right * moveDistance;
                        }
                        else
                        {
                            doorOpen = false;
                            transform.parent.position = oriPos;
                        }
                    }
                }
                else
                {
                    if (shopCase)
                    {
                        if (Vector3.Distance(Camera.main.transform.position, transform.position) <= 10.0f)
                        {
                            GetComponent<AudioSource>().Play();
                            if (!doorOpen)
                            {
                                doorOpen = true;
                                // The shop case opens to a fixed local rotation and returns to the
                                // recorded orirot on close.
                                transform.parent.localRotation = Quaternion.Euler(0, 270, -90);//アイテムケース
                                if (gomibako)
                                {
                                    gomiColl.SetActive(false);
                                }
                            }
                            else
                            {
                                doorOpen = false;
                                transform.parent.localRotation = orirot;
                                if (gomibako)
                                {
                                    gomibakoTimer = 0.2f;
                                    gomiColl.SetActive(true);
                                }
                            }
                        }
                    }
                    else
                    {
                        if (Vector3.Distance(Camera.main.transform.position, transform.position) <= 10.0f)
                        {
                            GetComponent<AudioSource>().Play();
                            if (!doorOpen)
                            {
                                doorOpen = true;
                                transform.parent.localRotation = Quaternion.Euler(270, 0, 0);//蔵の扉
                                if (gomibako)
                                {
                                    gomiColl.SetActive(false);
                                }
                            }
                            else
                            {
                                doorOpen = false;
                                transform.parent.localRotation = orirot;
                                if (gomibako)
                                {
                                    gomibakoTimer = 0.2f;
                                    gomiColl.SetActive(true);
                                }
                            }
                        }
                    }
                }
            }
        }
        else //神社格子戸
        {
            // Shrine doors ignore auto and always respond to proximity: a closed door opens within
            // 5 and an open door closes beyond 9. The inner 10-unit check again leaves an open
            // door unchanged when the camera is past 10.
            if (jinja && !doorOpen && Vector3.Distance(Camera.main.transform.position, transform.position) <= 5.00f || jinja && doorOpen && Vector3.Distance(Camera.main.transform.position, transform.position) > 9.00f)
            {
                if (Vector3.Distance(Camera.main.transform.position, transform.position) <= 10.0f)
                {
                    GetComponent<AudioSource>().Play();
                    if (!doorOpen)
                    {
                        doorOpen = true;
                        // Moves this object itself, not its parent, along its own forward axis
                        // from its recorded world position.
                        transform.position = oriPos + transform.forward * moveDistance;
                    }
                    else
                    {
                        doorOpen = false;
                        transform.position = oriPos;
                    }
                }
            }
        }
	}

    /// <summary>
    /// Unity calls this when the mouse is pressed over this object's collider. Shrine doors are
    /// excluded and respond only to proximity.
    /// </summary>
    void OnMouseDown()
    {
        if (!jinja)
        {
            // Ignored while the right button is held or beyond 8 units, so the inner 10-unit
            // checks below always pass here.
            if (!Input.GetMouseButton(1) && Vector3.Distance(Camera.main.transform.position, transform.position) <= 8.0f)
            {
                if (futa)
                {
                    GetComponent<AudioSource>().Play();
                    if (!doorOpen)
                    {
                        doorOpen = true;
                        JointLimits futaLimit = transform.parent.GetComponent<HingeJoint>().limits;

                        futaLimit.min = -90.0f;
                        futaLimit.max = -80.0f;
                        transform.parent.GetComponent<HingeJoint>().limits = futaLimit;
                    }
                    else
                    {
                        doorOpen = false;
                        JointLimits futaLimit = transform.parent.GetComponent<HingeJoint>().limits;

                        futaLimit.min = 0.0f;
                        futaLimit.max = 0.0f;
                        transform.parent.GetComponent<HingeJoint>().limits = futaLimit;
                    }
                }
                else if (!rotateDoor)
                {
                    if (Vector3.Distance(Camera.main.transform.position, transform.position) <= 10.0f)
                    {
                        GetComponent<AudioSource>().Play();
                        if (!doorOpen)
                        {
                            doorOpen = true;
                            transform.parent.position = oriPos + transform.right * moveDistance;
                        }
                        else
                        {
                            doorOpen = false;
                            transform.parent.position = oriPos;
                        }
                    }
                }
                else
                {
                    if (shopCase)
                    {
                        if (Vector3.Distance(Camera.main.transform.position, transform.position) <= 10.0f)
                        {
                            GetComponent<AudioSource>().Play();
                            if (!doorOpen)
                            {
                                doorOpen = true;
                                transform.parent.localRotation = Quaternion.Euler(0, 270, -90);
                                // Opening a trash can turns its collider off at once. Closing
                                // turns it on and sets a 0.2 second timer, after which Update
                                // turns it off again.
                                if (gomibako)
                                {
                                    gomiColl.SetActive(false);
                                }
                            }
                            else
                            {
                                doorOpen = false;
                                transform.parent.localRotation = orirot;
                                if (gomibako)
                                {
                                    gomibakoTimer = 0.2f;
                                    gomiColl.SetActive(true);
                                }
                            }
                        }
                    }
                    else
                    {
                        if (Vector3.Distance(Camera.main.transform.position, transform.position) <= 10.0f)
                        {
                            GetComponent<AudioSource>().Play();
                            if (!doorOpen)
                            {
                                doorOpen = true;
                                transform.parent.localRotation = Quaternion.Euler(270, 0, 0);//蔵の扉
                                if (gomibako)
                                {
                                    gomiColl.SetActive(false);
                                }
                            }
                            else
                            {
                                doorOpen = false;
                                transform.parent.localRotation = orirot;
                                if (gomibako)
                                {
                                    gomibakoTimer = 0.2f;
                                    gomiColl.SetActive(true);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
