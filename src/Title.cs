/*
 * Runs a timed loading screen and picks a render resolution. On a first load, Awake hides the
 * sibling Title, stores the screen size and uses the kaizoudo preference to scale the screen down
 * to a target height. Update then spawns a persistent Admob object and counts frames up to 100
 * percent. At the end it enables the Book's paging, clears both yukkuri sleepTime values, shows
 * Title and destroys itself. Later loads find the Admob object in Awake and skip the wait.
 */
using UnityEngine;
using UnityEngine.UI;

public class Title : MonoBehaviour {

	private float debugTime = 0f;
	public bool thisIsAdmobOnly = false;
	public GameObject admobObj;
	private GameObject admob;
	private GameObject language;
	public bool loadScreen = false;
	/// <summary>
	/// Frames elapsed on the loading screen; 400 frames is shown as 100 percent.
	/// </summary>
	private int loadCount = 0;
	private GameObject title;
	public GameObject yukkuriReimu;
	public GameObject yukkuriMarisa;
	private Text myText;

	void Awake () 
	{
		if (thisIsAdmobOnly == false) 
		{
			if (loadScreen == true) 
			{
				title = transform.parent.Find ("Title").gameObject;
				title.SetActive (false);
				myText = GetComponent<Text> ();

				// The Admob object is made DontDestroyOnLoad in Update, so finding one means an
				// earlier loading screen already ran and this one can finish at once.
				admob = GameObject.FindWithTag ("Admob");
				if (admob != null) 
				{
					GameObject.Find ("Book").GetComponent<PageCanvas> ().canPage = true;
					title.SetActive (true);
					Destroy (gameObject);
				} 
				else
				{
					// Stores the size before any SetResolution call; the height checks below read
					// it straight back.
					PlayerPrefs.SetInt ("startKaizoudoX", Screen.width);
					PlayerPrefs.SetInt ("startKaizoudoY", Screen.height);

					// kaizoudo 0, -1 and 1 choose target heights of 400/600, 300/400 and 800/1000,
					// taking the larger one on taller screens; other values keep the resolution.
					// Example: 1920x1080 with 0 gives 600, a factor of 0.556, so roughly 1066x600.
					if (PlayerPrefs.GetInt ("kaizoudo") == 0) {
						float defaultY = 400f;
						if (Screen.height > 800) {
							defaultY = 600f;
						}
						if (PlayerPrefs.GetInt ("startKaizoudoY") >= defaultY) {
							float kaizoA = defaultY / Screen.height;
							if (kaizoA > 1f) {
								kaizoA = 1f;
							}
							int kaizouX = (int)((float)Screen.width * kaizoA);
							int kaizouY = (int)((float)Screen.height * kaizoA);

							Screen.SetResolution (kaizouX, kaizouY, true, 15);
						}
					} else if (PlayerPrefs.GetInt ("kaizoudo") == -1) {
						float defaultY = 300f;
						if (Screen.height > 800) {
							defaultY = 400f;
						}
						if (PlayerPrefs.GetInt ("startKaizoudoY") >= defaultY) {
							float kaizoA = defaultY / Screen.height;
							if (kaizoA > 1f) {
								kaizoA = 1f;
							}
							int kaizouX = (int)((float)Screen.width * kaizoA);
							int kaizouY = (int)((float)Screen.height * kaizoA);

							Screen.SetResolution (kaizouX, kaizouY, true, 15);
						}
					} else if (PlayerPrefs.GetInt ("kaizoudo") == 1) {
						float defaultY = 800f;
						if (Screen.height > 1000) {
							defaultY = 1000f;
						}
						if (PlayerPrefs.GetInt ("startKaizoudoY") >= defaultY) {
							float kaizoA = defaultY / Screen.height;
							if (kaizoA > 1f) {
								kaizoA = 1f;
							}
							int kaizouX = (int)((float)Screen.width * kaizoA);
							int kaizouY = (int)((float)Screen.height * kaizoA);

							Screen.SetResolution (kaizouX, kaizouY, true, 15);
						}
					}
				}
			}
		}
	}
		
	// Use this for initialization
	void Start () {
		if (loadScreen == true && thisIsAdmobOnly == false) {
			if (yukkuriReimu != null) {
				if(yukkuriMarisa != null){
					yukkuriReimu.GetComponent<YukkuriMove2> ().sleepTime = 490f;
					yukkuriMarisa.GetComponent<YukkuriMove2> ().sleepTime = 490f;
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (loadScreen == false) 
		{
			if (thisIsAdmobOnly == false) 
			{
				if (Input.GetMouseButtonUp (0)) {
				}
			}
		} 
		else 
		{
			if (admob == null) {
				admob = GameObject.FindWithTag ("Admob");
				if (admob == null) {
					// Created only if no tagged instance exists, so repeated loads keep a single
					// persistent copy.
					admob = Instantiate (admobObj);
					DontDestroyOnLoad (admob);
				}
			}
			if (thisIsAdmobOnly == false) {

				// Integer division: a loadCount of 250 shows 62%.
				myText.text = "" + (loadCount/4) + "%";

				if (loadCount >= 400) {
					GameObject.Find("Book").GetComponent<PageCanvas> ().canPage = true;
					if (yukkuriReimu != null) {
						if(yukkuriMarisa != null){
							yukkuriReimu.GetComponent<YukkuriMove2> ().sleepTime = 0f;
							yukkuriMarisa.GetComponent<YukkuriMove2> ().sleepTime = 0f;
						}
					}
					title.SetActive (true);
					Destroy (gameObject);
				} else {
					loadCount += 1;
					// Holding the middle mouse button for over three seconds in total jumps the
					// count to 400.
					if (Input.GetMouseButton (2) == true) {
						debugTime += Time.deltaTime;
						if (debugTime > 3f) {
							loadCount = 400;
						}
					}
				}
			}
		}
	}

}
