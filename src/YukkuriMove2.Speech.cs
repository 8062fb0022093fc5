/*
 * Drives a creature's visible behaviour each frame: the spoken line it shows, its costume mesh,
 * animation speed, sleep cycle, where it looks and its name label above the head. SerifuSystem
 * writes serifu, and NameYukkuri later prints it under the name, so the text shown trails the most
 * recent SerifuSystem call. CreateTalkSphere, CreateSphere and CreateKazokuHelp each keep one
 * pooled sphere created from kyoufuSphereObj and tagged "Talk", "Kyoufu" or "KazokuHelp"; once a
 * sphere goes inactive it is moved and reactivated rather than instantiated again. Target reads
 * talkObj, which CreateTalkSphere sets and clears, and DestroyOther tears down the pooled spheres
 * and effect objects.
 */
using System.Security;
using UnityEngine;
using UnityEngine.UI;

public partial class YukkuriMove2 : MonoBehaviour
{
	/// <summary>
	/// Removes the helper objects this creature owns (breath, both tear spheres, fart, and the
	/// three pooled spheres); each is destroyed only if it currently exists, so calling this more
	/// than once is harmless.
	/// </summary>
	private void DestroyOther()
	{
		if (iki != null)
		{
			Destroy(iki);
		}
		if (namidaSphereL != null)
		{
			Destroy(namidaSphereL);
		}
		if (namidaSphereR != null)
		{
			Destroy(namidaSphereR);
		}
		if (onara != null)
		{
			Destroy(onara);
		}
		if (sphereKyoufu != null)
		{
			Destroy(sphereKyoufu);
		}
		if (sphereKazoku != null)
		{
			Destroy(sphereKazoku);
		}
		if (sphereTalk != null)
		{
			Destroy(sphereTalk);
		}
	}

	private void Outfit()
	{
		// Work happens only when the requested costume differs from the applied one, so calling
		// this every frame costs nothing until reqCostume changes.
		if (nowCostume != reqCostume)
		{
			nowCostume = reqCostume;
			if (reqCostume == 0)
			{
				transform.Find("Yukkuri").Find("Okurumi").GetComponent<SkinnedMeshRenderer>().enabled = false;
				if (donut != null)
				{
					Destroy(donut);
				}
			}
			else
			{
				// Putting on any costume lifts body temperature to at least 1 and turns a negative
				// kanjouTime positive with the same size, so a creature at -30 becomes +30 and no
				// longer counts as sad in SerifuSystem or Sleep.
				if (bodyTemp < 1f)
				{
					bodyTemp = 1f;
					if (kanjouTime < 0f)
					{
						kanjouTime = -kanjouTime;
					}
				}
				transform.Find("Yukkuri").Find("Okurumi").GetComponent<SkinnedMeshRenderer>().enabled = true;
				// Codes 1 to 6 and 99 each swap the wrap material; a code outside these and 98
				// shows the wrap but leaves its previous material in place.
				if (reqCostume == 1)
				{
					transform.Find("Yukkuri").Find("Okurumi").GetComponent<SkinnedMeshRenderer>().material = yukkuriSpawn.okurumiPink;
				}
				else if (reqCostume == 2)
				{
					transform.Find("Yukkuri").Find("Okurumi").GetComponent<SkinnedMeshRenderer>().material = yukkuriSpawn.okurumiMizu;
				}
				else if (reqCostume == 3)
				{
					transform.Find("Yukkuri").Find("Okurumi").GetComponent<SkinnedMeshRenderer>().material = yukkuriSpawn.okurumiYellow;
				}
				else if (reqCostume == 4)
				{
					transform.Find("Yukkuri").Find("Okurumi").GetComponent<SkinnedMeshRenderer>().material = yukkuriSpawn.okurumiGreen;
				}
				else if (reqCostume == 5)
				{
					transform.Find("Yukkuri").Find("Okurumi").GetComponent<SkinnedMeshRenderer>().material = yukkuriSpawn.okurumiOrange;
				}
				else if (reqCostume == 6)
				{
					transform.Find("Yukkuri").Find("Okurumi").GetComponent<SkinnedMeshRenderer>().material = yukkuriSpawn.okurumiPerple;
				}
				else if (reqCostume == 99)
				{
					transform.Find("Yukkuri").Find("Okurumi").GetComponent<SkinnedMeshRenderer>().material = yukkuriSpawn.okurumiBinbou;
				}
				else if (reqCostume == 98)
				{
					transform.Find("Yukkuri").Find("Okurumi").GetComponent<SkinnedMeshRenderer>().enabled = false;
					if (donut == null)
					{
						donut = Instantiate(yukkuriSpawn.donut01 );
						donut.transform.parent = yukkuriCore;
						donut.transform.localScale = Vector3.one * 10f;
						donut.transform.localPosition = new Vector3(0f, -taichou * 0.2f, 0f);
						donut.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
					}

				}
				// Any costume other than 98 discards a leftover donut, so switching from 98 to
				// another costume does not leave both visible.
				if(reqCostume != 98 && donut != null)
				{
					Destroy(donut);
				}
			}
		}
	}

