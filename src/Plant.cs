/*
 * Scatters or spawns randomly chosen prefabs onto ground found by a downward raycast against the
 * ground mask. With yuCreater unset, Start fills this object's x–z footprint with instances and
 * then destroys this object. With yuCreater set, the component keeps running and, every 3 seconds,
 * adds one instance near itself while fewer than maxYukkuriNum objects tagged "Yukkuri" exist. On
 * both paths an instance whose ray hits ground is sunk 0.2 below the hit point and given a uniform
 * scale derived from maxSize.
 */
using UnityEngine;

public class Plant : MonoBehaviour {
    public bool tree;
    public bool yuCreater;
    [SerializeField] LayerMask ground;
    public GameObject[] plantObj;
    GameObject myPlant;
    float seichouTime;
    float scale;
    float yuTime;
    public int nowYukkuriNum;
    public float maxSize=1.5f;
    public int maxYukkuriNum = 10;
    // Use this for initialization
    void Start() {
        if (!yuCreater) {
            Vector3 rayStart = Vector3.zero;
            RaycastHit rayhit;
            float mySize = 0;
            // Each pass places one instance and adds maxSize * 0.6 to mySize, so the count grows
            // with the footprint. With x = z = 4 and maxSize 1.5, the checked values run 0, 0.9 …
            // 7.2, which makes nine instances. When tree is set, mySize is doubled first, so the
            // checked values are 0, 0.9, 2.7, 6.3 and only four instances are made.
            while (mySize < this.transform.localScale.x + this.transform.localScale.z) {
                if (tree) {
                    mySize *= 2;
                }
                myPlant = Instantiate(plantObj[Random.Range(0, plantObj.Length)], this.transform.position, Quaternion.Euler(0f, Random.Range(0, 360), 0f)) as GameObject;

                // The ray starts 1 unit above a random point inside the footprint, centred on this
                // transform. If it finds no ground within 100 units, the instance stays at this
                // transform's position.
                rayStart = this.transform.position + Vector3.right * Random.Range(-this.transform.localScale.x / 2f, this.transform.localScale.x / 2f) + Vector3.forward * Random.Range(-this.transform.localScale.z / 2f, this.transform.localScale.z / 2f);
                rayStart.y++;
                if (Physics.Raycast(rayStart, Vector3.down, out rayhit, 100, ground)) {
                    myPlant.transform.position = new Vector3(rayhit.point.x, rayhit.point.y - 0.2f, rayhit.point.z);
                }
                // Below a maxSize of 1.3 every instance gets scale 1; otherwise the scale is
                // random between maxSize/2 and maxSize, which is 0.75 to 1.5 for the default.
                if (maxSize < 1.3f) {
                    scale = 1;
                } else {
                    scale = Random.Range(maxSize/2, maxSize);
                }
                myPlant.transform.localScale = new Vector3(scale, scale, scale);
                mySize += maxSize* 0.6f;
            }
            // Only the placer is removed; the instances it created remain in the scene.
            Destroy(this.gameObject);
        }
    }
    void Update() {
        if (!yuCreater) {
            // Growth step: when seichouTime is not positive and scale is under 2, the last
            // instance grows by 0.001 and seichouTime is set to 5–10 seconds.
            if (scale < 2 && seichouTime <= 0) {
                seichouTime = Random.Range(5f, 10f);
                scale += 0.001f;
                myPlant.transform.localScale = new Vector3(scale, scale, scale);
            } else {

            }
        } else {
            yuTime -= Time.deltaTime;
            // Spawner path: every 3 seconds it counts objects tagged "Yukkuri" and adds one
            // instance only while the count is below maxYukkuriNum.
            if (yuTime <= 0) {
                yuTime = 3;
                nowYukkuriNum = GameObject.FindGameObjectsWithTag("Yukkuri").Length;
                if (nowYukkuriNum < maxYukkuriNum) {

                    myPlant = Instantiate(plantObj[Random.Range(0, plantObj.Length)], this.transform.position, this.transform.rotation) as GameObject;
                    // The offset is along world x only, up to 2 units either side, and the
                    // instance keeps this transform's rotation.
                    Vector3 rayStart = this.transform.position + Vector3.right * Random.Range(-2f, 2f);
                    rayStart.y++;
                    RaycastHit rayhit;
                    if (Physics.Raycast(rayStart, Vector3.down, out rayhit, 100, ground)) {
                        myPlant.transform.position = new Vector3(rayhit.point.x, rayhit.point.y - 0.2f, rayhit.point.z);
                    }
                    if (maxSize < 1.3f) {
                        scale = 1;
                    } else {
                        // Spawned instances are never smaller than 1, unlike placed instances,
                        // which can go down to maxSize/2.
                        scale = Random.Range(1f, maxSize);
                    }
                    myPlant.transform.localScale = new Vector3(scale, scale, scale);
                }

            }
        }
    }
}
