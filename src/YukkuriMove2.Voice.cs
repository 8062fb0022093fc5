using UnityEngine;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using NAudio.Wave;

public partial class YukkuriMove2 : MonoBehaviour
{
	public void KakegoeSelect()
	{
		if ((audioS != null && captureTime <= 0f && !ikareFlag && jumyouTime > 50f)
			|| (audioS != null && ikareFlag && !audioS.isPlaying && sleepTime < 400f)
			|| (audioS != null && !audioS.isPlaying && jumyouTime <= 50f))
		{
			if (healthTime <= 50f)
			{
				int num = UnityEngine.Random.Range(0, sekiVoice.Length);
				kakegoeClip = sekiVoice[num];
			}
			else
			{
				if (sutoresu < 80f)
				{
					if (talkObj == null && UnityEngine.Random.Range(0, 6) == 1 || talkObj != null && UnityEngine.Random.Range(0, 3) == 1)
					{
						if (!audioS.isPlaying || mustVoice == 1 || (songTime < 60f && UnityEngine.Random.Range(0, 10) == 1 && audioS.isPlaying && audioS.time > audioS.clip.length / 2f))
						{
							if (ninshinTime > 0f && ninshinTime < 60f)
							{
								int num32 = UnityEngine.Random.Range(0, umareruVoice.Length);
								kakegoeClip = umareruVoice[num32];

							}
							else
							{
								if (songTime >= 60f)
								{
									if (seikaku <= 50f)
									{
										int num2 = UnityEngine.Random.Range(0, songVoiceC.Length);
										kakegoeClip = songVoiceC[num2];
									}
									else
									{
										int num3 = UnityEngine.Random.Range(0, songVoiceA.Length);
										kakegoeClip = songVoiceA[num3];
									}
								}
								else if (kusaitime > 0f && damageTime <= 0f)
								{
									int num4 = UnityEngine.Random.Range(0, kusaiVoice.Length);
									kakegoeClip = kusaiVoice[num4];
								}
								else if (ikariTime > 0f && damageTime <= 0f)
								{
									if (shazaiTime > 0f && UnityEngine.Random.Range(0, 2) == 1)
									{
										DoushiteVoiceSelect();
									}
									else if (helpObj != null && UnityEngine.Random.Range(0, 2) == 1)
									{
										int num5 = UnityEngine.Random.Range(0, chuuiVoice.Length);
										kakegoeClip = chuuiVoice[num5];
									}
									else
									{
										if (bodyTemp >= 35f && UnityEngine.Random.Range(0, 2) == 1)
										{
											AtsuiVoiceSelect();
										}
										else if (bodyTemp <= 0f && UnityEngine.Random.Range(0, 2) == 1)
										{
											SamuiVoiceSelect();
										}
										else if (kaeshiteTime > 0f && UnityEngine.Random.Range(0, 2) == 1)
										{
											KaeshiteVoiceSelect();
										}
										else if (UnityEngine.Random.Range(0, 2) == 1)
										{
											if (seikaku <= 50f)
											{
												int num6 = UnityEngine.Random.Range(0, ikariKoeRankC.Length);
												kakegoeClip = ikariKoeRankC[num6];
											}
											else
											{
												int num7 = UnityEngine.Random.Range(0, ikariKoe.Length);
												kakegoeClip = ikariKoe[num7];
											}
										}
										else
										{
											int num8 = UnityEngine.Random.Range(0, darekairu.Length);
											kakegoeClip = darekairu[num8];
										}
										if (grounded)
										{
											rigidY.AddForce(((base.transform.forward * (moveSpeed * taichou) * 0.08f + base.transform.up * (jumpPower * taichou)) * 10f));
										}
									}
								}
								else if (damageTime > 0f)
								{
									if (seikaku <= 50f)
									{
										int num9 = UnityEngine.Random.Range(0, nakiGoeRankC.Length);
										kakegoeClip = nakiGoeRankC[num9];
									}
									else
									{
										int num10 = UnityEngine.Random.Range(0, nakiGoe.Length);
										kakegoeClip = nakiGoe[num10];
									}
									if (grounded)
									{
										rigidY.AddForce(((base.transform.forward * (moveSpeed * taichou) * 0.08f + base.transform.up * (jumpPower * taichou)) * 10f));
									}
								}
								else if (kanjouTime <= -1f || sutoresu >= 80f)
								{
									if (shazaiTime > 0f && UnityEngine.Random.Range(0, 2) == 1)
									{
										if (seikaku <= 50f)
										{
											DoushiteVoiceSelect();
										}
										else
										{
											GomenVoiceSelect();
										}
									}
									else if (bodyTemp >= 35f && UnityEngine.Random.Range(0, 2) == 1)
									{
										AtsuiVoiceSelect();
									}
									else if (bodyTemp <= 0f && UnityEngine.Random.Range(0, 2) == 1)
									{
										SamuiVoiceSelect();
									}
									else if (kaeshiteTime > 0f && UnityEngine.Random.Range(0, 2) == 1)
									{
										KaeshiteVoiceSelect();
									}
									else if (kuufukuTime <= 400f && eatTime <= 0f)
									{
										int num11 = UnityEngine.Random.Range(0, kuufukuKoe.Length);
										kakegoeClip = kuufukuKoe[num11];
									}
									else if (seikaku <= 50f)
									{
										int num12 = UnityEngine.Random.Range(0, nakiGoeRankC.Length);
										kakegoeClip = nakiGoeRankC[num12];
									}
									else
									{
										int num13 = UnityEngine.Random.Range(0, nakiGoe.Length);
										kakegoeClip = nakiGoe[num13];
									}
								}
								else if (unkoTime >= 550f)
								{
									int num14 = UnityEngine.Random.Range(0, ununVoice.Length);
									kakegoeClip = ununVoice[num14];
								}
								else if (peroperoTime > 0f || eatTime > 0f)
								{
									if (peroperoTarget != null && UnityEngine.Random.Range(0, 4) == 1)
									{
										if (peroperoTarget.tag == "Yukkuri")
										{
											if (myChild1 == peroperoTarget || myChild2 == peroperoTarget || myChild3 == peroperoTarget)
											{
												int num15 = UnityEngine.Random.Range(0, akachanOokiku.Length);
												kakegoeClip = akachanOokiku[num15];
											}
											else if (myImo1 == peroperoTarget || myImo2 == peroperoTarget || myImo3 == peroperoTarget)
											{
												int num16 = UnityEngine.Random.Range(0, imoutoOokiku.Length);
												kakegoeClip = imoutoOokiku[num16];
											}
											peroperoTarget.GetComponent<YukkuriMove2>().kimochiiTime += 8f;
										}
									}
									else if (eatTime <= 0f)
									{
										if (peroperoTarget != null || UnityEngine.Random.Range(0, 30) == 1)
										{
											kakegoeClip = peroperoVoice;
										}
									}
									else if (UnityEngine.Random.Range(0, 10) == 1)
									{
										if (lastFood == "Food_Cake(Clone)")
										{
											natsukiTime = 999f;
											if (seikaku00 <= 50f)
											{
												int num17 = UnityEngine.Random.Range(0, eatVoiceC_Cake.Length);
												kakegoeClip = eatVoiceC_Cake[num17];
											}
											else
											{
												int num18 = UnityEngine.Random.Range(0, eatVoice_Cake.Length);
												kakegoeClip = eatVoice_Cake[num18];
											}
										}
										else if (lastFood == "Food_Leaf(Clone)")
										{
											mazuiTime = 4f;
											if (seikaku00 <= 50f)
											{
												int num19 = UnityEngine.Random.Range(0, eatVoiceC_Mazui.Length);
												kakegoeClip = eatVoiceC_Mazui[num19];
											}
											else
											{
												int num20 = UnityEngine.Random.Range(0, eatVoice_Mazui.Length);
												kakegoeClip = eatVoice_Mazui[num20];
											}
										}
										else if (seikaku00 <= 50f)
										{
											int num21 = UnityEngine.Random.Range(0, eatVoiceC.Length);
											kakegoeClip = eatVoiceC[num21];
										}
										else
										{
											int num22 = UnityEngine.Random.Range(0, eatVoice.Length);
											kakegoeClip = eatVoice[num22];
										}
									}
								}
								else
								{
									if (kuufukuTime <= 400f)
									{
										int num23 = UnityEngine.Random.Range(0, kuufukuKoe.Length);
										kakegoeClip = kuufukuKoe[num23];
									}
									else if (helpTime > 0f)
									{
										if (targetObj != null && UnityEngine.Random.Range(0, 6) == 1)
										{
											if (myChild1 == targetObj || myChild2 == targetObj || myChild3 == targetObj)
											{
												kakegoeClip = ochibi;
											}
											else if (myMama == targetObj)
											{
												kakegoeClip = okaa;
											}
											else if (myPapa == targetObj)
											{
												kakegoeClip = otou;
											}
											else if (myKoibito == targetObj)
											{
												if (myKoibito.GetComponent<YukkuriMove2>().myType == 0)
												{
													kakegoeClip = reimuu;
												}
												else if (myKoibito.GetComponent<YukkuriMove2>().myType == 1)
												{
													kakegoeClip = marisaa;
												}
												else if (myKoibito.GetComponent<YukkuriMove2>().myType == 2)
												{
													kakegoeClip = arisuu;
												}
												else if (myKoibito.GetComponent<YukkuriMove2>().myType == 3)
												{
													kakegoeClip = pachurii;
												}
												else if (myKoibito.GetComponent<YukkuriMove2>().myType == 10)
												{
													kakegoeClip = chirunoo;
												}
												else if (myKoibito.GetComponent<YukkuriMove2>().myType == 20)
												{
													kakegoeClip = remiryaa;
												}
												else if (myKoibito.GetComponent<YukkuriMove2>().myType == 21)
												{
													kakegoeClip = frannn;
												}
											}
											else if (myAne1 == targetObj || myAne2 == targetObj || myAne3 == targetObj)
											{
												kakegoeClip = onee;
											}
											else if (myImo1 == targetObj || myImo2 == targetObj || myImo3 == targetObj)
											{
												kakegoeClip = imou;
											}
											else if (kanjouTime < 0f && kanjouTime >= -10f && UnityEngine.Random.Range(0, 3) == 1)
											{
												int num27 = UnityEngine.Random.Range(0, nakiGoe.Length);
												kakegoeClip = nakiGoe[num27];
											}
											else
											{
												int num28 = UnityEngine.Random.Range(0, shinpaiVoice.Length);
												kakegoeClip = shinpaiVoice[num28];
											}
										}
										else if (kanjouTime < 0f && kanjouTime >= -10f && UnityEngine.Random.Range(0, 3) == 1)
										{
											int num29 = UnityEngine.Random.Range(0, nakiGoe.Length);
											kakegoeClip = nakiGoe[num29];
										}
										else
										{
											int num30 = UnityEngine.Random.Range(0, shinpaiVoice.Length);
											kakegoeClip = shinpaiVoice[num30];
										}
									}
									else if (sleepTime < 400f)
									{
										if (healthTime <= 40f)
										{
											int num31 = UnityEngine.Random.Range(0, sekiVoice.Length);
											kakegoeClip = sekiVoice[num31];
										}
										else if (ninshinTime > 500f || (myKoibito != null && myKoibito.GetComponent<YukkuriMove2>().ninshinTime > 500f))
										{
											int num33 = UnityEngine.Random.Range(0, akachanDekita.Length);
											kakegoeClip = akachanDekita[num33];
										}
										else if ((UnityEngine.Random.Range(0, 6) == 1 && ninshinTime >= 10f) || (myKoibito != null && UnityEngine.Random.Range(0, 6) == 1 && myKoibito.GetComponent<YukkuriMove2>().ninshinTime >= 10f))
										{
											int num34 = UnityEngine.Random.Range(0, akachanOokiku.Length);
											kakegoeClip = akachanOokiku[num34];
										}
										else if (myMama != null && UnityEngine.Random.Range(0, 6) == 1 && myMama.GetComponent<YukkuriMove2>().ninshinTime >= 10f)
										{
											int num35 = UnityEngine.Random.Range(0, imoutoOokiku.Length);
											kakegoeClip = imoutoOokiku[num35];
										}
										else if (korokoroTime >= 20f)
										{
											talkObj = null;
											int num36 = UnityEngine.Random.Range(0, korokoroVoice.Length);
											kakegoeClip = korokoroVoice[num36];
											VoiceSphere("korokoro");
										}
										else if ((kimochiiTime > 0f || ((surisuriTime > 0f) && (UnityEngine.Random.Range(0, 3) == 0))))
										{
											if (seikaku <= 50f)
											{
												int num37 = UnityEngine.Random.Range(0, kimochiiVoiceC.Length);
												kakegoeClip = kimochiiVoiceC[num37];
											}
											else
											{
												int num38 = UnityEngine.Random.Range(0, kimochiiVoice.Length);
												kakegoeClip = kimochiiVoice[num38];
											}
										}
										else if ((targetObj != null && targetObj.tag == "Food") || ((targetObj != null && targetObj.tag == "Food") || (targetObj != null && targetObj.tag == "Yukkuri" && targetObj.transform.GetChild(0).childCount > childcount)))
										{
											if (talkObj != null)
											{
												talkObj = null;
											}
											if (targetObj != null && targetObj.tag == "Yukkuri" && targetObj.transform.GetChild(0).childCount > childcount)
											{
												int num39 = UnityEngine.Random.Range(0, gohanda.Length);
												kakegoeClip = gohanda[num39];
											}
											else if (targetObj.name == "Food_Leaf(Clone)")
											{
												int num40 = UnityEngine.Random.Range(0, gohanda_Leaf.Length);
												kakegoeClip = gohanda_Leaf[num40];
											}
											else if (targetObj.name == "Food_Cake(Clone)")
											{
												if (damageTime <= 0f)
												{
													sleepTime -= Time.deltaTime * 2f;
													uramiObj = null;
													ikariTime = 0f;
													aijouTime = 999f;
													kanjouTime = 999f;
												}
												int num41 = UnityEngine.Random.Range(0, gohanda_Cake.Length);
												kakegoeClip = gohanda_Cake[num41];
											}
											else
											{
												int num42 = UnityEngine.Random.Range(0, gohanda.Length);
												kakegoeClip = gohanda[num42];
											}
										}
										else if ((targetObj != null && targetObj.tag == "Enemy") || ((uramiObj != null && UnityEngine.Random.Range(0, 2) == 0)))
										{
											if (talkObj != null)
											{
												talkObj = null;
											}
											int num43 = UnityEngine.Random.Range(0, darekairu.Length);
											kakegoeClip = darekairu[num43];
										}
										else if (osoraFlag || rope)
										{
											if (UnityEngine.Random.Range(0, 2) == 1)
											{
												int num44 = UnityEngine.Random.Range(0, osoraVoice.Length);
												kakegoeClip = osoraVoice[num44];
											}
											else
											{
												if (seikaku <= 50f)
												{
													int num45 = UnityEngine.Random.Range(0, yorokobiRankC.Length - 1);
													if (aijouTime >= 150f && UnityEngine.Random.Range(0, 10) == 1)
													{
														num45 = yorokobiRankC.Length - 1;
													}
													kakegoeClip = yorokobiRankC[num45];
												}
												else
												{
													int num46 = UnityEngine.Random.Range(0, yorokobi.Length - 1);
													if (aijouTime >= 150f && UnityEngine.Random.Range(0, 10) == 1)
													{
														num46 = yorokobi.Length - 1;
													}
													kakegoeClip = yorokobi[num46];
												}
											}
										}
										else if (talkObj != null)
										{
											if (surisuriTime > 0f && UnityEngine.Random.Range(0, 2) == 1)
											{
												int num47 = UnityEngine.Random.Range(0, surisuriGoe.Length);
												kakegoeClip = surisuriGoe[num47];
											}
											else if (talkObj == Camera.main.gameObject && UnityEngine.Random.Range(0, 2) == 1)
											{
												if (yukkuriSpawn.todSky.Cycle.Hour >= 6 && yukkuriSpawn.todSky.Cycle.Hour < 10)
												{
													int num48 = UnityEngine.Random.Range(0, ningenOhayou.Length);
													kakegoeClip = ningenOhayou[num48];
												}
												else if (yukkuriSpawn.todSky.Cycle.Hour >= 10 && yukkuriSpawn.todSky.Cycle.Hour < 18)
												{
													int num49 = UnityEngine.Random.Range(0, ningenKonichiwa.Length);
													kakegoeClip = ningenKonichiwa[num49];
												}
												else
												{
													int num50 = UnityEngine.Random.Range(0, ningenKonbanwa.Length);
													kakegoeClip = ningenKonbanwa[num50];
												}
											}
											else
											{
												int num51 = UnityEngine.Random.Range(0, asoboVoice.Length);
												kakegoeClip = asoboVoice[num51];
											}
										}
										else if (surisuriTime > 0f)
										{
											int num52 = UnityEngine.Random.Range(0, surisuriGoe.Length);
											kakegoeClip = surisuriGoe[num52];
										}
										else if (aijouTime >= 100f)
										{
											if (targetObj != null && UnityEngine.Random.Range(0, 6) == 1)
											{
												if (myChild1 == targetObj || myChild2 == targetObj || myChild3 == targetObj)
												{
													kakegoeClip = ochibi;
												}
												else if (myMama == targetObj)
												{
													kakegoeClip = okaa;
												}
												else if (myPapa == targetObj)
												{
													kakegoeClip = otou;
												}
												else if (myKoibito == targetObj)
												{
													if (myKoibito.GetComponent<YukkuriMove2>().myType == 0)
													{
														kakegoeClip = reimuu;
													}
													else if (myKoibito.GetComponent<YukkuriMove2>().myType == 1)
													{
														kakegoeClip = marisaa;
													}
													else if (myKoibito.GetComponent<YukkuriMove2>().myType == 2)
													{
														kakegoeClip = arisuu;
													}
													else if (myKoibito.GetComponent<YukkuriMove2>().myType == 3)
													{
														kakegoeClip = pachurii;
													}
													else if (myKoibito.GetComponent<YukkuriMove2>().myType == 10)
													{
														kakegoeClip = chirunoo;
													}
													else if (myKoibito.GetComponent<YukkuriMove2>().myType == 20)
													{
														kakegoeClip = remiryaa;
													}
													else if (myKoibito.GetComponent<YukkuriMove2>().myType == 21)
													{
														kakegoeClip = frannn;
													}
												}
												else if (myAne1 == targetObj || myAne2 == targetObj || myAne3 == targetObj)
												{
													kakegoeClip = onee;
												}
												else if (myImo1 == targetObj || myImo2 == targetObj || myImo3 == targetObj)
												{
													kakegoeClip = imou;
												}
												else if (seikaku <= 50f)
												{
													int num53 = UnityEngine.Random.Range(0, yorokobiRankC.Length - 1);
													if (aijouTime >= 150f && UnityEngine.Random.Range(0, 10) == 1)
													{
														num53 = yorokobiRankC.Length - 1;
													}
													kakegoeClip = yorokobiRankC[num53];
												}
												else
												{
													int num54 = UnityEngine.Random.Range(0, yorokobi.Length - 1);
													if (aijouTime >= 150f && UnityEngine.Random.Range(0, 10) == 1)
													{
														num54 = yorokobi.Length - 1;
													}
													kakegoeClip = yorokobi[num54];
												}

											}
											else if (seikaku <= 50f)
											{
												int num55 = UnityEngine.Random.Range(0, yorokobiRankC.Length - 1);
												if (aijouTime >= 150f && UnityEngine.Random.Range(0, 10) == 1)
												{
													num55 = yorokobiRankC.Length - 1;
												}
												kakegoeClip = yorokobiRankC[num55];
											}
											else
											{
												int num56 = UnityEngine.Random.Range(0, yorokobi.Length - 1);
												if (aijouTime >= 150f && UnityEngine.Random.Range(0, 10) == 1)
												{
													num56 = yorokobi.Length - 1;
												}
												kakegoeClip = yorokobi[num56];
											}
										}
										else if (targetObj != null && UnityEngine.Random.Range(0, 6) == 1)
										{
											if (myChild1 == targetObj || myChild2 == targetObj || myChild3 == targetObj)
											{
												kakegoeClip = ochibi;
											}
											else if (myMama == targetObj)
											{
												kakegoeClip = okaa;
											}
											else if (myPapa == targetObj)
											{
												kakegoeClip = otou;
											}
											else if (myKoibito == targetObj)
											{
												if (myKoibito.GetComponent<YukkuriMove2>().myType == 0)
												{
													kakegoeClip = reimuu;
												}
												else if (myKoibito.GetComponent<YukkuriMove2>().myType == 1)
												{
													kakegoeClip = marisaa;
												}
												else if (myKoibito.GetComponent<YukkuriMove2>().myType == 2)
												{
													kakegoeClip = arisuu;
												}
												else if (myKoibito.GetComponent<YukkuriMove2>().myType == 3)
												{
													kakegoeClip = pachurii;
												}
												else if (myKoibito.GetComponent<YukkuriMove2>().myType == 10)
												{
													kakegoeClip = chirunoo;
												}
												else if (myKoibito.GetComponent<YukkuriMove2>().myType == 20)
												{
													kakegoeClip = remiryaa;
												}
												else if (myKoibito.GetComponent<YukkuriMove2>().myType == 21)
												{
													kakegoeClip = frannn;
												}
											}
											else if (myAne1 == targetObj || myAne2 == targetObj || myAne3 == targetObj)
											{
												kakegoeClip = onee;
											}
											else if (myImo1 == targetObj || myImo2 == targetObj || myImo3 == targetObj)
											{
												kakegoeClip = imou;
											}
											else if (seikaku <= 50f)
											{
												int num57 = UnityEngine.Random.Range(0, kakegoeRankC.Length);
												kakegoeClip = kakegoeRankC[num57];
											}
											else
											{
												int num58 = UnityEngine.Random.Range(0, kakegoe.Length);
												kakegoeClip = kakegoe[num58];
											}
										}
										else if (seikaku <= 50f)
										{
											int num59 = UnityEngine.Random.Range(0, kakegoeRankC.Length);
											kakegoeClip = kakegoeRankC[num59];
										}
										else
										{
											int num60 = UnityEngine.Random.Range(0, kakegoe.Length);
											kakegoeClip = kakegoe[num60];
										}
									}
								}
							}
							mustVoice = 0;
						}
					}
				}
				else
				{
					if (!audioS.isPlaying)
					{
						if (UnityEngine.Random.Range(0, 15) == 1)
						{
							if (unkoTime >= 550f)
							{
								int num24 = UnityEngine.Random.Range(0, ununVoice.Length);
								kakegoeClip = ununVoice[num24];
							}
							else if (sutoresu < 85f)
							{
								int num25 = UnityEngine.Random.Range(0, ikareVoice.Length - 5);
								kakegoeClip = ikareVoice[num25];
							}
							else
							{
								int num26 = UnityEngine.Random.Range(5, ikareVoice.Length);
								kakegoeClip = ikareVoice[num26];
							}
						}
					}
				}
			}
		}
	}
	void Voice()
	{
		if (kakegoeClip == null)
		{
			return;
		}
		voiceClip = kakegoeClip;
		kakegoeClip = null;
		VoicePlay();
	}