	// セリフを喋る状態を作る
	private void SerifuSystem()
	{
		// A stress of 85 or more skips every condition and shows only the garbled line. Below
		// that, the checks run in a fixed priority order and the first match wins, so a creature
		// that is both hot and hungry says only the heat line.
		if (sutoresu < 85)
		{
			// At 40 health or more the lines reflect mood; below 40 the branch further down uses
			// weaker lines and splits each case at health 20.
			if (healthTime >= 40f)
			{
				if (bodyTemp >= 30f)
				{	// 暑い
					if (language == 0)
					{
						serifu = "It's hot...";
					}
					else if (language == 1)
					{
						serifu = "あつい…";
					}
					else if (language == 2)
					{
						serifu = "我很困...";
					}
					else if (language == 3)
					{
						serifu = "덥다...";
					}
				}
				else if(bodyTemp <= 0f)
				{	// 寒い
					if (language == 0)
					{
						serifu = "It's cold...";
					}
					else if (language == 1)
					{
						serifu = "さむい…";
					}
					else if (language == 2)
					{
						serifu = "感冒是...";
					}
					else if (language == 3)
					{
						serifu = "춥다...";
					}
				}
				else if(sleepTime >= 490f)
				{	// ねむねむ
					if (language == 0)
					{
						serifu = "zzz...";
					}
					else if (language == 1)
					{
						serifu = "zzz…";
					}
					else if (language == 2)
					{
						serifu = "zzz...";
					}
					else if (language == 3)
					{
						serifu = "zzz...";
					}
				}
				else if(sleepTime >= 400f)
				{	// 眠い
					if (language == 0)
					{
						serifu = "Sleepy...";
					}
					else if (language == 1)
					{
						serifu = "ねむい…";
					}
					else if (language == 2)
					{
						serifu = "我很困...";
					}
					else if (language == 3)
					{
						serifu = "졸리다...";
					}
				}
				else if(damageTime > 0f)
				{	// ダメージ
					if (language == 0)
					{
						serifu = "Ouch!";
					}
					else if (language == 1)
					{
						serifu = "えーーん！";
					}
					else if (language == 2)
					{
						serifu = "痛！";
					}
					else if (language == 3)
					{
						serifu = "아파요！";
					}
				}
				else if(kuufukuTime <= 400f)
				{	// 空腹時
					if (kuufukuTime > 100f)
					{	// 空腹
						if (language == 0)
						{
							serifu = "I'm hungry!";
						}
						else if (language == 1)
						{
							serifu = "ごはんちょうだい！";
						}
						else if (language == 2)
						{
							serifu = "我饿了！";
						}
						else if (language == 3)
						{
							serifu = "배고파요！";
						}
					}
					else
					{	// ぺこぺこ
						if (language == 0)
						{
							serifu = "I'm starving...";
						}
						else if (language == 1)
						{
							serifu = "おなかぺこぺこ…";
						}
						else if (language == 2)
						{
							serifu = "我饿死了...";
						}
						else if (language == 3)
						{
							serifu = "배고파　죽겠어요...";
						}
					}

				}
				else if (ikariTime > 0f)
				{	// 怒り
					if (language == 0)
					{
						serifu = "I'm angry!";
					}
					else if (language == 1)
					{
						serifu = "おこったよ！";
					}
					else if (language == 2)
					{
						serifu = "我生气了！";
					}
					else if (language == 3)
					{
						serifu = "화낸다！";
					}
				}
				else if(sutoresu >= 80f)
				{	// ストレスが高いとき
					if (language == 0)
					{
						serifu = "Scary...";
					}
					else if (language == 1)
					{
						serifu = "こわい…";
					}
					else if (language == 2)
					{
						serifu = "害怕...";
					}
					else if (language == 3)
					{
						serifu = "무섭다...";
					}
				}
				else if (kanjouTime < 0f)
				{	// 悲しい
					if (language == 0)
					{
						serifu = "Boohoo...";
					}
					else if (language == 1)
					{
						serifu = "かなしい…";
					}
					else if (language == 2)
					{
						serifu = "我很悲伤...";
					}
					else if (language == 3)
					{
						serifu = "서럽다...";
					}
				}
				else if (aijouTime >= 100f)
				{	// 愛情100以上
					if (aijouTime >= 150f)
					{
						if (language == 0)
						{
							serifu = "Take it easy!";
						}
						else if (language == 1)
						{
							serifu = "ゆっくりしていってね！";
						}
						else if (language == 2)
						{
							serifu = "放松一下！";
						}
						else if (language == 3)
						{
							serifu = "놀다 가세요！";
						}
					}
					else
					{
						if (language == 0)
						{
							serifu = "Goody!";
						}
						else if (language == 1)
						{
							serifu = "わーいわーい！";
						}
						else if (language == 2)
						{
							serifu = "真高兴！";
						}
						else if (language == 3)
						{
							serifu = "기쁘다！";
						}
					}
				}
				else if(surisuriTime > 0f)
				{	// 愛情100以下　すりすり
					if (language == 0)
					{
						serifu = "snuggle";
					}
					else if (language == 1)
					{
						serifu = "すーりすーり";
					}
					else if (language == 2)
					{
						serifu = "蹭蹭";
					}
					else if (language == 3)
					{
						serifu = "나데나데";
					}
				}
				else if(smileTime > 0f)
				{	// すりすり中以外で覚えた笑顔
					if (language == 0)
					{
						serifu = "It's fun";
					}
					else if (language == 1)
					{
						serifu = "たのしいね！";
					}
					else if (language == 2)
					{
						serifu = "很开心！";
					}
					else if (language == 3)
					{
						serifu = "즐겁다！";
					}
				}
				else if (koukando >= 70f)
				{	// 好感度に反応
					if (koukando >= 90f)
					{	// 大好き
						if (language == 0)
						{
							serifu = "I love you!!!";
						}
						else if (language == 1)
						{
							serifu = "だーいすき！";
						}
						else if (language == 2)
						{
							serifu = "我爱伱！";
						}
						else if (language == 3)
						{
							serifu = "사랑해요！";
						}
					}
					else
					{	// 好き
						if (language == 0)
						{
							serifu = "I like you!";
						}
						else if (language == 1)
						{
							serifu = "すき！";
						}
						else if (language == 2)
						{
							serifu = "我喜欢伱！";
						}
						else if (language == 3)
						{
							serifu = "좋아해！";
						}
					}
				}
				else if (koukando >= 0f)
				{	// 特になし
					if (language == 0)
					{
						serifu = "What's up?";
					}
					else if (language == 1)
					{
						serifu = "なあに？";
					}
					else if (language == 2)
					{
						serifu = "找我有事吗?";
					}
					else if (language == 3)
					{
						serifu = "왠일이야?";
					}
				}
				else
				{
					serifu = null;
				}
			}
			else
			{	// 体力が減っているとき
				if (damageTime > 0f)
				{	// ダメージ
					if (healthTime > 20f)
					{
						if (language == 0)
						{
							serifu = "My body is painful...";
						}
						else if (language == 1)
						{
							serifu = "えーんえーん…";
						}
						else if (language == 2)
						{
							serifu = "疼得要命...";
						}
						else if (language == 3)
						{
							serifu = "너무 아픈...";
						}
					}
					else
					{
						if (language == 0)
						{
							serifu = "Painful";
						}
						else if (language == 1)
						{
							serifu = "もっとゆっくりしたい…";
						}
						else if (language == 2)
						{
							serifu = "疼痛";
						}
						else if (language == 3)
						{
							serifu = "고통스럽다";
						}
					}
				}
				else if(kuufukuTime <= 400f)
				{	// 空腹時
					if (healthTime > 20f)
					{
						if (language == 0)
						{
							serifu = "I want something to eat...";
						}
						else if (language == 1)
						{
							serifu = "たべものをください…";
						}
						else if (language == 2)
						{
							serifu = "我要食物...";
						}
						else if (language == 3)
						{
							serifu = "음식주세요...";
						}
					}
					else
					{
						if (language == 0)
						{
							serifu = "I want to eat...";
						}
						else if (language == 1)
						{
							serifu = "ごはん…";
						}
						else if (language == 2)
						{
							serifu = "我想吃点什么...";
						}
						else if (language == 3)
						{
							serifu = "먹고 싶다...";
						}
					}
				}
				else if (kanjouTime < 0f)
				{	// 悲しい
					if (healthTime > 20f)
					{
						if (language == 0)
						{
							serifu = "I'd like to take it easy...";
						}
						else if (language == 1)
						{
							serifu = "ゆっくりしたい…";
						}
						else if (language == 2)
						{
							serifu = "我想放松一下...";
						}
						else if (language == 3)
						{
							serifu = "놀다 싶다...";
						}
					}
					else
					{
						if (language == 0)
						{
							serifu = "I'd like to take it easy...";
						}
						else if (language == 1)
						{
							serifu = "ゆっくりしたい…";
						}
						else if (language == 2)
						{
							serifu = "我想放松一下...";
						}
						else if (language == 3)
						{
							serifu = "놀다 싶다...";
						}
					}
				}
				else if (koukando >= 70f)
				{
					if (koukando >= 98f)
					{
						if (healthTime > 20f)
						{
							if (language == 0)
							{
								serifu = "Feel sleepy...";
							}
							else if (language == 1)
							{
								serifu = "なんだか　ねむいよ";
							}
							else if (language == 2)
							{
								serifu = "今天我很困...";
							}
							else if (language == 3)
							{
								serifu = "너무 졸려요...";
							}
						}
						else
						{
							if (language == 0)
							{
								serifu = "I'm so happy. Because I have met you...";
							}
							else if (language == 1)
							{
								serifu = "とても　しあわせ　あしたもいっしょに　ゆっくり";
							}
							else if (language == 2)
							{
								serifu = "能够认识伱 我感到非常幸福... 明天见...";
							}
							else if (language == 3)
							{
								serifu = "당신을 만나게 되어 정말 행복해요...내일 보자...";
							}
						}
					}
					else if (koukando >= 90f)
					{
						if (healthTime > 20f)
						{
							if (language == 0)
							{
								serifu = "Feel sleepy...";
							}
							else if (language == 1)
							{
								serifu = "なんだか　ねむいよ";
							}
							else if (language == 2)
							{
								serifu = "今天我很困...";
							}
							else if (language == 3)
							{
								serifu = "너무 졸려요...";
							}
						}
						else
						{
							if (language == 0)
							{
								serifu = "I'm so happy. Because I have met you...";
							}
							else if (language == 1)
							{
								serifu = "とても　しあわせ　あしたもいっしょに　ゆっくり";
							}
							else if (language == 2)
							{
								serifu = "能够认识伱 我感到非常幸福... 明天见...";
							}
							else if (language == 3)
							{
								serifu = "당신을 만나게 되어 정말 행복해요...내일 보자...";
							}
						}
					}
					else
					{
						if (healthTime > 20f)
						{
							if (language == 0)
							{
								serifu = "Feel sleepy...";
							}
							else if (language == 1)
							{
								serifu = "なんだか　ねむいよ";
							}
							else if (language == 2)
							{
								serifu = "今天我很困...";
							}
							else if (language == 3)
							{
								serifu = "너무 졸려요...";
							}
						}
						else
						{
							if (language == 0)
							{
								serifu = "Good night";
							}
							else if (language == 1)
							{
								serifu = "おやすみなさい";
							}
							else if (language == 2)
							{
								serifu = "晩安";
							}
							else if (language == 3)
							{
								serifu = "잘자요";
							}
						}
					}
				}
				else
				{
					if (healthTime > 20f)
					{
						if (language == 0)
						{
							serifu = "I’m feeling lethargic...";
						}
						else if (language == 1)
						{
							serifu = "からだのちょうしが　わるい…";
						}
						else if (language == 2)
						{
							serifu = "身體不舒服...";
						}
						else if (language == 3)
						{
							serifu = "몸상태가 나쁘다...";
						}
					}
					else
					{
						if (language == 0)
						{
							serifu = "I don't want to die...";
						}
						else if (language == 1)
						{
							serifu = "きえたくない…";
						}
						else if (language == 2)
						{
							serifu = "不想死...";
						}
						else if (language == 3)
						{
							serifu = "죽고 싶지 않아요...";
						}
					}
				}
			}
		}
        else
        {
            serifu = "???????????????????...";
        }
	}

