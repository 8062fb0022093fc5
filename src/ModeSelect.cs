/*
 * A menu button whose inspector flags pick which setting it stands for, tested in a fixed order:
 * hoshokuOn first, then controll, then realHardSelect, then the remaining flags. Each frame Update
 * reads PlayerPrefs and colours the button lit or gray, depending on whether the stored value
 * matches this button's number. OnClick writes that value back. Buttons in one group share nothing
 * but PlayerPrefs, so clicking one relights the whole group on the next frame. Some modes also
 * apply the choice right away, through QualitySettings, Screen.SetResolution or SensorHelper.
 */
using UnityEngine;
using UnityEngine.UI;

public class ModeSelect : MonoBehaviour {
	
	public GameObject spObj;
	public bool spMode;
	public bool hoshokuOn;
	public bool gyroMode;
	public bool controll;
	public int controllNum;//0でコントロールセッティング無し1で有り
	
	public bool realHardSelect;
	/// <summary>
	/// Debounce for the gameModeSelect toggle: a click sets it to 0.1 s, and further clicks are
	/// ignored until Update counts it back to zero.
	/// </summary>
	float touchTime;
	
	//UI
	public bool gameModeSelect;
	/// <summary>
	/// Starts as set in the inspector; Start overwrites it only for non-realHardSelect
	/// gameModeSelect buttons, from skyAlphaTime.
	/// </summary>
	public bool hard;
	public bool animalLevelSelerct;
	public int thisAnimalLV;
	public bool thisYukkuriNumber;
	public int myYukkuriNumber;
	public bool shadowSelect;
	public bool kaizoudoSelect;
	
	public int myNumber;
	Image myImage;
	Text myText;
	Text startText;
	private Color myTextColor;
	
	void Awake(){
		// Awake runs before Start and Update, so on Android every later comparison and write uses
		// the capped value 40.
		if(myYukkuriNumber > 40 && Application.platform == RuntimePlatform.Android) myYukkuriNumber = 40; 
	}
	
	void Start () {
		myImage = GetComponent<Image>();
		if(realHardSelect == false){
			if(gameModeSelect == true){
				myText = transform.GetChild(0).GetComponent<Text>();
				// The 1500 threshold matches the ranges OnClick writes: 1500 to 1600 for the
				// normal mode and 1300 to 1500 for the hard one.
				if(PlayerPrefs.GetFloat("skyAlphaTime") >= 1500) hard = false;
				else hard = true;
			}
			if(thisYukkuriNumber == true){
				myText = transform.GetChild(0).GetComponent<Text>();
				// Keeps the image's starting colour so Update can restore it when this number is
				// the selected one.
				myTextColor = myImage.color;
			}
		}else{
			if(gameModeSelect == true){
				myText = transform.GetChild(0).GetComponent<Text>();
				// startText is looked up only for non-sp buttons, which are the ones whose Update
				// branches recolour it.
				if(spMode == false) startText = GameObject.Find("GameStart").transform.Find("text").GetComponent<Text>();
			}
		}
		if(gyroMode == true){
			myText = transform.GetChild(0).GetComponent<Text>();
		}
	}
	