	void VoicePlay()
	{
		if (healthTime <= 50f && Array.IndexOf(sekiVoice, voiceClip) < 0)
		{
			return;
		}
		audioS.clip = voiceClip;
		if (ninshinType == 0)
		{
			audioS.pitch = 1f * (1.15f - taichou * 0.1f);
			if (audioS.pitch < 0.65f)
			{
				audioS.pitch = 0.65f;
			}
		}
		else
		{
			audioS.pitch = 1f * (1.3f - taichou * 0.1f);
			if (audioS.pitch < 0.75f)
			{
				audioS.pitch = 0.75f;
			}
		}
		if (transform.parent == Camera.main.transform || talkObj != null)
		{
			audioS.volume = 0.7f;
		}
		else
		{
			audioS.volume = 0.7f;
		}
		if (onaraPos.childCount > 0 || (healthTime >= 40f && kanjouTime < 0f))
		{
			audioS.minDistance = 1f + taichou * 10f;
		}
		else
		{
			audioS.minDistance = 1f + taichou * 3f;
		}

		if (myType < 10 && swimTime <= 0f)
		{
			RaycastHit hit;
			if (!Physics.SphereCast(base.transform.position + Vector3.up * (taichou / 2f), taichou/3f, Vector3.down, out hit, base.transform.localScale.x * 2f, whatGround))
			{
				var num = UnityEngine.Random.Range(0, osoraVoice.Length);
				audioS.clip = osoraVoice[num];
			}
		}
		audioS.Play();
		talkTime = 0f;
	}