	// 話しかける球球を作る
	private void CreateTalkSphere()
	{
		// Without a talk target the creature builds up talkTime while it is awake, healthy, not
		// sad and not angry; reaching 40 starts a conversation and resets the timer to a random 0
		// to 10 head start.
		if (talkObj == null)
		{	// 話しかける先がない場合
			// Runs only when no talk sphere is out; an active sphere blocks a new one until it is
			// deactivated.
			if ((sphereTalk == null) || (sphereTalk != null && !sphereTalk.active))
			{
				if(sleepTime < 400f && healthTime > 50f && kanjouTime >= 0f && ikariTime <= 0f)
				{	// 元気な時だけ
					if (talkTime >= 40f)
					{
						talkTime = Random.Range(0f,10f);
						// Only when both personality values are at least 98 does a 50% roll,
						// Random.Range(0,2) returning 1, send the creature toward the camera
						// instead of dropping a sphere.
						if (seikaku00 >= 98 && seikaku >= 98 && Random.Range(0,2)== 1)
						{	// 性格がよくて運がいい個体ならカメラへ向かっていく
							talkTime = 0;
							talkObj = Camera.main.gameObject;
						}
						else
						{	// 時間が経ったら話しかける球球を作る
							
							talkTime = Random.Range(0f, 10f);
							if (sphereTalk == null)
							{
								sphereTalk = (GameObject)Instantiate(kyoufuSphereObj, transform.position, transform.rotation);
								sphereTalk.tag = "Talk";
								sphereTalk.GetComponent<DestroySphere>().dontDestroy = true;
								// The talk sphere's size limit is twice the body size, so bigger
								// creatures reach farther; it is refreshed on reuse because the
								// body may have grown.
								sphereTalk.GetComponent<DestroySphere>().limitSize = taichou * 2;
								sphereTalk.GetComponent<DestroySphere>().myMaster = gameObject;
							}
							else
							{	// 以前の球球がある場合は入れ替える
								sphereTalk.transform.position = transform.position;
								sphereTalk.GetComponent<DestroySphere>().limitSize = taichou * 2;
								sphereTalk.SetActive(true);
							}
						}
					}
					else
					{	// 時間カウント
						talkTime += Time.deltaTime;
					}
				}
			}
		}
		else
		{
			// Anger, heavy sleepiness, sadness, or locking onto food or an enemy ends the
			// conversation right away, with a short random 0 to 5 cooldown.
			if (ikariTime > 0f || sleepTime >= 400f || (targetObj != null && targetObj.tag == "Food") || (targetObj != null && targetObj.tag == "Enemy") || (kanjouTime < 0f))
			{
				talkTime = Random.Range(0f, 5f);
				talkObj = null;
			}
			// A conversation lasts until talkTime reaches 20; with the camera it advances at 0.4
			// per second, so a camera chat starting from 0 lasts about 50 seconds versus about 20
			// for others.
			if (talkTime >= 20f)
			{
				talkTime = Random.Range(0f, 5f);
				talkObj = null;
			}
			else
			{
				// 独り言を言う感じに
				if (talkSpeakTime >= 2.0f)
				{
					talkSpeakTime = 0f;
					KakegoeSelect();
				}
				else
				{
					talkSpeakTime += Time.deltaTime;
				}

				if (talkObj == Camera.main.gameObject)
				{
					talkTime += Time.deltaTime * 0.4f;
				}
				else
				{
					talkTime += Time.deltaTime;
				}
                   
			}
		}
	}

