/*
 * Each sprite button registers with the shared LeLoftUi and computes its screen-space rect once.
 * Every frame it tints itself by testing the pointer position from LeLoftInput against that rect.
 * ClickUp runs the action mapped to its id, calling LeLoft for camera, style and setup changes or
 * LeLoftUi for the info panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeLoftUiButton : MonoBehaviour {
  [HideInInspector]
  public Transform tr;
  [HideInInspector]
  public Rect rect;
  [HideInInspector]
  public LeLoftUi ui;
  [HideInInspector]
  public LeLoft ll;
  LeLoftInput input;
  SpriteRenderer sr;

  public int id;
  public Color onHover = Color.white;
  bool onHoverEnabled = false;
  public Color onClick = Color.white;
  bool onClickEnabled = false;
  public Color onPulse = Color.white;
  public float onPulseDuration;
  public Color onDisable = Color.white;
  public AnimationCurve onPulseCurve;
  [HideInInspector]
  public bool onPulseActive = false;



  void Start () {
    ll = LeLoft.instance;
    ui = LeLoftUi.instance;
    input = LeLoftInput.instance;
    sr = gameObject.GetComponent<SpriteRenderer>();

    ui.ButtonRegister(this);

    // The rect is computed only here, so moving or scaling the button later leaves the old hit
    // area. Viewport y is flipped because the rect uses a top-left origin. Sprite pixels times
    // local scale times spritesScaleFactor give the size, so a 100 pixel wide sprite at scale 1 on
    // a 1080 pixel tall screen gets 540.
    Vector3 screenPos = ui.cam.WorldToViewportPoint(transform.position);
    Rect textureRect = sr.sprite.textureRect;
    Vector2 spriteSize = new Vector2(textureRect.width * transform.localScale.x * ui.spritesScaleFactor, textureRect.height * transform.localScale.y * ui.spritesScaleFactor);

    rect = new Rect(screenPos.x * Screen.width, Screen.height - screenPos.y * Screen.height, spriteSize.x, spriteSize.y);
  }



  void Update () {
    Vector2 mousePosition;
    // The click colour takes priority over hover, the flags make each tint apply once, and leaving
    // the rect resets both flags and the colour to white.
    if(input.TryInputPosition(out mousePosition) && this.rect.Contains(mousePosition)) {
      if (input.Click && !onClickEnabled) {
        sr.color = onClick;
        onClickEnabled = true;
      }else if(!onHoverEnabled){
        sr.color = onHover;
        onHoverEnabled = true;
      }
    }else{
      if (onClickEnabled || onHoverEnabled) {
        sr.color = Color.white;

        onClickEnabled = false;
        onHoverEnabled = false;
      }
    }
  }



  public bool CheckPosition(Vector2 position) {
    return rect.Contains(position);
  }



  public void ClickUp(Vector2 position ) {
    if(rect.Contains(position)){
      // Every action except the info button itself first closes an open info panel, unless that
      // panel is still sliding.
      if(id != 3){
        if(ui.infoIsActive && !ui.infoIsMoving){
          ui.InfoToggle();
        }

      }

      switch (id) {
        case 0:
          ll.UpdateCam();
        break;

        case 1:
          ll.UpdateStyle();
        break;

        case 2:
          ll.UpdateSetup();
        break;

        case 3:
          ui.InfoToggle();
        break;

        default:
          Debug.Log("No action assigned to " + id + ", either create an action one or change the id");
        break;
      }
    }
  }



  void Enable() {
    sr.color = Color.white;
  }



  void Disable() {
    sr.color = onDisable;
  }



  void Pulse() {
    // PingPong folds time into 0..onPulseDuration and back, so t rises from 0 to 1 over one
    // duration and falls back over the next.
    float t = Mathf.PingPong(Time.time, onPulseDuration) / onPulseDuration;
    float easeT = onPulseCurve.Evaluate(t);

    sr.color = Color.Lerp(Color.white, onPulse, easeT);
  }
}
