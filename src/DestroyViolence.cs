using UnityEngine;

/// <summary>
/// Checks saved settings at start to decide whether this placed event object is kept. Then, for
/// day-only or night-only objects, it shows or hides the first child each frame based on the sky
/// clock hour.
/// </summary>
public class DestroyViolence : MonoBehaviour {
	//キャンプファイヤみたいにvioフォルダに混ぜ込んだイベント系に使う。
	//暴力ゆっくり系か
	public bool spMode;
	//専用モードなら、seasonの構成情報が255以下なら消滅
	//専用モードのとき、255に変えないと無理

	//hardModeか
	public bool destroyHard;
	YukkuriSpawn ySpawn;
	public bool deatroyNight;//夜用の設置オブジェを昼消滅用
	public bool deatroyMornig;//昼用の設置オブジェを夜消滅用
	// Use this for initialization
	void Start () {
		if (spMode)
		{
			if (PlayerPrefs.GetInt("seasonChange") < 255)
			{
				Destroy(gameObject);
			}
		}
		if (destroyHard)
		{
			if (PlayerPrefs.GetFloat("skyAlphaTime2") < 1500.0f)
			{
				Destroy(gameObject);
			}
		}
		else
		{
			if (PlayerPrefs.GetFloat("skyAlphaTime") >= 1500)
			{
				Destroy(gameObject);
			}
		}
		// This still runs after a Destroy call above, because Unity defers destruction to the end
		// of the frame.
		ySpawn = Camera.main.GetComponent<YukkuriSpawn>();
	}
	
	// Update is called once per frame
	void Update () {
		if (deatroyNight)
		{
			// The two flags are opposites: below hour 1.5 the night object hides its child and the
			// morning object shows it.
			if (ySpawn.todSky.Cycle.Hour < 1.5f)
			{
				transform.GetChild(0).gameObject.SetActive(false);
			}
			else
			{
				transform.GetChild(0).gameObject.SetActive(true);
			}
		}
		if (deatroyMornig)
		{
			if (ySpawn.todSky.Cycle.Hour < 1.5f)
			{
				transform.GetChild(0).gameObject.SetActive(true);
			}
			else
			{
				transform.GetChild(0).gameObject.SetActive(false);
			}
		}
	}
}