	// 怖がるための球を作成する
	private void CreateSphere()
	{
		// The fear sphere's size limit is fixed at 20, independent of body size.
		if ((sphereKyoufu == null) || (sphereKyoufu != null && !sphereKyoufu.active))
		{
			if (sphereKyoufu == null)
			{	// 怖がる球がない場合は作る
				sphereKyoufu = (GameObject)Instantiate(kyoufuSphereObj, transform.position, transform.rotation);
				sphereKyoufu.tag = "Kyoufu";
				sphereKyoufu.GetComponent<DestroySphere>().dontDestroy = true;
				sphereKyoufu.GetComponent<DestroySphere>().limitSize = 20f;
				sphereKyoufu.GetComponent<DestroySphere>().myMaster = gameObject;
			}
			else
			{	// 以前の球球がある場合は移し替えてアクティブにする
				sphereKyoufu.transform.position = transform.position;
				sphereKyoufu.SetActive(true);
			}
		}
	}

	// 家族のピンチ救助の球を生成する
	private void CreateKazokuHelp()
	{
		// A creature tagged as food sends no family-help sphere.
		if (tag != "Food")
		{
			// ピンチ救助の球を作る
			if ((sphereKazoku == null) || (sphereKazoku != null && !sphereKazoku.active))
			{
				if (sphereKazoku == null)
				{	// 球がない場合は作る
					sphereKazoku = (GameObject)Instantiate(kyoufuSphereObj, transform.position, transform.rotation);
					sphereKazoku.tag = "KazokuHelp";
					sphereKazoku.GetComponent<DestroySphere>().dontDestroy = true;
					// The help sphere's size limit is fixed at 10, half that of the fear sphere.
					sphereKazoku.GetComponent<DestroySphere>().limitSize = 10f;
					sphereKazoku.GetComponent<DestroySphere>().myMaster = gameObject;
				}
				else
				{	// 以前の球球がある場合は移し替えてアクティブにする
					sphereKazoku.transform.position = transform.position;
					sphereKazoku.SetActive(true);
				}
			}
		}
	}

