/*
 * Handles objects tagged Player crossing this object's trigger: entry plays openDoor and spawns
 * one guiModel copy carrying carNumber, while exit plays closeDoor and destroys that copy.
 */
using UnityEngine;

public class MyCar : MonoBehaviour {

    AudioSource audioS;
    public int carNumber;
    public AudioClip openDoor;
    public AudioClip closeDoor;
    public GameObject guiModel;
    GameObject gui;
    
    // Use this for initialization
    void Start () {
        audioS = GetComponent<AudioSource>();
        
    }
	
	// Update is called once per frame
	void Update () {
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            audioS.clip = openDoor;
            audioS.Play();

            // The null check stops repeated entries from spawning a second copy.
            if (gui == null)
            {
                gui = Instantiate(guiModel);
                gui.transform.position = gui.transform.position;

                // Needs the guiModel copy to have a child named StageSelect with a GUIs component.
                gui.transform.Find("StageSelect").GetComponent<GUIs>().carNumber = carNumber;
            }
            
        }
    }

    private void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            audioS.clip = closeDoor;
            audioS.Play();

            // Exit without a prior entry leaves gui null, so nothing is destroyed.
            if (gui != null)
            {
                Destroy(gui);
            }
        }
    }
}
