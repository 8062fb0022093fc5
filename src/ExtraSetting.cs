/*
 * Binds a UI Toggle to an int PlayerPrefs key: the toggle shows the saved value at start, and its
 * state is written back every frame. With no set, the mapping is inverted, so on stores 0 and off
 * stores 1.
 */
using UnityEngine;
using UnityEngine.UI;
public class ExtraSetting : MonoBehaviour {
	
	Toggle myToggle;
	public bool no;
	public string saveString;
	// Use this for initialization
	void Start () {
		myToggle = GetComponent<Toggle>();
		// A key that was never saved reads as 0, which starts the toggle off, or on when no is
		// set.
		if (PlayerPrefs.GetInt(saveString) == 0)
		{
			if (!no)myToggle.isOn = false;
			else myToggle.isOn = true;
		}
		else
		{
			if (!no)myToggle.isOn = true;
			else myToggle.isOn = false;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		if (myToggle.isOn)
		{
			if (!no)PlayerPrefs.SetInt(saveString, 1);
			else PlayerPrefs.SetInt(saveString, 0);
		}
		else
		{
			if (!no)PlayerPrefs.SetInt(saveString, 0);
			else PlayerPrefs.SetInt(saveString, 1);
		}
	}
}
