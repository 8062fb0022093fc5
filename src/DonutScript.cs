/*
 * When a collider tagged Yukkuri hits this object, sets that object's reqCostume to 98 and
 * destroys this object.
 */
using UnityEngine;

public class DonutScript : MonoBehaviour {

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Yukkuri")
        {
            col.gameObject.GetComponent<YukkuriMove2>().reqCostume = 98;
            Destroy(gameObject);
        }
    }
}
