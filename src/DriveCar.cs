/*
 * Colours this object green at start. Through OnMouseDown2, it toggles seating the Player-tagged
 * object: parenting it at driveSeatPoint's origin and turning red, or unparenting it and turning
 * green.
 */
using UnityEngine;

public class DriveCar : MonoBehaviour {

	public Material m_Mat;
	public Transform driveSeatPoint;

	bool engineOn;
	// Use this for initialization
	void Start () {
		// Reading material gives this renderer its own material instance, so the colour changes
		// affect only this object.
		m_Mat = GetComponent<MeshRenderer>().material;
		m_Mat.color = Color.green;
		
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnMouseDown2()
	{
		{
			if (engineOn)
			{
				GameObject.FindGameObjectWithTag("Player").transform.parent = null;
				
				engineOn = false;
				m_Mat.color = Color.green;
			}
			else
			{
				GameObject.FindGameObjectWithTag("Player").transform.parent = driveSeatPoint;
				GameObject.FindGameObjectWithTag("Player").transform.localPosition = Vector3.zero;
				engineOn = true;
				m_Mat.color = Color.red;
			}

		}

	}
}
