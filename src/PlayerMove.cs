/*
 * Moves a body with the mouse: holding the left button drives it toward the object tagged
 * "LookMe", and holding the right button drives it away. Movement starts only after MoveOkCheck
 * has seen a button held with the pointer still for more than 0.2 seconds. Update sets the
 * Rigidbody velocity directly, with speed tied to height above ground and a level, fixed-speed
 * mode while a water trigger was recently touched; outside the box z > -12, -19 < x < 26,
 * push-back velocities take over. FixedUpdate handles carrying: while carryTarget is set, it keeps
 * a hand under the main camera and pulls the target's Rigidbody toward it until a right-button
 * press or distance releases it. The trigger callbacks feed waterTime and a camera effect.
 */
using UnityEngine;

public class PlayerMove : MonoBehaviour {

    private Animator animatorP;

    const float GROUND_RAYCAST_DISTANCE = 2.5f;

    public int moveMode;
    public float moveSpeed = 5.0f;   // 移動スピード=5.0.

    private Vector3 moveDirection = Vector3.zero;

    private OrbitMe orbitMe;

    private CapsuleCollider capcoll;
    private Transform chara;
    private Rigidbody rigidbodyP;
    private bool checkStart;
    float moveTime;
    float weatherTime = 20;
    /// <summary>
    /// fview stays 0 until the first Update copies the camera's field of view into it, which marks
    /// the one-time orbit setup as done.
    /// </summary>
    float fview;
    float kickStartTime;

    [SerializeField] LayerMask whatIsGround;
    public GameObject waterEffectObj;
    GameObject waterEffect;
    public GameObject carryTarget;
    public GameObject handLObj;
    public GameObject canvasGUIcarryobj;
    GameObject canvasGUI;
    GameObject canvasGUIcarry;
    GameObject handL;
    Rigidbody rigidbodyCarry;
    GameObject camTarget;
    bool moveOk;
    /// <summary>
    /// Held-still time gathered by MoveOkCheck, kept between 0 and 0.35; movement is allowed only
    /// above 0.2.
    /// </summary>
    public float moveOkTime;
    Vector3 oldMousePos;
    float houseTime;
    /// <summary>
    /// Above 0 while a water trigger was touched within the last 0.2 seconds; while it is positive,
    /// movement follows the water rules.
    /// </summary>
    float waterTime = 0;
    bool started;
    /// <summary>
    /// Cleared at the end of every FixedUpdate, whether or not anything is carried, so a press made
    /// while carrying nothing is not kept for later.
    /// </summary>
    bool dropClicked;

    void Awake() {
        if (moveMode == 0) {

        }
        Camera.main.fieldOfView = 70;
    }

    // Use this for initialization
    // 起動時に最初に呼ばれる.
    void Start() {


        // The Animator sits on the first child of the child named "PlayerChara", and Update also
        // moves that child's transform.
        chara = this.transform.Find("PlayerChara").GetChild(0);
        animatorP = chara.GetComponent<Animator> ();

        capcoll = GetComponent<CapsuleCollider>();

        orbitMe = GameObject.FindWithTag("Orbit").GetComponent<OrbitMe>();

        rigidbodyP = this.GetComponent<Rigidbody>();

        camTarget = GameObject.FindWithTag("LookMe");
    }

    void FixedUpdate() {
        // While something is carried, the regular GUI is removed, and the carry GUI and the hand
        // are each created only once, guarded by their null checks.
        if (carryTarget != null) {
            if (canvasGUI != null) {
                Destroy(canvasGUI);
            }
            if (canvasGUIcarry == null) {
                canvasGUIcarry = Instantiate(canvasGUIcarryobj) as GameObject;
                canvasGUIcarry.transform.position = canvasGUIcarry.transform.position;
                canvasGUIcarry.GetComponentInChildren<Canvas>().worldCamera = Camera.main;
            }
            // The hand is parented to the main camera so it follows the view. The target's
            // Rigidbody is looked up in this same step, and pulling starts from the next step.
            if (handL == null) {
                handL = Instantiate(handLObj) as GameObject;
                handL.transform.parent = Camera.main.transform;
                handL.transform.localPosition = Vector3.zero;
                handL.transform.localRotation = Quaternion.Euler(0, -20f, 0);
                rigidbodyCarry = carryTarget.GetComponent<Rigidbody>();
            } else {
                // The hand offset scales with the carried object's x scale: for scale 2 it is
                // (0.1, -1.2, 1.5) in camera space. The aim point is CarryPos raised by half that
                // scale, here 1.
                Vector3 hlpos = Vector3.zero;
                hlpos.x = 0.1f;
                hlpos.z = carryTarget.transform.localScale.x * 0.75f;
                hlpos.y = -carryTarget.transform.localScale.x * 0.6f;
                handL.transform.localPosition = hlpos;
                hlpos = handL.transform.Find("CarryPos").position;
                hlpos.y += carryTarget.transform.localScale.x / 2f;
                // A velocity proportional to the gap pulls the object toward the aim point without
                // a joint: 0.1 units away gives 2 units per second, and the pull fades as the
                // object arrives.
                rigidbodyCarry.velocity = (hlpos - carryTarget.transform.position) * 20;
                // A right-button press or a gap of more than 5 units clears carryTarget, and the
                // next step's else branch removes the hand and the carry GUI.
                if (dropClicked || Vector3.Distance(this.transform.position, carryTarget.transform.position) > 5) {
                    carryTarget = null;
                }
            }

        } else {
            if (handL != null) {
                Destroy(handL);
            }
            if (canvasGUIcarry != null) {
                Destroy(canvasGUIcarry);
            }
        }
        dropClicked = false;
    }

