/*
 * A projectile that either explodes on impact or sticks to a creature tagged "Yukkuri" or
 * "YukkuriBaby". Update runs a countdown in destroy, and once it passes 6 the rocket spawns
 * fireBallLove and destroys itself. When dynamite is set, Update also pushes its own Rigidbody, or
 * after attaching the struck creature's Rigidbody, along this rocket's forward axis every 0.1
 * seconds. OnCollisionEnter picks the outcome of a hit from the target's tag, the camera's
 * YukkuriSpawn.fogDist and the free attachment points on the creature's YukkuriMove2. Fireball
 * contacts while parented end the rocket and set two timers on myMaster.
 */
using UnityEngine;

public class Rcket : MonoBehaviour {

    // Use this for initialization
    public bool oldRock;
    /// <summary>
    /// Interval timer for the 0.1 second pushes; it counts down only while dynamite is set.
    /// </summary>
    float rocketTime;
    public bool dynamite;
    public GameObject myMaster;
    bool attach;
    /// <summary>
    /// Countdown toward the explosion. When it passes 6 the rocket is replaced by fireBallLove, and
    /// the negative starts set for dynamite lengthen the wait.
    /// </summary>
    float destroy;
    public GameObject fireBall;
    public GameObject fireBallLove;
    Rigidbody myRigid;
    Rigidbody aiteRigid;
    void Start() {
        if (dynamite) {
            myRigid = this.GetComponent<Rigidbody>();
            
            if (!oldRock) {
                // Unless oldRock is set, dynamite starts 20 to 60 units behind; oldRock dynamite
                // starts at 0.
                destroy = Random.Range(-60f, -20f);
            }
        }
    }

    // Update is called once per frame
    void Update() {
        if (!attach) {
            if (dynamite) {
                if (rocketTime <= 0) {
                    rocketTime = 0.1f;
                    if (Application.platform == RuntimePlatform.Android) {
                        // The rocket's own Rigidbody gets a push of 0.08 along its forward axis
                        // every 0.1 seconds.
                        myRigid.AddForce(transform.forward * 8.0f * 0.01f);
                    } else {
                        myRigid.AddForce(transform.forward * 8.0f * 0.01f);
                    }
                } else {
                    rocketTime -= Time.deltaTime;
                }
                // Loose dynamite advances destroy at six times frame time (5 here plus 1 below).
                // Starting from -40, it needs 46 units, about 7.7 seconds, while other projectiles
                // last 6 seconds.
                destroy += Time.deltaTime * 5;
            }
            destroy += Time.deltaTime;
            if (destroy > 6) {
                GameObject fb = Instantiate(fireBallLove, this.transform.position, Quaternion.Euler(0, 0, 0)) as GameObject;
                Destroy(this.gameObject);
            }
        } else {
            // Once attached, the countdown runs at frame time only. With the restart in
            // OnCollisionEnter, dynamite reset to -30 waits 36 seconds.
            destroy += Time.deltaTime;
            if (destroy > 6) {
                GameObject fb = Instantiate(fireBallLove, this.transform.position, Quaternion.Euler(0, 0, 0)) as GameObject;
                Destroy(this.gameObject);
            }
            if (dynamite) {
                if (aiteRigid != null) {

                    if (rocketTime <= 0) {
                        rocketTime = 0.1f;
                        if (Application.platform == RuntimePlatform.Android) {
                            // The push goes to the struck creature's Rigidbody along this rocket's
                            // forward axis, as set by its attachment rotation: 100 on Android, 80
                            // elsewhere.
                            aiteRigid.AddForce(transform.forward * 100.0f);
                        } else {
                            aiteRigid.AddForce(transform.forward * 80.0f);
                        }
                    } else {
                        rocketTime -= Time.deltaTime;
                    }
                }
            }
        }
    }

