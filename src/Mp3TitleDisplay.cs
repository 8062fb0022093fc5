/*
 * Each frame, enables this object's Text while the main camera has no child objects and disables
 * it while it has any.
 */
using UnityEngine;
using UnityEngine.UI;

public class Mp3TitleDisplay : MonoBehaviour
{
    Text myText;

    // Use this for initialization
    void Start()
    {
        myText = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        // Assigns enabled only when it differs from the wanted state.
        if (Camera.main.transform.childCount == 0)
        {
            if (!myText.enabled)
            {
                myText.enabled = true;
            }
        }
        else
            if (myText.enabled)
            {
                myText.enabled = false;
            }
    }
}
