/*
 * Each frame, clears the saved point value while N and Q are both held, then shows it, clamped and
 * floored, in this object's Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class DancePoint : MonoBehaviour
{
    private Text myText;

    private void Start()
    {
        this.myText = this.GetComponent<Text>();
    }

    private void Update()
    {
        // nをおしながらqをおしたら
        if (Input.GetKey(KeyCode.N) && Input.GetKey(KeyCode.Q)) {
            PlayerPrefs.SetFloat ("point", 0f);
        }
        //セーブデータ
        float point = PlayerPrefs.GetFloat("point");
        if (point > 9999999f) {
            point = 9999999;
        }
        // For example, 12.7 shows as 12; the clamp runs first, so the display never exceeds
        // 9999999.
        this.myText.text = "" + Mathf.Floor(point);
    }
}
