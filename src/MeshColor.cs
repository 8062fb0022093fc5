using UnityEngine;

/// <summary>
///     Change color for mesh based on ambient color
/// </summary>
public class MeshColor : MonoBehaviour {
	private Material mat;

	// Use this for initialization
	private void Start()
	{
		//Make clone-material
		mat = GetComponent<MeshRenderer>().material;
	}
	
	// Update is called once per frame
	private void Update () {
		//apply fogcolor
		mat.color = RenderSettings.fogColor;
	}
}
