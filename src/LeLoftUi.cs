/*
 * Runs the loft presentation's screen layer. A single persistent instance plays a timed intro: it
 * slides the intro panel up, asks LeLoft to load the environment, then slides the panel left and
 * releases LeLoft's movement lock. Buttons register themselves into a shared list that GetUiButton
 * hit-tests. InfoToggle slides the tips button and side bar in opposite directions, with
 * infoIsActive and infoIsMoving preventing overlapping slides. Both slide coroutines ease the
 * position through slideTransitionCurve over a time that runs from 0 to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LeLoftUi : MonoBehaviour {
  public static LeLoftUi instance = null;
  static bool instanceExists = false;

  public List<LeLoftUiButton> buttons;

  [HideInInspector]
  public bool infoIsActive = false;
  [HideInInspector]
  public bool infoIsMoving = false;
  public GameObject infoBtnTips;
  public GameObject infoSideBar;
  public float slideVerticalDuration = 1.0f;
  public float slideHorizontalDuration = 1.0f;



  [HideInInspector]
  public Camera cam;
  [HideInInspector]
  public Vector2 mousePos;
  [HideInInspector]
  public float spritesScaleFactor;

  public Transform intro;
  public Material[] introMaterials;
  int introCurrentSlide;

  public AnimationCurve slideTransitionCurve;

  LeLoft ll;



  /// <summary>
  /// Keeps the first instance as the shared singleton and destroys later copies. The sprite scale
  /// factor is half the screen height divided by 100, so a 1080 pixel tall screen gives 5.4, which
  /// buttons use to turn sprite pixels into screen pixels.
  /// </summary>
  void Awake() {
    if (!instanceExists) {
      instance = this;
      instanceExists = true;
    } else {
      Destroy(gameObject);
    }

    DontDestroyOnLoad(transform.gameObject);

    spritesScaleFactor = Screen.height / 100f / 2;

    cam = GetComponent<Camera>();
  }


  void Start () {
    ll = LeLoft.instance;

    StartCoroutine(Intro());
  }



  void UpdateLoader() {

  }



  /// <summary>
  /// LeLoft's isMoving stays set for the whole intro, and only the final leftward slide in
  /// IntroNextSlide clears it.
  /// </summary>
  IEnumerator Intro() {
    ll.isMoving = true;

    yield return new WaitForSeconds(2.856f);

    StartCoroutine(IntroNextSlide(intro, 0, 4));

    yield return new WaitForSeconds(2.0f);

    ll.LoadEnv();

    yield return new WaitForSeconds(2.0f);

    StartCoroutine(IntroNextSlide(intro, -4, 0));
  }



  /// <summary>
  /// Calls are ignored while a slide is running. The state flag flips before the coroutines start,
  /// so the coroutine knows whether to show the objects first or hide them at the end. Opening
  /// offsets are the negation of closing ones, so an open followed by a close returns both objects
  /// to where they began.
  /// </summary>
  public void InfoToggle() {
    if (!infoIsMoving) {
      infoIsMoving = true;
      if (infoIsActive) {
        infoIsActive = false;
        StartCoroutine(InfoToggle(infoBtnTips.transform, 1.132416f));
        StartCoroutine(InfoToggle(infoSideBar.transform, -0.773f));

      } else {
        infoIsActive = true;
        StartCoroutine(InfoToggle(infoBtnTips.transform, -1.132416f));
        StartCoroutine(InfoToggle(infoSideBar.transform, 0.773f));
      }
    }
  }



  public void ButtonRegister(LeLoftUiButton button){
    buttons.Add(button);
  }

  /// <summary>
  /// Returns the first registered button whose rect holds the point, so the earlier-registered
  /// button wins when rects overlap.
  /// </summary>
  public bool GetUiButton(Vector2 clickPosition, out LeLoftUiButton button){
    for (int i = 0; i < buttons.Count; i++) {
      if(buttons[i].CheckPosition(clickPosition)){
        button = buttons[i];
        return true;
      }
    }
    button = null;
    return false;
  }










  IEnumerator InfoToggle(Transform tr, float modX){
    if(infoIsActive){
      infoBtnTips.SetActive(true);
      infoSideBar.SetActive(true);
    }

    float t = 0;
    Vector3 startingPos = tr.position;
    Vector3 endingPos = new Vector3(startingPos.x + modX, startingPos.y, startingPos.z);

    float dur = 0.2f;

    // t advances by frame time times timeScale over a fixed 0.2 second duration, so at timeScale 1
    // and 60 fps it reaches 1 after about 12 frames.
    while(t < 1){
      t += Time.deltaTime * (Time.timeScale/dur);

      float easeT = slideTransitionCurve.Evaluate(t);
      tr.position = Vector3.Lerp(startingPos,endingPos,easeT);

      yield return 0;
    }

    infoIsMoving = false;

    if(!infoIsActive){
      infoBtnTips.SetActive(false);
      infoSideBar.SetActive(false);
    }
  }



  IEnumerator IntroNextSlide(Transform tr, float modX, float modY){
    float t = 0;
    Vector3 startingPos = tr.position;
    Vector3 endingPos = new Vector3(startingPos.x + modX, startingPos.y + modY, startingPos.z);

    float dur = 1;
    // Any vertical component selects the vertical duration, and purely horizontal moves use the
    // horizontal one.
    if(modY != 0){
      dur = slideVerticalDuration;
    }else{
      dur = slideHorizontalDuration;
    }

    while (t < 1) {
      t += Time.deltaTime * (Time.timeScale/dur);

      float easeT = slideTransitionCurve.Evaluate(t);
      tr.position = Vector3.Lerp(startingPos,endingPos,easeT);

      yield return 0;
    }

    // Only the leftward slide ends the intro, so only it releases LeLoft's lock.
    if (modX < 0) {
      ll.isMoving = false;
    }
  }
}
