/*
 * DeleteData sets the saveTitle preference to 0, only while yukkuri is assigned.
 */
using UnityEngine;
using UnityEngine.UI;


public class YukkuriFlower : MonoBehaviour
{
	public GameObject yukkuri;
	public string saveTitle;
	
	public void DeleteData ()
	{
		if (yukkuri != null) {
			PlayerPrefs.SetInt (saveTitle, 0);
		}
	}
}