	// ロックオン対象を決定する
	private void Target()
	{
		// An existing "LookMe" target is never replaced here; every other case is re-evaluated
		// each call.
		if (targetObj == null || targetObj.tag != "LookMe")
		{
			// An attached creature or one carried by the camera looks at the camera when within 15
			// units and surisuriTime is under 10. Later branches below can still overwrite this
			// choice.
			if (natsukiTime > 0f || transform.parent == Camera.main.transform)
			{
				if (surisuriTime < 10)
				{
					if (Vector3.Distance(transform.position, Camera.main.transform.position) <= 15f)
					{
						targetObj = Camera.main.gameObject;
					}
				}
			}

			// When any side lock or hat of its own is nearby, the closest one wins and the talk,
			// grudge and friend targets are not considered this call.
			if (myMomiageL != null || myMomiageR != null || myHat != null)
			{
				// Missing items keep a placeholder distance of 1000, above the starting best of
				// 999, so they never win. With only a hat 3 units away, both side locks stay 1000,
				// the right-hand branch finds no object, and 3 < 999 selects the hat.
				float distLeft = 1000f;
				float distRight = 1000f;
				float distHat = 1000f;
				
				float dist = 999f;
				GameObject distObj = null;

				if (myMomiageL != null)
				{
					distLeft = Vector3.Distance(transform.position, myMomiageL.transform.position);
				}
				if (myMomiageR != null)
				{
					distRight = Vector3.Distance(transform.position, myMomiageR.transform.position);
				}
				if (myHat != null)
				{
					distHat = Vector3.Distance(transform.position, myHat.transform.position);
				}

				if (distLeft < distRight)
				{
					if (myMomiageL != null)
					{	// 近いものをチョイス
						distObj = myMomiageL;
						dist = distLeft;
					}
				}
				else
				{
					if(myMomiageR != null)
					{	// 近いものをチョイス
						distObj = myMomiageR;
						dist = distRight;
					}
				}
				if(distHat < dist)
				{	// 帽子が近い場合
					distObj = myHat;
				}

				if (distObj != null)
				{
					targetObj = distObj;	// もみあげか帽子をロックオン
				}
			}
			else if (talkObj != null)
			{	// 話しかける対象がいる場合はロックオン
				targetObj = talkObj;
			}
			else if (uramiObj != null && ikariTime > 0f)
			{	// 怒っていて、恨み対象がいるならロックオン
				targetObj = uramiObj;
			}
			else if (aiteObj != null && surisuriTime >= 1f)
			{	// 友好対象がいるならロックオン
				targetObj = aiteObj;
			}
		}
	}

