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

            if (Random.Range(0, kakuritsu) == 0)
            {
                RaycastHit luHit;
                Vector3 luPos = transform.position +
                    transform.right * Random.Range(-transform.localScale.x / 2, transform.localScale.x / 2) +
                    transform.forward * Random.Range(-transform.localScale.z / 2, transform.localScale.z / 2);
                if (Physics.Raycast(luPos, -Vector3.up, out luHit, 100))
                {
                    luPos = luHit.point + Vector3.up * 0.2f;
                }
                GameObject luGo = Instantiate(items[Random.Range(0, items.Length)], luPos, Quaternion.Euler(Random.Range(0, 360), Random.Range(0, 360), Random.Range(0, 360)));


                if (luGo.tag == "Yukkuri")
                {
                    if (!dontCupsel)
                    {
                        luGo.GetComponent<YukkuriMain>().bodySize = 0.2f;
                    }
                    else
                    {
                        if (luGo.GetComponent<YukkuriMain>().gacha != null)
                        {
                            Destroy(luGo.GetComponent<YukkuriMain>().gacha.gameObject);
                        }
                    }
                }

            }

        }
    }
}