	void Update () {
		
		// hoshokuOn buttons skip every other mode, so their other flags have no effect.
		if(hoshokuOn == true){
			if(PlayerPrefs.GetInt("hoshokuOn") == myNumber) myImage.color = Color.white;
			else myImage.color = Color.gray;
		}else{
			if(controll == false){
				if(realHardSelect == false){
					if(touchTime > 0){
						touchTime = touchTime - Time.deltaTime;
					}
		
					if(gameModeSelect == true){
						if(PlayerPrefs.GetFloat("skyAlphaTime") >= 1500){
							myImage.color = Color.gray;
							myText.color = Color.gray;
						}else{
							myImage.color = Color.white;
							myText.color = Color.green;
						}
					}
					if(animalLevelSelerct == true){
						if(PlayerPrefs.GetInt("animal") == thisAnimalLV) myImage.color = Color.white;
						else myImage.color = Color.gray;
					}
					if(thisYukkuriNumber == true){
					if(PlayerPrefs.GetInt("yukkuriPlusNumber") == myYukkuriNumber){
						myImage.color = myTextColor;
						myText.color = Color.white;
					}
					else{
						myImage.color = Color.gray;
						myText.color = Color.black;
					} 
					}
					if(shadowSelect == true){
						if(PlayerPrefs.GetInt("shadow") == myNumber) myImage.color = Color.white;
						else myImage.color = Color.gray;
					}
					if(kaizoudoSelect == true){
						if(PlayerPrefs.GetInt("kaizoudo") == myNumber) myImage.color = Color.white;
						else myImage.color = Color.gray;
					}
					if(gyroMode == true){
						if(PlayerPrefs.GetInt("gyroMode") == myNumber) myText.color = Color.white;
						else myText.color = Color.gray;
					}
				}else{
					// Three buttons share this branch: a non-hard button lit while skyAlphaTime2
					// is below 1500; a hard button lit, and revealing spObj, at 1500 or more; and
					// an sp button shown red once seasonChange reaches 255.
					if(realHardSelect == true){
						if(hard == false){
							if(PlayerPrefs.GetFloat("skyAlphaTime2") >= 1500){
								myImage.color = Color.gray;
								myText.color = Color.gray;
							}else{
								startText.color = Color.green;
								myImage.color = Color.white;
								myText.color = Color.green;
							}
						}else{
							if(spMode == true){
								if(PlayerPrefs.GetInt("seasonChange") < 255){
									myImage.color = Color.gray;
									myText.color = Color.gray;
								}else{
									myImage.color = Color.red;
									myText.color = Color.red;
								}
							}else{
								if(PlayerPrefs.GetFloat("skyAlphaTime2") >= 1500){
									spObj.SetActive(true);
									startText.color = Color.red;
									myImage.color = Color.white;
									myText.color = Color.red;
								}else{
									spObj.SetActive(false);
									myImage.color = Color.gray;
									myText.color = Color.gray;
								}
							}
						}
					}
				}
			}else{
				// Black marks a group whose controllNum is not the stored one; within the selected
				// group, myNumber 0 shows white, positive yellow and negative red.
				if(PlayerPrefs.GetInt("controll") != controllNum){
					myImage.color = Color.black;
				}else{
					if(myNumber == 0) myImage.color = Color.white;
					else if(myNumber > 0) myImage.color = Color.yellow;
					else myImage.color = Color.red;
				}
			}
		}
	}
	
