/*
 * A trigger zone that sets the player's MoveRoom footstep sound and pitch on entry, and optionally
 * again on exit. It also saves a spawn position for numbered yukkuri that enter it. Player changes
 * apply only while specialFootNum is -1. For yukkuri with myNumber above 0, it stores posX, posY,
 * posZ and posRange taken from this zone's first child.
 */
using UnityEngine;

public class FootSoundChanger : MonoBehaviour
{
    public int myNumber;
    /// <summary>
    /// -1 means leaving the zone leaves the footstep settings unchanged.
    /// </summary>
    public int outNumber=-1;
    // Use this for initialization
    void Start()
    {

    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player" && col.gameObject.GetComponent<MoveRoom>().specialFootNum==-1)
        {
            col.gameObject.GetComponent<MoveRoom>().footSoundNumber = myNumber;
            float pitch = 1.0f;
            // Pitch by sound number: 0 gives 0.8, 1 gives 0.5, and any other number gives 1.0.
            if (myNumber == 0) pitch = 0.8f;
            if (myNumber == 1) pitch = 0.5f;
            col.gameObject.GetComponent<MoveRoom>().maxPitch = pitch;
        }
        if (col.gameObject.tag == "Yukkuri")
        {
            // The key pads the stage and yukkuri numbers right-aligned to widths 2 and 3, so stage
            // 3 and number 7 give "yukkuri 3  7", followed by posX, posY, posZ or posRange.
            if (col.gameObject.GetComponent<YukkuriMove2>().myNumber > 0)
            {
                //うごけプレハブならセーブ
                string myFilenameBase = "yukkuri" +
                        string.Format("{0, 2}", Camera.main.GetComponent<YukkuriSpawn>().stageNum) +
                        string.Format("{0, 3}", col.gameObject.GetComponent<YukkuriMove2>().myNumber);

				if (transform.childCount > 0)
				{
                	PlayerPrefs.SetFloat(myFilenameBase + "posX", transform.GetChild(0).position.x);
                	PlayerPrefs.SetFloat(myFilenameBase + "posY", transform.GetChild(0).position.y);
                	PlayerPrefs.SetFloat(myFilenameBase + "posZ", transform.GetChild(0).position.z);
                	// The range is the child's x scale when below 1 and is capped to 0.3
                	// otherwise, so 0.5 stays 0.5 while 2.0 becomes 0.3.
                	if (transform.GetChild(0).localScale.x >= 1.0f)
                	{
                    	PlayerPrefs.SetFloat(myFilenameBase + "posRange", 0.3f);
                	}
                	else
                	{
                    	PlayerPrefs.SetFloat(myFilenameBase + "posRange", transform.GetChild(0).localScale.x);
                	}
				}
				else
				{
                	// Without a child, all four values are saved as zero.
                	PlayerPrefs.SetFloat(myFilenameBase + "posX", 0.0f);
                	PlayerPrefs.SetFloat(myFilenameBase + "posY", 0.0f);
                	PlayerPrefs.SetFloat(myFilenameBase + "posZ", 0.0f);
                	PlayerPrefs.SetFloat(myFilenameBase + "posRange", 0.0f);
				}
            }
        }
    }
    void OnTriggerExit(Collider col)
    {
        if (outNumber!=-1 && col.gameObject.tag == "Player" && col.gameObject.GetComponent<MoveRoom>().specialFootNum == -1)
        {
            col.gameObject.GetComponent<MoveRoom>().footSoundNumber = outNumber;
            float pitch = 1.0f;
            if (outNumber == 0) pitch = 0.8f;
            if (outNumber == 1) pitch = 0.5f;
            col.gameObject.GetComponent<MoveRoom>().maxPitch = pitch;
        }
    }

}
