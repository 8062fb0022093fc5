/*
 * Drives the sky weather by a number from 0 to 6. A countdown and the number keys set reqWeather,
 * and whenever it differs from nowWeather, the Time of Day weather type, the sun and the scenery
 * for that weather are switched. While reqWeather is 5, the AudioSource also plays at random pitch
 * and intervals, and stormVector is re-rolled.
 */
using UnityEngine;

public class YukkuriSub : MonoBehaviour
{
	//空撮データ
	public GameObject searchSphere;

	public GameObject soundFall;


	//アニメーション
	public RuntimeAnimatorController[] anims;

	//ぬれた草の材質
	public Material wetTerrainMat;

	//ターゲットする地形
	Terrain myterrain;

	//空模様設定ここから

	public Vector3 stormVector;
	float stormVectorTime = 0; //ベクトルが変わるまでの時間
	public float stormTime;  //雷の頻度
	public float changeWeatherTime; //天候が変わる頻度
	GameObject sun; //太陽

	//空模様に応じて強制リセット

	public int reqWeather;

	public int nowWeather;

	/// <summary>
	/// Indexed by weather number, so it needs at least 7 entries; null entries are skipped.
	/// </summary>
	public GameObject[] weatherObj; //天気別に表示するブルアカの建物ほか

	//染色

	public Material[] hairColors;

	public Material[] wetHairColors;

	public Material[] skinColors;
	public Material[] wetSkinColors;

	public Material[] eyeColors;

	//髪型

	public GameObject[] frontHairs;

	public GameObject[] backHairs;

	//おりぼんなど

	public GameObject[] Momis;

	//羽

	public GameObject[] wings;

	//尻尾

	public GameObject[] tails;

	public GameObject[] mimis;

	//ぼうし

	public GameObject[] hats;

	//声ぱっく

	public GameObject[] voicePacks;

	// Start is called before the first frame update
	void Start()
	{
		// Needs an object tagged Sky with a child named Sun. The first countdown runs 120 to 900
		// seconds.
		sun = GameObject.FindWithTag("Sky").transform.Find("Sun").gameObject;
		changeWeatherTime = Random.Range(120, 900);

		if (UnityEngine.Random.Range(0, 2) == 0)
		{
			reqWeather = UnityEngine.Random.Range(0, 7);
		}
		myterrain = Terrain.activeTerrain;
	}

	// Update is called once per frame
	void Update()
	{
		//テスト用コード 0~6の番号で天気知っておくれ

		if (Input.GetKeyDown(KeyCode.Alpha0))
		{
			reqWeather = 0;
		}

		if (Input.GetKeyDown(KeyCode.Alpha1))
		{
			reqWeather = 1;
		}

		if (Input.GetKeyDown(KeyCode.Alpha2))
		{
			reqWeather = 2;
		}

		if (Input.GetKeyDown(KeyCode.Alpha3))
		{
			reqWeather = 3;
		}

		if (Input.GetKeyDown(KeyCode.Alpha4))
		{
			reqWeather = 4;
		}

		if (Input.GetKeyDown(KeyCode.Alpha5))
		{
			reqWeather = 5;
		}

		if (Input.GetKeyDown(KeyCode.Alpha6))
		{
			reqWeather = 6;
		}

		//カウントダウンが0になったらリセット

		if (changeWeatherTime <= 0)
		{

			// From clear (0), each expiry has a 1 in 5 chance to move on. Other weathers always
			// advance, so 4 becomes 5, and both 5 and 6 return to 0.
			if (reqWeather != 0 || Random.Range(0, 5) == 0)
			{
				if (reqWeather < 5)
				{
					reqWeather++;
				}

				else
				{
					reqWeather = 0;
				}
			}

			changeWeatherTime = Random.Range(120, 300);
		}

		else
		{
			changeWeatherTime -= Time.deltaTime;
		}

		//天気設定を要求

		if (nowWeather != reqWeather)
		{

			if (reqWeather == 0)
			{
				//晴れなら日差しあり風吹く
				sun.SetActive(true);
				GameObject.FindWithTag("Sky").GetComponent<TOD_Weather>().Weather = TOD_WeatherType.Clear;
			}

			else if (reqWeather == 1 || reqWeather == 3 || reqWeather == 4 || reqWeather == 6)
			{
				//嵐
				sun.SetActive(false);
				GameObject.FindWithTag("Sky").GetComponent<TOD_Weather>().Weather = TOD_WeatherType.Storm;
			}

			else if (reqWeather == 2 || reqWeather == 5)
			{
				//霧
				sun.SetActive(false);
				GameObject.FindWithTag("Sky").GetComponent<TOD_Weather>().Weather = TOD_WeatherType.Fog;
			}

			//ブルアカ天気リセット
			for (int i = 0; i < 7; i++)
			{
				if (i != reqWeather && weatherObj[i] != null)
				{
					weatherObj[i].SetActive(false);
				}
			}

			//対応する天気変更物を表示

			if (weatherObj[reqWeather] != null)
			{
				weatherObj[reqWeather].SetActive(true);
			}

			// Recording the applied number stops the switch from running again every frame.
			nowWeather = reqWeather;
		}

		if (reqWeather == StageManager.Weather.Storm)
		{
			//カウントダウンが0になったらリセット

			if (stormTime <= 0)
			{

				// The next sound comes after 0.5 to 5 seconds, pitched between 0.8 and 1.6.
				stormTime = UnityEngine.Random.Range(0.5f, 5);

				GetComponent<AudioSource>().pitch = UnityEngine.Random.Range(0.8f, 1.6f);
				GetComponent<AudioSource>().Play();
			}

			else
			{
				stormTime -= Time.deltaTime;
			}

			if (stormVectorTime <= 0)
			{
				// Integer Range excludes the upper bound, so x and z span -80 to 79 and y spans 0
				// to 89. The vector is re-rolled every 2 to 10 seconds.
				stormVector = new Vector3(UnityEngine.Random.Range(-80, 80), UnityEngine.Random.Range(0, 90), UnityEngine.Random.Range(-80, 80));
				stormVectorTime = UnityEngine.Random.Range(2f, 10f);
			}

			else
			{
				stormVectorTime -= Time.deltaTime;
			}
		}

	}
}