	void Kuufuku()
	{
		if (sleepTime < 490f)
		{
			kuufukuTime -= Time.deltaTime / 4f;
			if (kuufukuTime <= 400f)
			{
				float num = moveSpeed * taichou;
				float num2 = jumpPower * taichou;
				if (nowHatNumber >= 70 && nowHatNumber <= 77)
				{
					num = 10f * taichou;
					num2 = 6f * taichou;
				}
				if (healthTime <= 40f)
				{
					num /= 2f;
					num2 /= 2f;
				}
				if (num < 0.1f)
				{
					num = 0.1f;
				}
				if (num2 < 0.1f)
				{
					num2 = 0.1f;
				}
				num *= 1.4f;
				num2 *= 1.4f;
				if (kuufukuTime >= 300f)
				{
					kanjouTime = -10f;
					if (UnityEngine.Random.Range(0, 50) == 1)
					{
						if (grounded)
						{
							rigidY.AddForce(Vector3.up * num2 * 2f);
						}
						KakegoeSelect();
					}
				}
				else if (kuufukuTime >= 200f)
				{
					kanjouTime = -20f;
					if (UnityEngine.Random.Range(0, 20) == 1)
					{
						if (grounded)
						{
							rigidY.AddForce(Vector3.up * num2 * 2f);
						}
						KakegoeSelect();
					}
				}
				else if (kuufukuTime >= 100f)
				{
					kanjouTime = -40f;
					if (UnityEngine.Random.Range(0, 100) == 1)
					{
						if (grounded)
						{
							rigidY.AddForce(Vector3.up * num2 * 1f);
						}
						KakegoeSelect();
					}
				}
				else
				{
					kanjouTime = -60f;
					if (UnityEngine.Random.Range(0, 100) == 1)
					{
						KakegoeSelect();
					}
				}
				if (kuufukuTime < 0f)
				{
					kuufukuTime = 0f;
				}
				if (aijouTime >= 0f)
				{
					aijouTime = 0f;
				}
			}
			else if (kuufukuTime > 1800f)
			{
				kuufukuTime = 1800f;
			}
		}
	}
}