	// すりすりしてもらう
	private void SuriSuri()
	{
		// Babies and creatures without an animator skip this, and the animator then receives no
		// SurisuriTime update.
		if (animator != null && !iamBaby)
		{
			if (surisuriTime > 0f && eatTime <= 0f)
			{
				if (surisuriTime > 14f)
				{	// 限界すりすり値を超えた場合は上限に抑える
					surisuriTime = 14f;
				}
				// Above 10 the value drains at 0.4 per second and below at 1 per second: from the
				// 14 cap it takes 10 seconds to reach 10, then 10 more to reach 0. The final
				// subtraction can leave it slightly below zero.
				if(surisuriTime >= 10f)
				{
					surisuriTime -= Time.deltaTime * 0.4f;
				}
				else
				{
					surisuriTime -= Time.deltaTime;
				}

			}
			animator.SetFloat("SurisuriTime", surisuriTime);
		}
	}

	// 走る速度を決める
	private void AnimSpeed()
	{
		// Speed is managed only while deadCount is exactly zero. moveTime drops by 1 per second as
		// a base, and the branches below add to or remove from that.
		if (deadCount == 0f)
		{
			moveTime -= Time.deltaTime * 1f;
			// Near the talk target (within six body lengths), while audio is playing moveTime
			// gains 20 per second, a net +19, so the creature stays put while speaking.
			if (audioS != null && talkObj != null && Vector3.Distance(transform.position, talkObj.transform.position) < taichou*6)
			{
				if (audioS.isPlaying)
				{	// 話しかける時の速度調整
					moveTime += Time.deltaTime * 20f;
					animator.speed = 2.0f;
				}
				else
				{
					animator.speed = 1.5f;
				}
			}
			else if (reqAnimSpeed == 0f)
			{	// 自動走行
				// Normal movement applies when healthy (above 40) with body temperature between 0
				// and 35 and surroundings under 35, or when cold but wearing a costume other than
				// the donut.
				if ((healthTime > 40f && bodyTemp < 35f && bodyTemp > 0f && temp < 35f) || (healthTime > 40f && bodyTemp <= 0f && nowCostume > 0 && reqCostume != 98 && temp < 35))
				{
					if (osoraFlag)
					{	// おそらフラグが立っている場合
						animator.speed = 3;
					}
					else
					{
						if (sleepTime >= 400f || kuufukuTime < 200f)
						{	// とても眠いかすぷーん状態
							animator.speed = 0.5f;
						}
						else if (surisuriTime > 0f)
						{	// すりすりから逃げる場合
							if (seiyoku < 9000)
							{
								animator.speed = 1f;
							}
							else
							{
								animator.speed = 2f;
							}
						}
						else if (ikariTime > 0f || damageTime > 0f)
						{	// 怒りにまかせて走る場合
							animator.speed = 2f;
						}
						else if (animator.GetFloat("RunSpeed") == 11f)
						{
							moveTime -= Time.deltaTime * 1f;
							animator.speed = 2f;
						}
						else if (animator.GetFloat("RunSpeed") == 6f)
						{
							if (!grounded)
							{	// 空中
								animator.speed = 1.5f;
							}
							else
							{	// 空腹時はとぼとぼ
								animator.speed = 0.2f;
							}
						}
						else
						{
							animator.speed = 1f;
						}
						if (reqAnimSpeed > 0f)
						{
							animator.speed = reqAnimSpeed;
						}
					}
				}
				else
				{
					// In poor conditions with low health, speed falls by 0.4 per second down to a
					// floor of 0.3: from 1.0 that takes about 1.75 seconds.
					if (healthTime <= 40f)
					{	// 体力が少ないとき
						if (animator.speed > 0.3f)
						{	// だんだん遅くしていく
							animator.speed -= Time.deltaTime * 0.4f;
						}
						else
						{
							animator.speed = 0.3f;
						}
					}
					else
					{
						// A sleepy non-baby in poor conditions with temperature above 0 is jolted
						// awake to a sleepTime of 300 to 350, then animates at triple speed.
						if (sleepTime >= 400f && temp > 0f && !iamBaby)
						{	// 突然目を覚まして泣き出す子供ゆっくり
							sleepTime = Random.Range(300, 350);
						}

						if (sleepTime < 400f)
						{
							moveTime -= Time.deltaTime * 1f;
							animator.speed = 3f;
						}
						else
						{	// 眠いとき
							moveTime -= Time.deltaTime * 0.5f;
							animator.speed = 0.5f;
						}
					}
				}
			}
		}
		
	}