    /// <summary>
    /// When the master is tagged "Yukkuri", sets its onaraGamanTime to 2 and its unkoTime to 570,
    /// then removes the rocket.
    /// </summary>
    void OnMouseDown2() {
        if (myMaster != null && myMaster.tag == "Yukkuri") {
            myMaster.GetComponent<YukkuriMove2>().onaraGamanTime = 2;
            myMaster.GetComponent<YukkuriMove2>().unkoTime = 60 * 9.5f;
        }
        Destroy(this.gameObject);
    }

    void OnTriggerEnter(Collider col) {
        if (col.gameObject.tag == "FireBall" || col.gameObject.tag == "FireBallLove") {
            // Only a rocket already parented to a creature reacts; its collider became a trigger
            // on attachment, which is how this trigger callback is reached.
            if (this.transform.parent != null) {
                if (myMaster != null && myMaster.tag == "Yukkuri") {
                    myMaster.GetComponent<YukkuriMove2>().onaraGamanTime = 2;
                    myMaster.GetComponent<YukkuriMove2>().unkoTime = 60 * 9.5f;
                }
                Destroy(this.gameObject);
            }
        }
    }
    void OnCollisionEnter(Collision col) {
        // Hits are ignored once the rocket is attached and whenever it touches the player.
        if(!attach && col.gameObject.tag != "Player") {
            // A fogDist of 1500 or more enables damaging and attaching to creatures; below that, a
            // "Yukkuri" is left alone like the other protected tags.
            if(Camera.main.GetComponent<YukkuriSpawn>().fogDist >= 1500) {

                if (col.gameObject.tag == "Yukkuri" || col.gameObject.tag == "YukkuriBaby") {
                    // A creature hit restarts a dynamite countdown at -60 to -20, which gives 26
                    // to 66 seconds once attached.
                    if (dynamite) {
                        destroy = Random.Range(-60f, -20f);
                    }
                    col.gameObject.GetComponent<YukkuriMove2>().Damage(this.gameObject);
                    aiteRigid = col.gameObject.GetComponent<Rigidbody>();
                    // The rocket takes the first free slot in the order onaraPos, kuchiUp,
                    // carryPos, turns its physics off and parents itself there at a fixed local
                    // pose with unit scale. For the first slot the creature is turned toward the
                    // camera's forward direction, and for the second toward the camera.
                    if (col.gameObject.GetComponent<YukkuriMove2>().onaraPos.childCount == 0) {
                        myMaster = col.gameObject;
                        col.gameObject.transform.LookAt(col.gameObject.transform.position + Camera.main.transform.forward * 100);
                        this.GetComponent<Collider>().isTrigger = true;
                        this.GetComponent<Rigidbody>().isKinematic = true;
                        this.GetComponent<Rigidbody>().useGravity = false;
                        transform.parent = col.gameObject.GetComponent<YukkuriMove2>().onaraPos;
                        this.transform.localPosition = Vector3.zero;
                        this.transform.localRotation = Quaternion.Euler(45, 0, 0);
                        this.transform.localScale = new Vector3(1, 1, 1);
                        attach = true;
                    } else if (col.gameObject.GetComponent<YukkuriMove2>().kuchiUp.childCount == 0) {
                        myMaster = col.gameObject;
                        col.gameObject.transform.LookAt(Camera.main.transform.position);
                        this.GetComponent<Collider>().isTrigger = true;
                        this.GetComponent<Rigidbody>().isKinematic = true;
                        this.GetComponent<Rigidbody>().useGravity = false;
                        transform.parent = col.gameObject.GetComponent<YukkuriMove2>().kuchiUp;
                        // The offset below kuchiUp is a tenth of the creature's x scale: scale 2
                        // gives local y -0.2.
                        this.transform.localPosition = new Vector3(0, -col.gameObject.transform.localScale.x * 1 / 10, 0);
                        this.transform.localRotation = Quaternion.Euler(-90, 0, 0);
                        attach = true;
                        this.transform.localScale = new Vector3(1, 1, 1);
                    } else if (col.gameObject.GetComponent<YukkuriMove2>().carryPos.childCount == 0) {
                        myMaster = col.gameObject;
                        this.GetComponent<Collider>().isTrigger = true;
                        this.GetComponent<Rigidbody>().isKinematic = true;
                        this.GetComponent<Rigidbody>().useGravity = false;
                        transform.parent = col.gameObject.GetComponent<YukkuriMove2>().carryPos;
                        this.transform.localPosition = Vector3.zero;
                        this.transform.localRotation = Quaternion.Euler(-135, 0, 0);
                        attach = true;
                        this.transform.localScale = new Vector3(1, 1, 1);
                    } else {
                        // When all three slots are taken, a fireball is spawned, DeleteData(8) is
                        // called, and both the creature and the rocket are destroyed.
                        GameObject fb = null;
                        if (Camera.main.GetComponent<YukkuriSpawn>().fogDist < 1500f) {
                            fb = Instantiate(fireBallLove, this.transform.position, Quaternion.Euler(0, 0, 0)) as GameObject;
                        } else {
                            fb = Instantiate(fireBall, this.transform.position, Quaternion.Euler(0, 0, 0)) as GameObject;
                        }
                        col.gameObject.GetComponent<YukkuriMove2>().DeleteData(8);
                        Destroy(col.gameObject);
                        Destroy(this.gameObject);
                    }
                } else if(!dynamite || (dynamite && oldRock)) {
                    // A hit object whose tag is outside this list is destroyed and, unless it is
                    // "Food", adds 1 to the "money" value in PlayerPrefs. The explosion and
                    // self-destruction happen either way.
                    if (col.gameObject.tag != "NoDestroy" && col.gameObject.tag != "SavableObjects" && col.gameObject.tag != "Marble" && col.gameObject.tag != "Wood" && col.gameObject.tag != "Rope" && col.gameObject.tag != "HandL" &&
                        col.gameObject.tag != "MyHouse" && col.gameObject.tag != "Flower" && col.gameObject.tag != "YukkuriBaby"
                        && col.gameObject.tag != "Tank") {
                        if(col.gameObject.tag != "Food") {
                            PlayerPrefs.SetFloat("money", PlayerPrefs.GetFloat("money") + 1);
                        }
                        Destroy(col.gameObject);
                    }
                    GameObject fb = Instantiate(fireBallLove, this.transform.position, Quaternion.Euler(0, 0, 0)) as GameObject;
                    Destroy(this.gameObject);
                }
            } else if(!dynamite || (dynamite && oldRock)) {
                // Same as above, with "Yukkuri" also on the protected list.
                if (col.gameObject.tag != "Yukkuri" && col.gameObject.tag != "NoDestroy" && col.gameObject.tag != "SavableObjects" && col.gameObject.tag != "Marble" && col.gameObject.tag != "Wood" && col.gameObject.tag != "Rope" && col.gameObject.tag != "HandL" &&
                    col.gameObject.tag != "MyHouse" && col.gameObject.tag != "Flower" && col.gameObject.tag != "YukkuriBaby"
                    && col.gameObject.tag != "Tank") {
                    if (col.gameObject.tag != "Food") {
                        PlayerPrefs.SetFloat("money", PlayerPrefs.GetFloat("money") + 1);
                    }
                    Destroy(col.gameObject);
                }
                GameObject fb = Instantiate(fireBallLove, this.transform.position, Quaternion.Euler(0, 0, 0)) as GameObject;
                Destroy(this.gameObject);
            }
        }
        // Applies the trigger rule to solid contacts with fireballs as well.
        if (col.gameObject.tag == "FireBall" || col.gameObject.tag == "FireBallLove") {
            if (this.transform.parent != null) {
                if (myMaster != null && myMaster.tag == "Yukkuri") {
                    myMaster.GetComponent<YukkuriMove2>().onaraGamanTime = 2;
                    myMaster.GetComponent<YukkuriMove2>().unkoTime = 60 * 9.5f;
                }
                Destroy(this.gameObject);
            }
        }
    }
}
