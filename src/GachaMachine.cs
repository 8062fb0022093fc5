/*
 * Clicking the object plays its sound and spawns a random prefab from the array at the spawn
 * point, shifted up to 0.1 units on x and z, with a random body size.
 */
using UnityEngine;
using UnityEngine.UI;

public class GachaMachine : MonoBehaviour
{

    public GameObject[] yukkuriBody;
    public Transform thisPosition;
    public float maxSize = 0.2f;
    public float size = 0.2f;

    void Start()
    {
        
    }

    private void OnMouseDown()
    {
        GetComponent<AudioSource>().Play();

        Vector3 pos = Camera.main.transform.position + Camera.main.transform.forward * 5f;
        pos.y = 5f;

        // Integer Random.Range excludes its maximum, so the index runs from 0 to Length-1, and the
        // array needs at least one prefab.
        GameObject yukkuri = Instantiate(yukkuriBody[Random.Range(0,yukkuriBody.Length)], thisPosition.position + Vector3.forward * Random.Range(-0.1f, 0.1f) + Vector3.right * Random.Range(-0.1f, 0.1f), transform.rotation);

        // Float Random.Range includes both ends, so with size and maxSize both 0.2 the body size
        // is always 0.2.
        yukkuri.GetComponent<YukkuriMain>().bodySize = Random.Range(size, maxSize);
    }
}
