/*
 * Scales this CharacterJoint's connected anchor by the x scale of its seventh ancestor. It checks
 * roughly once a second and writes the anchor only when that scale changes.
 */
using UnityEngine;

public class JointControll : MonoBehaviour
{
    Vector3 myAnchor;
    CharacterJoint myJoint;
    public float myParentScale = 1;
    float timer = 0.5f;
    // Use this for initialization
    void Start()
    {
        myJoint = GetComponent<CharacterJoint>();
        // The anchor read at start is the base; later anchors are base × scale, so a scale of 2
        // doubles it.
        myAnchor = myJoint.connectedAnchor;
        // Only the third ancestor is tested here, yet the seventh is then read, so the hierarchy
        // must be that deep.
        if (transform.parent.parent.parent != null)
        {
            myParentScale = transform.parent.parent.parent.parent.parent.parent.parent.transform.localScale.x;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (timer <= 0)
        {
            timer = 1;
            if (transform.parent.parent.parent != null)
            {
                float currentScale =transform.parent.parent.parent.parent.parent.parent.parent.transform.localScale.x;
                if (myParentScale != currentScale)
                {
                    myParentScale = currentScale;
                    myJoint.connectedAnchor = myAnchor * myParentScale;
                }
            }
        }
        else
        {
            timer -= Time.deltaTime;

        }
    }
}