    void Update() {
        if (!started) {
            if (Input.GetMouseButtonDown(0)) {
                started = true;
            }
        }
        // The right-button press is read here, per frame, and handed to the next FixedUpdate.
        if (Input.GetMouseButtonDown(1)) {
            dropClicked = true;
        }
        WeatherCheck();

        // MoveOkCheck runs before the movement code, so moveOkTime already includes this frame.
        MoveOkCheck();

        // Both branches share the same movement rules and differ only in the orbit settings
        // applied once; here they are a 5.1 distance with tilt from 0 to 80.
        if (moveMode != 0) {
            moveSpeed = 2;

            animatorP.SetFloat ("Speed_f", 0.0f);

            // The character model is placed far below this body's origin, at local y -99.5.
            chara.localPosition = new Vector3(0, -99.5f, -1);
            // Awake set the field of view to 70, so after this first copy fview is nonzero and the
            // orbit values are not written again.
            if (fview == 0) {
                fview = Camera.main.fieldOfView;
                orbitMe.originalDistance = 5.1f;
                orbitMe.minimumTilt = 0;
                orbitMe.maximumTilt = 80;
            }
            // With gravity off and the capsule collider disabled, the velocities assigned below
            // decide the motion, with no gravity pull and no capsule contacts.
            rigidbodyP.useGravity = false;
            capcoll.enabled = false;

            if (waterTime > 0) {
                waterTime -= Time.deltaTime;
            }
            moveDirection = Vector3.zero;
            moveTime += Time.deltaTime;
            // Input moves the body only inside the box z > -12 and -19 < x < 26; outside it, the
            // push-back velocities at the end of this branch apply.
            if (this.transform.position.z > -12) {
                if (this.transform.position.x < 26) {
                    if (this.transform.position.x > -19) {
                        // A button must have been held with the pointer still for more than 0.2
                        // seconds, and moving the pointer before that point resets the count.
                        if (moveOkTime > 0.2f) {
                            if (Input.GetMouseButton(0) && !Input.GetMouseButton(1)) {
                                // Quaternion.Slerp clamps its factor to 1, so 999 makes the body
                                // face the "LookMe" object at once instead of turning gradually.
                                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(camTarget.transform.position - transform.position), 999);
                                // Velocity is recomputed at most every 0.1 seconds, and in between
                                // the Rigidbody keeps the last value.
                                if (moveTime > 0.1f) {
                                    moveTime = 0;
                                    RaycastHit hit;
                                    // With ground within 2.5 units, forward speed is moveSpeed
                                    // times the height above the hit point. With moveSpeed 2 and a
                                    // height of 1.5, that is 3 units per second plus a 0.1 lift.
                                    // In water the height is ignored and the speed is moveSpeed.
                                    if (Physics.Raycast(transform.position, Vector3.down, out hit, GROUND_RAYCAST_DISTANCE, whatIsGround)) {
                                        float dif = this.transform.position.y - hit.point.y;
                                        if (waterTime <= 0) {
                                            moveDirection = this.transform.forward * (moveSpeed * dif) + Vector3.up * .1f;
                                        } else {
                                            moveDirection = this.transform.forward * (moveSpeed * 1) + Vector3.up * .1f;
                                        }
                                    } else {
                                        // With no ground below, the body goes forward at 1.5 times
                                        // moveSpeed and sinks at 2.5 times, which is 3 forward and
                                        // 5 down for moveSpeed 2. In water it instead moves level
                                        // at moveSpeed with the small lift.
                                        if (waterTime <= 0) {
                                            moveDirection = this.transform.forward * (moveSpeed * 1.5f) + Vector3.down * (moveSpeed * 2.5f);
                                        } else {
                                            moveDirection = this.transform.forward * (moveSpeed * 1) + Vector3.up * .1f;
                                        }
                                    }
                                    rigidbodyP.velocity = moveDirection;
                                    
                                }
                            } else if (Input.GetMouseButton(1)) {

                                // The right button mirrors the left-button case along -forward,
                                // with the same 0.1 second throttle.
                                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(camTarget.transform.position - transform.position), 999);
                                if (moveTime > 0.1f) {
                                    moveTime = 0;
                                    RaycastHit hit;
                                    if (Physics.Raycast(transform.position, Vector3.down, out hit, GROUND_RAYCAST_DISTANCE, whatIsGround)) {
                                        float dif = this.transform.position.y - hit.point.y;
                                        if (waterTime <= 0) {
                                            moveDirection = -this.transform.forward * (moveSpeed * dif) + Vector3.up * .1f;
                                        } else {
                                            moveDirection = -this.transform.forward * (moveSpeed * 1) + Vector3.up * .1f;
                                        }
                                    } else {

                                        moveDirection = -this.transform.forward * (moveSpeed * 1.5f) + Vector3.down * (moveSpeed * 2.5f);

                                    }
                                    // キー入力があるときは進行方向に待機中は入力方向に移動力が加わるように設定.
                                    rigidbodyP.velocity = moveDirection;
                                    
                                }

                            }
                        }
                        // With no button held, the body stops when ground is within 2.5 units,
                        // sinks at 2.5 units per second above empty space, and hovers while in
                        // water. This check does not wait on moveOkTime.
                        if (!Input.GetMouseButton(0) && !Input.GetMouseButton(1)) {
                            if (Physics.Raycast(transform.position, Vector3.down, GROUND_RAYCAST_DISTANCE, whatIsGround)) {
                                rigidbodyP.velocity = new Vector3(0, 0, 0);  // ジャンプ中以外のとき（接地しているとき）は移動方向を止める.
                            }else if (waterTime <= 0) {
                                rigidbodyP.velocity = new Vector3(0, -2.5f, 0);
                            } else {
                                rigidbodyP.velocity = new Vector3(0, 0, 0);
                            }
                        }
                    }
                }
            }
            // Past the z = -12 edge, the body is sent toward (0, 1, 10) at half the gap per
            // second: from (0, 1, -12) that gives (0, 0, 11).
            if (this.transform.position.z <= -12) {
                Vector3 toReturnPoint = new Vector3(0, 1, 10) - this.transform.position;
                rigidbodyP.velocity = toReturnPoint*0.5f;
            }
            if (this.transform.position.x >= 26) {
                // The position cancels out, leaving a fixed velocity of 1 unit per second in -x,
                // back across the x = 26 edge; the x = -19 edge below mirrors it in +x.
                rigidbodyP.velocity = this.transform.position + Vector3.left - transform.position;
            }
            if (this.transform.position.x <= -19) {
                rigidbodyP.velocity = this.transform.position +Vector3.right - transform.position;
            }
        } else {
            // Mirrors the branch above; only the orbit settings differ, here a 0 distance with
            // tilt from -80 to 80.
            moveSpeed = 2;

            animatorP.SetFloat ("Speed_f", 0.0f);

            chara.localPosition = new Vector3(0, -99.5f, -1);
            if (fview == 0) {
                fview = Camera.main.fieldOfView;
                orbitMe.originalDistance = 0;
                orbitMe.minimumTilt = -80;
                orbitMe.maximumTilt = 80;
            }
            rigidbodyP.useGravity = false;
            capcoll.enabled = false;

            if (waterTime > 0) {
                waterTime -= Time.deltaTime;
            }
            moveDirection = Vector3.zero;

            moveTime += Time.deltaTime;
            if (this.transform.position.z > -12) {
                if (this.transform.position.x < 26) {
                    if (this.transform.position.x > -19) {
                        if (moveOkTime > 0.2f) {
                            if (Input.GetMouseButton(0) && !Input.GetMouseButton(1)) {
                                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(camTarget.transform.position - transform.position), 999);
                                if (moveTime > 0.1f) {
                                    moveTime = 0;
                                    RaycastHit hit;
                                    if (Physics.Raycast(transform.position, Vector3.down, out hit, GROUND_RAYCAST_DISTANCE, whatIsGround)) {
                                        float dif = this.transform.position.y - hit.point.y;
                                        if (waterTime <= 0) {
                                            moveDirection = this.transform.forward * (moveSpeed * dif) + Vector3.up * .1f;
                                        } else {
                                            moveDirection = this.transform.forward * (moveSpeed * 1) + Vector3.up * .1f;
                                        }
                                    } else {
                                        if (waterTime <= 0) {
                                            moveDirection = this.transform.forward * (moveSpeed * 1.5f) + Vector3.down * (moveSpeed * 2.5f);
                                        } else {
                                            moveDirection = this.transform.forward * (moveSpeed * 1) + Vector3.up * .1f;
                                        }
                                    }
                                    rigidbodyP.velocity = moveDirection;
                                    
                                }
                            } else if (Input.GetMouseButton(1)) {

                                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(camTarget.transform.position - transform.position), 999);
                                if (moveTime > 0.1f) {
                                    moveTime = 0;
                                    RaycastHit hit;
                                    if (Physics.Raycast(transform.position, Vector3.down, out hit, GROUND_RAYCAST_DISTANCE, whatIsGround)) {
                                        float dif = this.transform.position.y - hit.point.y;
                                        if (waterTime <= 0) {
                                            moveDirection = -this.transform.forward * (moveSpeed * dif) + Vector3.up * .1f;
                                        } else {
                                            moveDirection = -this.transform.forward * (moveSpeed * 1) + Vector3.up * .1f;
                                        }
                                    } else {

                                        moveDirection = -this.transform.forward * (moveSpeed * 1.5f) + Vector3.down * (moveSpeed * 2.5f);

                                    }
                                    // キー入力があるときは進行方向に待機中は入力方向に移動力が加わるように設定.
                                    rigidbodyP.velocity = moveDirection;                                   
                                }
                            }
                        }

                        if (!Input.GetMouseButton(0) && !Input.GetMouseButton(1)) {
                            if (Physics.Raycast(transform.position, Vector3.down, GROUND_RAYCAST_DISTANCE, whatIsGround)) {
                                rigidbodyP.velocity = new Vector3(0, 0, 0);  // ジャンプ中以外のとき（接地しているとき）は移動方向を止める.
                            } else if(waterTime <= 0) {
                                rigidbodyP.velocity = new Vector3(0, -2.5f, 0);
                            } else {
                                rigidbodyP.velocity = new Vector3(0, 0, 0);
                            }
                        }
                    }
                }
            }
            if (this.transform.position.z <= -12) {
                Vector3 toReturnPoint = new Vector3(0, 1, 10) - this.transform.position;
                rigidbodyP.velocity = toReturnPoint * 0.5f;
            }
            if (this.transform.position.x >= 26) {
                rigidbodyP.velocity = this.transform.position + Vector3.left - transform.position;
            }
            if (this.transform.position.x <= -19) {
                rigidbodyP.velocity = this.transform.position + Vector3.right - transform.position;
            }

        }
    }
    void WeatherCheck() {
        
    }
    /// <summary>
    /// Counts how long a mouse button is held without the pointer moving. Nothing is counted until
    /// a first press sets checkStart, and that press itself is not counted.
    /// </summary>
    void MoveOkCheck() {
        if (checkStart) {
            // Recording the position on the press frame lets that frame count as still.
            if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1)) {
                oldMousePos = Input.mousePosition;
            }
            if ((Input.GetMouseButton(0) && oldMousePos == Input.mousePosition) || (Input.GetMouseButton(1) && oldMousePos == Input.mousePosition)) {
                moveOkTime += Time.deltaTime;
            } else if (moveOkTime < 0.2f) {
                moveOkTime = 0;
            } else if ((!Input.GetMouseButton(0) && !Input.GetMouseButton(1))) {
                moveOkTime -= Time.deltaTime;
            }
            oldMousePos = Input.mousePosition;
            // Because of the 0.35 cap, a new press within about 0.15 seconds of release moves at
            // once, since the count needs that long to drain from 0.35 to 0.2.
            if (moveOkTime > 0.35f) {
                moveOkTime = 0.35f;
            }
            if (moveOkTime < 0) {
                moveOkTime = 0;
            }
        } else if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1)) {
            checkStart = true;
        }
    }
    void OnTriggerStay(Collider col) {
        if (col.gameObject.tag == "MyHouse") {
            houseTime = 1;
        }
        // waterTime is refreshed to 0.2 on each physics step inside a water trigger, and Update
        // counts it down, so the water rules end 0.2 seconds after leaving.
        if (col.gameObject.tag == "Water") {
            waterTime = 0.2f;
            // The camera counts as under water when it is below the water object's first child;
            // the effect is parented to the camera and created only once.
            if (Camera.main.transform.position.y < col.gameObject.transform.GetChild(0).transform.position.y) {
                if (waterEffect == null) {
                    waterEffect = Instantiate(waterEffectObj) as GameObject;
                    waterEffect.transform.parent = Camera.main.transform;
                    waterEffect.transform.localPosition = Vector3.zero;
                    waterEffect.transform.localRotation = Quaternion.Euler(0, 0, 0);
                }
            } else {
                if (waterEffect != null) {
                    Destroy(waterEffect);
                }
            }
        }
    }
    /// <summary>
    /// Leaving the water removes the camera effect at once, while waterTime still runs out on its
    /// own.
    /// </summary>
    void OnTriggerExit(Collider col) {
        if (col.gameObject.tag == "Water") {
            if (waterEffect != null) {
                Destroy(waterEffect);
            }
        }
    }
}