	// 眠さを表現
	private void Sleep()
	{
		// Only a creature that is both a baby and has a nonzero deadCount goes to the else branch,
		// which pins sleepTime at 491 so it stays in the sleep pose.
		if(deadCount == 0 || !iamBaby)
		{
			// Sleep builds only while not sad; a sad creature past 490 is woken to 300 to 350
			// instead, except babies.
			if (kanjouTime >= 0f)
			{	// それほど悲しくない場合
				if (sleepTime < 490f)
				{
					// Between 400 and 490 the creature is drowsy and sleepiness rises at (10 -
					// taichou) per second: with taichou 0.1 the 90-point gap closes in about 9
					// seconds.
					if (sleepTime >= 400f)
					{
						surisuriTime = 0f;	// すりすりしないようにリセット
						sleepTime += Time.deltaTime * (10f - taichou);
					}
					else
					{
						sleepTime += Time.deltaTime * (1f - taichou);
						// Before hour 5.5 of the sky cycle the value is also multiplied by (1 +
						// 0.04·deltaTime) each frame, so it grows about 4% per second on top of
						// the steady rise.
						if (yukkuriSpawn.todSky.Cycle.Hour < 5.5)
						{	// 早起き時はどんどん速く眠くなる
							sleepTime *= 1f + Time.deltaTime * 0.04f;
						}
					}
				}
				else
				{
					if (toraumaTime > 0f)
					{
						toraumaTime -= Time.deltaTime;
					}
					// Once asleep at 490 or above, sleepiness creeps up by taichou·0.1 per second;
					// with taichou 0.1 the 10 points to 500 take about 1000 seconds.
					sleepTime += Time.deltaTime * (taichou * 0.1f);
					jumyouTime += Time.deltaTime;
					// Passing 500 ends a sleep: it grants +50 health and +20 jumyouTime, resets
					// sleepTime to a random integer 0 to 59, and picks one of the Nezou poses 0 to
					// 2 (the integer range excludes 3).
					if (sleepTime > 500f)
					{	// ねぞう
						healthTime += 50f;
						jumyouTime += 20f;
						sleepTime = Random.Range(0, 60);
						animator.SetInteger("Nezou", Random.Range(0, 3));
					}
				}
			}
			else if (sleepTime > 490f && !iamBaby)
			{	// ずーっと悲しかったら起きるが子赤ちゃんゆっくりは除く
				sleepTime = Random.Range(300, 350);
			}
		}
		else
		{
			sleepTime = 491;
		}
		animator.SetFloat("Sleep", sleepTime);
		
	}

