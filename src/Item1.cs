/*
 * A button like Icons: its panel (child 0) is hidden on Start and closed by Update when an active
 * Icons-tagged object is found. Start also creates the item icon stored on YukkuriSpawn and a
 * touch icon canvas rendered by the main camera.
 */
using UnityEngine;

public class Item1 : MonoBehaviour {

	public GameObject startTouchIcon;
	public GameObject startItemIcon;
	private GameObject touchIcon;
	private float clicked;
	public bool telephone;
	private Vector3 oriPos;
	private int nowFlag;
	public int reqFlag;

	// Use this for initialization
	void Start () {
		if (telephone) {
			oriPos = GetComponent<RectTransform> ().localPosition;
		}
		transform.GetChild (0).gameObject.SetActive (false);
		Camera.main.GetComponent<YukkuriSpawn> ().itemIconObj = Instantiate (startItemIcon) as GameObject;
		GameObject summonIconObj = Instantiate (startTouchIcon) as GameObject;
		summonIconObj.GetComponent<Canvas> ().worldCamera = Camera.main.GetComponent<Camera>();
		summonIconObj.transform.GetChild (0).GetChild (0).GetComponent<RectTransform> ().localRotation = Quaternion.Euler (0, 0, 0);
	}

	// Update is called once per frame
	void Update () {
		if (clicked <= 0) {
			if (transform.GetChild (0).gameObject.active) {
				if (touchIcon == null) {
					touchIcon = GameObject.FindGameObjectWithTag ("Icons");
				} else {
					if (touchIcon.active) {
						transform.GetChild (0).gameObject.SetActive (false);
					}
				}
			}
		} else {
			clicked -= Time.deltaTime;
		}
	}

	public void OnTouchOver() {
		Camera.main.transform.parent.SendMessage ("Clicked");
	}
	
	public void OnClick () {
		clicked = 0.1f;
		touchIcon = GameObject.FindGameObjectWithTag ("Icons");
		// When an active Icons object exists, the panel is hidden first, so the toggle below
		// always opens it. Update then closes it after the 0.1 second hold if that object is still
		// active.
		if (touchIcon != null) {
			transform.GetChild (0).gameObject.SetActive (false);
		}
		if (!transform.GetChild (0).gameObject.active) {
			transform.GetChild (0).gameObject.SetActive (true);
		} else {
			transform.GetChild (0).gameObject.SetActive (false);
		}
	}
}
