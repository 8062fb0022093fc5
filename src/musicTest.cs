/*
 * Switches background music through a RadioPlayer on the first child of the object tagged
 * AudioPickerExample, reusing that object if it exists and instantiating audioPicker if it does
 * not. With option set, Start only resumes music when the saved musicFlag is 1 or the scene is
 * level 0. Without option, the component is a toggle button: OnClick flips and saves reqFlag, and
 * Update applies each change once and greys or whitens the child label.
 */
using UnityEngine; //Unity
using UnityEngine.UI;

public class musicTest : MonoBehaviour {

	float timing;
    public bool option;
    Text textP;
    public GameObject audioPicker;
    GameObject audioP;
    /// <summary>
    /// reqFlag is the wanted state and nowFlag the applied one. nowFlag starts at 0, so a saved 1
    /// is applied on the first Update and a saved 0 needs no work.
    /// </summary>
    int reqFlag;
    int nowFlag;

    // Use this for initialization
    void Start () {

        reqFlag = PlayerPrefs.GetInt("musicFlag");

        if (option)
        {
            if (reqFlag == 1 || Application.loadedLevel == 0)
            {
                // Looking the tag up first keeps a second player from being created when one
                // already exists.
                if (!GameObject.FindWithTag("AudioPickerExample"))
                {
                    audioP = (GameObject)Instantiate(audioPicker);               
                    audioP.transform.position = audioP.transform.position;
                }
                else
                {
                    audioP = GameObject.FindWithTag("AudioPickerExample");
                    if (!audioP.transform.GetChild(0).GetComponent<Crosstales.Radio.RadioPlayer>().isAudioPlaying)
                    {
                        audioP.transform.GetChild(0).GetComponent<Crosstales.Radio.RadioPlayer>().Play();
                    }
                }
            }
        }else{
        textP = transform.GetChild(0).GetComponent<Text>();
        textP.color = Color.grey;
        }
	}
	
	// Update is called once per frame
    void Update()
    {
        if (timing > 0)
        {
            timing -= Time.deltaTime;
        }

        if (!option && nowFlag != reqFlag)
        {
            if (reqFlag == 1)
            {
                if (!GameObject.FindWithTag("AudioPickerExample"))
                {
                    audioP = (GameObject)Instantiate(audioPicker);
                    audioP.transform.position = audioP.transform.position;
                }
                else
                {
                    audioP = GameObject.FindWithTag("AudioPickerExample");
                    if (!audioP.transform.GetChild(0).GetComponent<Crosstales.Radio.RadioPlayer>().isAudioPlaying)
                    {
                        audioP.transform.GetChild(0).GetComponent<Crosstales.Radio.RadioPlayer>().Play();
                    }
                }
                textP.color = Color.white;
            }
            else
            {
                textP.color = Color.grey;
                // audioP is set only after this instance has found or created the player, so
                // switching off before then leaves any playing music running.
                if (audioP != null)
                {
                    audioP.transform.GetChild(0).GetComponent<Crosstales.Radio.RadioPlayer>().Stop();
                }
            }
            nowFlag = reqFlag;
        }
    }
	
	public void OnTouchOver () {
		// Forwards the touch to the main camera's parent through SendMessage, so that object needs
		// a Clicked method.
		Camera.main.transform.parent.SendMessage("Clicked");
	}
	
	public void OnClick () {
		// After each accepted click, timing makes further clicks do nothing for 1 second.
		if (!option && timing <= 0){
		timing = 1.0f;
		GetComponent<AudioSource>().Play();
            if (reqFlag == 1)
            {
                reqFlag = 0;
            }
            else
            {
                reqFlag = 1;
            }
            PlayerPrefs.SetInt("musicFlag", reqFlag);
        }
	}
}
