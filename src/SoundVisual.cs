/*
 * Shows one BeatDetection value as text each frame; if several flags are set, the last true one in
 * kick, snare, hitHat, energy order wins, since each overwrites the text.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundVisual : MonoBehaviour {
	// ビジュアライズ物
	private Text text;
	private BeatDetection beatDetection;
	// 表示物指定
	public bool kick;
	public bool snare;
	public bool hitHat;
	public bool energy;

	// 最初の呼び出し時に情報を取得
	void Start () {
		text = GetComponent<Text>();
		beatDetection = Camera.main.GetComponent<BeatDetection>();
	}
	
	// Visualizer
	void Update () {
		if(kick) {
			text.text = "" + beatDetection.soundIntKick;
		}
		if(snare) {
			text.text = "" + beatDetection.soundIntSnare;
		}
		if(hitHat) {
			text.text = "" + beatDetection.soundIntHat;
		}
		if(energy) {
			text.text = "" + beatDetection.level;
		}
	}
}