	// 自分の名前を作る
	private void NameYukkuri()
	{
		// The first call only creates the label and caches its Text; position, scale, colour and
		// text are applied from the second call on.
		if (myNameObj == null)
		{
			myNameObj = (GameObject)Instantiate(nameObj);
			myNameObj.transform.parent = transform;
			textName = myNameObj.transform.Find("NameText").GetComponent<Text>();
		}
		else
		{
			myNameObj.transform.position = new Vector3(transform.position.x, transform.position.y + 0.1f + taichou, transform.position.z);
			// Label scale is a tenth of body size, capped at 0.02: taichou 0.1 gives 0.01, taichou
			// 0.5 would give 0.05 and is capped.
			float scale = 1f * (taichou * 0.1f);
			if (scale > 0.02f)
			{
				scale = 0.02f;
			}
			myNameObj.transform.localScale = new Vector3(scale, scale, scale);
			if (healthTime > 0)
			{	// 体力があるとき
				if (kuufukuTime > 400f)
				{	// 空腹以外の場合は体力によって文字の色を変える
					// With ratio r = healthTime/maxHealth, red is 1.25 - r and green is 4r: r 0.5
					// gives red 0.75 and green 2, r 0.1 gives red 1.15 and green 0.4, so the name
					// reddens as health drops.
					textName.color = new Color(1.25f - 1f * (healthTime / maxHealth), 4f * (1f * (healthTime / maxHealth)), 0f);
				}
				else
				{	// 空腹の時は青い文字で表示する
					textName.color = Color.blue;
				}
			}
			else
			{	// 体力がないときは黒文字
				textName.color = Color.black;
			}
			// A named creature shows its name in corner brackets, and for messageType 0 or any
			// value other than -1 also shows the current serifu in quotes on a second line; an
			// unnamed one shows only a "stray" label in the chosen language.
			if (myName != string.Empty)
			{
				if (messageType == -1)
				{	// 店ゆっくりメッセージの場合
					textName.text = "「" + myName + "」";
				}
				else if (messageType == 0)
				{	// 普通のゆっくり
					textName.text = "「" + myName + "」" + "\n" + "\"" + serifu + "\"";
				}
				else
				{	// おみくじゆっくり
					textName.text = "「" + myName + "」" + "\n" + "\"" + serifu + "\"";
				}
			}
			else
			{	// 野良ゆっくりの場合
				if (language == 0)
				{
					textName.text = "Stray Yukkuri";
				}
				else if (language == 1)
				{
					textName.text = "野良ゆっくり";
				}
				else if(language == 2)
				{
					textName.text = "野生 Yukkuri";
				}
				else if(language == 3)
				{
					textName.text = "들 Yukkuri";
				}
			}
		}
	}
}
