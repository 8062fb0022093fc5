/*
 * Makes maxItems rolls on start, each with a 1-in-kakuritsu chance. A success spawns a random
 * prefab at a random point within this object's scaled x–z footprint, dropped onto the ground
 * below it when a ray finds ground.
 */
using UnityEngine;

public class ItemSpawn : MonoBehaviour
{
    public bool dontCupsel;

    public GameObject[] items;
    public int maxItems;
    public int kakuritsu;
    // Use this for initialization
    void Start()
    {
        for (int i = 0; i < maxItems; i++)
        {

            // Integer Random.Range excludes the maximum, so kakuritsu 4 gives a 1-in-4 chance and
            // kakuritsu 1 always spawns.
            if (Random.Range(0, kakuritsu) == 0)
            {
                RaycastHit hit;
                Vector3 spawnPos = transform.position +
                    transform.right * Random.Range(-transform.localScale.x / 2, transform.localScale.x / 2) +
                    transform.forward * Random.Range(-transform.localScale.z / 2, transform.localScale.z / 2);
                if (Physics.Raycast(spawnPos, -Vector3.up, out hit, 100))
                {
                    // Without a hit within 100 units, the item stays at this object's height.
                    spawnPos = hit.point + Vector3.up * 0.2f;
                }
                GameObject spawned = Instantiate(items[Random.Range(0, items.Length)], spawnPos, Quaternion.Euler(Random.Range(0, 360), Random.Range(0, 360), Random.Range(0, 360)));


                if (spawned.tag == "Yukkuri")
                {
                    // Spawned Yukkuri get bodySize 0.2 unless dontCupsel is set, in which case
                    // their gacha object is destroyed instead.
                    if (!dontCupsel)
                    {
                        spawned.GetComponent<YukkuriMain>().bodySize = 0.2f;
                    }
                    else
                    {
                        if (spawned.GetComponent<YukkuriMain>().gacha != null)
                        {
                            Destroy(spawned.GetComponent<YukkuriMain>().gacha.gameObject);
                        }
                    }
                }

            }

        }
    }
}
