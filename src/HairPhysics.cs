/*
 * Caches the Cloth component and, on each frame until it finds one, stores the ancestor six levels
 * up.
 */
using UnityEngine;

public class HairPhysics : MonoBehaviour
{
    private Cloth myCloth;
    private Transform myParent;

    void Start()
    {
        myCloth = GetComponent<Cloth>();
    }

    void Update()
    {
        if(myParent == null && transform.parent?.parent != null)
        {
            // If any level is missing the result is null, so the lookup runs again next frame.
            myParent = transform.parent.parent.parent?.parent?.parent?.parent;
        }
    }
}