	public void OnClick () {
		if(hoshokuOn == true){
			PlayerPrefs.SetInt("hoshokuOn",myNumber);
		}else{
			if(controll == false){
				if(realHardSelect == false){
					if(gameModeSelect == true){
						if(touchTime <= 0){
							touchTime = 0.1f;
							// Each click flips hard and writes a fresh random skyAlphaTime on the
							// matching side of 1500, which Update then reads for the colours.
							if(hard == true){
								hard = false;
								PlayerPrefs.SetFloat("skyAlphaTime",Random.Range(1500f,1600f));
							}else{
								hard = true;
								PlayerPrefs.SetFloat("skyAlphaTime",Random.Range(1300f,1500f));
							}
						}
					}else if(animalLevelSelerct == true){
						PlayerPrefs.SetInt("animal",thisAnimalLV);
					}else if(thisYukkuriNumber == true){
						PlayerPrefs.SetInt("yukkuriPlusNumber",myYukkuriNumber);
					}else if(shadowSelect == true){
						PlayerPrefs.SetInt("shadow",myNumber);
						// Reads back the value just saved: 0 or below selects the Fastest quality
						// level, anything higher selects Fast.
						if(PlayerPrefs.GetInt("shadow") <= 0){
							if(QualitySettings.currentLevel != QualityLevel.Fastest) QualitySettings.currentLevel = QualityLevel.Fastest;
						}else{
							if(QualitySettings.currentLevel != QualityLevel.Fast) QualitySettings.currentLevel = QualityLevel.Fast;
						}
					}else if(kaizoudoSelect == true){
						PlayerPrefs.SetInt("kaizoudo",myNumber);
						// The target height is divided by the stored start height and capped at 1,
						// so the resolution only ever shrinks. For example, start 1280×800 gives
						// target 400 (800 is not above 800), scale 0.5, and 640×400.
						if(myNumber == 0){
							float targetHeight = 400f;
							if(PlayerPrefs.GetInt("startKaizoudoY") > 800)targetHeight = 600f;
							float scale = targetHeight / (float)PlayerPrefs.GetInt("startKaizoudoY");
							if(scale > 1) scale = 1f;
							int w = (int)((float)PlayerPrefs.GetInt("startKaizoudoX") * scale);
							int h = (int)((float)PlayerPrefs.GetInt("startKaizoudoY") * scale);
							Screen.SetResolution(w, h, true, 15);
						}else if(myNumber == -1){
							float targetHeight = 300f;
							if(PlayerPrefs.GetInt("startKaizoudoY") > 800)targetHeight = 400f;
							float scale = targetHeight / (float)PlayerPrefs.GetInt("startKaizoudoY");
							if(scale > 1) scale = 1f;
							int w = (int)((float)PlayerPrefs.GetInt("startKaizoudoX") * scale);
							int h = (int)((float)PlayerPrefs.GetInt("startKaizoudoY") * scale);
							Screen.SetResolution(w, h, true, 15);
						}else if(myNumber == 1){
							float targetHeight = 800f;
							if(PlayerPrefs.GetInt("startKaizoudoY") > 1000)targetHeight = 1000f;
							float scale = targetHeight / (float)PlayerPrefs.GetInt("startKaizoudoY");
							if(scale > 1) scale = 1f;
							int w = (int)((float)PlayerPrefs.GetInt("startKaizoudoX") * scale);
							int h = (int)((float)PlayerPrefs.GetInt("startKaizoudoY") * scale);
							Screen.SetResolution(w, h, true, 15);
						}
					}
					// Unlike the branches above, this is a separate if, so it also runs after
					// them. myNumber 0 only saves the choice; 1, 2 and 3 each force a different
					// SensorHelper rotation fallback.
					if(gyroMode == true){
						PlayerPrefs.SetInt("gyroMode",myNumber);
						if(myNumber == 0){
						}else if(myNumber == 1){
							SensorHelper.TryForceRotationFallback(RotationFallbackType.RotationQuaternion);
						}
						if(myNumber == 2){
							SensorHelper.TryForceRotationFallback(RotationFallbackType.OrientationAndAcceleration);
						}
						if(myNumber == 3){
							SensorHelper.TryForceRotationFallback(RotationFallbackType.MagneticField);
						}
					}
				}else{
					// The sp button toggles seasonChange between 0 and 255, the boundary Update
					// checks against.
					if(spMode == true){
						if(PlayerPrefs.GetInt("seasonChange") < 255){
							PlayerPrefs.SetInt("seasonChange",255);
						}else{
							PlayerPrefs.SetInt("seasonChange",0);
						}
					}else{
						if(hard == true){
							PlayerPrefs.SetFloat("skyAlphaTime2",Random.Range(1500f,1600f));
						}else{
							// Choosing the normal side also resets seasonChange to 0.
							PlayerPrefs.SetInt("seasonChange",0);
							PlayerPrefs.SetFloat("skyAlphaTime2",Random.Range(1300f,1500f));
						}
					}
				}
				
			}else{
				PlayerPrefs.SetInt("controll",controllNum);
			}
		}
	}
}
