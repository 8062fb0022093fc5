/*
 * Chooses, plays and paces the creature's voice clips, and runs down its hunger. KakegoeSelect
 * reads mood, health, hunger, family links and targets, then stores one clip in kakegoeClip; it
 * plays nothing itself, though some branches also hop or change mood fields. Voice later moves a
 * queued kakegoeClip into voiceClip, clears the queue and calls VoicePlay. VoicePlay sets pitch,
 * volume and range from body size and may swap in an airborne clip. Kuufuku lowers kuufukuTime,
 * sets a negative kanjouTime for each hunger tier and randomly calls KakegoeSelect, so hunger
 * voices go through the same selection path.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using NAudio.Wave;

public partial class YukkuriMove2 : MonoBehaviour
{
	/// <summary>
	/// Picks a clip into kakegoeClip by a fixed priority: a cough when unhealthy, then, at stress
	/// below 80, a chance roll, then birth, song, smell, anger, damage, sadness, toilet, licking or
	/// eating, and last the calm branches. A branch whose inner conditions all fail leaves
	/// kakegoeClip as it was, so a clip queued earlier and not yet played by Voice survives.
	/// Random.Range with int bounds excludes the upper bound, so Range(0, 6) == 1 is a one-in-six
	/// roll.
	/// </summary>
	public void KakegoeSelect()
	{
		// There are three ways in, and each needs audioS. An uncaptured creature without ikareFlag
		// and with jumyouTime above 50 may pick even while a clip is playing. An enraged one picks
		// only when silent and with sleepTime below 400. One with jumyouTime at or below 50 picks
		// only when silent.
		if ((audioS != null && captureTime <= 0f && !ikareFlag && jumyouTime > 50f)
			|| (audioS != null && ikareFlag && !audioS.isPlaying && sleepTime < 400f)
			|| (audioS != null && !audioS.isPlaying && jumyouTime <= 50f))
		{
			// Coughing outranks every mood at healthTime 50 or less. VoicePlay also drops any
			// non-cough clip in that range, so any other choice would not be heard.
			if (healthTime <= 50f)
			{
				kakegoeClip = sekiVoice[UnityEngine.Random.Range(0, sekiVoice.Length)];
			}
			else
			{
				// Below stress 80 the full mood tree runs. At 80 or more only the silent-time roll
				// in the else branch runs.
				if (sutoresu < 80f)
				{
					// Having a conversation partner doubles the chance to speak: one in three with
					// talkObj set, one in six without.
					if (talkObj == null && UnityEngine.Random.Range(0, 6) == 1 || talkObj != null && UnityEngine.Random.Range(0, 3) == 1)
					{
						// A clip that is already playing is only cut off when mustVoice is 1, or
						// by a one-in-ten roll past its halfway point while songTime is below 60.
						if (!audioS.isPlaying || mustVoice == 1 || (songTime < 60f && UnityEngine.Random.Range(0, 10) == 1 && audioS.isPlaying && audioS.time > audioS.clip.length / 2f))
						{
							// Birth is close while ninshinTime is strictly between 0 and 60, and
							// it outranks every other mood here.
							if (ninshinTime > 0f && ninshinTime < 60f)
							{
								kakegoeClip = umareruVoice[UnityEngine.Random.Range(0, umareruVoice.Length)];

							}
							else
							{
								if (songTime >= 60f)
								{
									// In this method, seikaku at or below 50 selects the RankC or
									// C variant of a set. The eating branch uses seikaku00 for the
									// same split.
									if (seikaku <= 50f)
									{
										kakegoeClip = songVoiceC[UnityEngine.Random.Range(0, songVoiceC.Length)];
									}
									else
									{
										kakegoeClip = songVoiceA[UnityEngine.Random.Range(0, songVoiceA.Length)];
									}
								}
								else if (kusaitime > 0f && damageTime <= 0f)
								{
									kakegoeClip = kusaiVoice[UnityEngine.Random.Range(0, kusaiVoice.Length)];
								}
								else if (ikariTime > 0f && damageTime <= 0f)
								{
									// Inside anger, each listed reason gets a coin flip in turn.
									// So an apology, a nearby helper, heat, cold and kaeshite come
									// before the generic anger and darekairu clips.
									if (shazaiTime > 0f && UnityEngine.Random.Range(0, 2) == 1)
									{
										DoushiteVoiceSelect();
									}
									else if (helpObj != null && UnityEngine.Random.Range(0, 2) == 1)
									{
										kakegoeClip = chuuiVoice[UnityEngine.Random.Range(0, chuuiVoice.Length)];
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
												kakegoeClip = ikariKoeRankC[UnityEngine.Random.Range(0, ikariKoeRankC.Length)];
											}
											else
											{
												kakegoeClip = ikariKoe[UnityEngine.Random.Range(0, ikariKoe.Length)];
											}
										}
										else
										{
											kakegoeClip = darekairu[UnityEngine.Random.Range(0, darekairu.Length)];
										}
										// An angry outburst also hops forward, but only when
										// grounded. The force is (forward * moveSpeed * taichou *
										// 0.08 + up * jumpPower * taichou) * 10. With moveSpeed 5,
										// jumpPower 3 and taichou 1 that is 4 forward and 30 up.
										if (grounded)
										{
											rigidY.AddForce(((transform.forward * (moveSpeed * taichou) * 0.08f + transform.up * (jumpPower * taichou)) * 10f));
										}
									}
								}
								else if (damageTime > 0f)
								{
									if (seikaku <= 50f)
									{
										kakegoeClip = nakiGoeRankC[UnityEngine.Random.Range(0, nakiGoeRankC.Length)];
									}
									else
									{
										kakegoeClip = nakiGoe[UnityEngine.Random.Range(0, nakiGoe.Length)];
									}
									// This is the same grounded hop as in the anger branch.
									if (grounded)
									{
										rigidY.AddForce(((transform.forward * (moveSpeed * taichou) * 0.08f + transform.up * (jumpPower * taichou)) * 10f));
									}
								}
								else if (kanjouTime <= -1f || sutoresu >= 80f)
								{
									// A negative kanjouTime leads here, and Kuufuku sets one while
									// the creature is hungry. Sutoresu cannot reach 80 inside this
									// enclosing branch, so kanjouTime alone decides. Hunger clips
									// come only after the apology, heat, cold and kaeshite rolls.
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
										kakegoeClip = kuufukuKoe[UnityEngine.Random.Range(0, kuufukuKoe.Length)];
									}
									else if (seikaku <= 50f)
									{
										kakegoeClip = nakiGoeRankC[UnityEngine.Random.Range(0, nakiGoeRankC.Length)];
									}
									else
									{
										kakegoeClip = nakiGoe[UnityEngine.Random.Range(0, nakiGoe.Length)];
									}
								}
								else if (unkoTime >= 550f)
								{
									kakegoeClip = ununVoice[UnityEngine.Random.Range(0, ununVoice.Length)];
								}
								else if (peroperoTime > 0f || eatTime > 0f)
								{
									// On a one-in-four roll with a target, a licked child or
									// younger sibling gets a growth clip. Any Yukkuri-tagged
									// target gains 8 kimochiiTime, even one outside the family,
									// whose clip stays unchanged.
									if (peroperoTarget != null && UnityEngine.Random.Range(0, 4) == 1)
									{
										if (peroperoTarget.tag == "Yukkuri")
										{
											if (myChild1 == peroperoTarget || myChild2 == peroperoTarget || myChild3 == peroperoTarget)
											{
												kakegoeClip = akachanOokiku[UnityEngine.Random.Range(0, akachanOokiku.Length)];
											}
											else if (myImo1 == peroperoTarget || myImo2 == peroperoTarget || myImo3 == peroperoTarget)
											{
												kakegoeClip = imoutoOokiku[UnityEngine.Random.Range(0, imoutoOokiku.Length)];
											}
											peroperoTarget.GetComponent<YukkuriMove2>().kimochiiTime += 8f;
										}
									}
									else if (eatTime <= 0f)
									{
										// Plain licking speaks whenever a target is present, and
										// otherwise only one time in thirty.
										if (peroperoTarget != null || UnityEngine.Random.Range(0, 30) == 1)
										{
											kakegoeClip = peroperoVoice;
										}
									}
									else if (UnityEngine.Random.Range(0, 10) == 1)
									{
										// Eating speaks one time in ten, chosen by lastFood's
										// instance name. Besides choosing a clip, cake sets
										// natsukiTime to 999 and leaf sets mazuiTime to 4.
										if (lastFood == "Food_Cake(Clone)")
										{
											natsukiTime = 999f;
											if (seikaku00 <= 50f)
											{
												kakegoeClip = eatVoiceC_Cake[UnityEngine.Random.Range(0, eatVoiceC_Cake.Length)];
											}
											else
											{
												kakegoeClip = eatVoice_Cake[UnityEngine.Random.Range(0, eatVoice_Cake.Length)];
											}
										}
										else if (lastFood == "Food_Leaf(Clone)")
										{
											mazuiTime = 4f;
											if (seikaku00 <= 50f)
											{
												kakegoeClip = eatVoiceC_Mazui[UnityEngine.Random.Range(0, eatVoiceC_Mazui.Length)];
											}
											else
											{
												kakegoeClip = eatVoice_Mazui[UnityEngine.Random.Range(0, eatVoice_Mazui.Length)];
											}
										}
										else if (seikaku00 <= 50f)
										{
											kakegoeClip = eatVoiceC[UnityEngine.Random.Range(0, eatVoiceC.Length)];
										}
										else
										{
											kakegoeClip = eatVoice[UnityEngine.Random.Range(0, eatVoice.Length)];
										}
									}
								}
								else
								{
									// The calm branches go in this order: hunger at kuufukuTime
									// 400 or less, helping, and then, while sleepTime is below
									// 400, the social and target-driven choices.
									if (kuufukuTime <= 400f)
									{
										kakegoeClip = kuufukuKoe[UnityEngine.Random.Range(0, kuufukuKoe.Length)];
									}
									else if (helpTime > 0f)
									{
										// On a one-in-six roll, a known relative or partner is
										// addressed with a single name clip. Other targets and
										// failed rolls fall through to the crying or worried
										// voices.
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
												// The partner's myType picks the name clip. Types
												// other than 0, 1, 2, 3, 10, 20 and 21 leave
												// kakegoeClip unchanged.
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
												kakegoeClip = nakiGoe[UnityEngine.Random.Range(0, nakiGoe.Length)];
											}
											else
											{
												kakegoeClip = shinpaiVoice[UnityEngine.Random.Range(0, shinpaiVoice.Length)];
											}
										}
										else if (kanjouTime < 0f && kanjouTime >= -10f && UnityEngine.Random.Range(0, 3) == 1)
										{
											kakegoeClip = nakiGoe[UnityEngine.Random.Range(0, nakiGoe.Length)];
										}
										else
										{
											kakegoeClip = shinpaiVoice[UnityEngine.Random.Range(0, shinpaiVoice.Length)];
										}
									}
									else if (sleepTime < 400f)
									{
										if (healthTime <= 40f)
										{
											kakegoeClip = sekiVoice[UnityEngine.Random.Range(0, sekiVoice.Length)];
										}
										else if (ninshinTime > 500f || (myKoibito != null && myKoibito.GetComponent<YukkuriMove2>().ninshinTime > 500f))
										{
											kakegoeClip = akachanDekita[UnityEngine.Random.Range(0, akachanDekita.Length)];
										}
										else if ((UnityEngine.Random.Range(0, 6) == 1 && ninshinTime >= 10f) || (myKoibito != null && UnityEngine.Random.Range(0, 6) == 1 && myKoibito.GetComponent<YukkuriMove2>().ninshinTime >= 10f))
										{
											kakegoeClip = akachanOokiku[UnityEngine.Random.Range(0, akachanOokiku.Length)];
										}
										else if (myMama != null && UnityEngine.Random.Range(0, 6) == 1 && myMama.GetComponent<YukkuriMove2>().ninshinTime >= 10f)
										{
											kakegoeClip = imoutoOokiku[UnityEngine.Random.Range(0, imoutoOokiku.Length)];
										}
										else if (korokoroTime >= 20f)
										{
											// Rolling clears the conversation partner and calls
											// VoiceSphere with "korokoro" as well as choosing the
											// clip.
											talkObj = null;
											kakegoeClip = korokoroVoice[UnityEngine.Random.Range(0, korokoroVoice.Length)];
											VoiceSphere("korokoro");
										}
										else if ((kimochiiTime > 0f || ((surisuriTime > 0f) && (UnityEngine.Random.Range(0, 3) == 0))))
										{
											if (seikaku <= 50f)
											{
												kakegoeClip = kimochiiVoiceC[UnityEngine.Random.Range(0, kimochiiVoiceC.Length)];
											}
											else
											{
												kakegoeClip = kimochiiVoice[UnityEngine.Random.Range(0, kimochiiVoice.Length)];
											}
										}
										else if ((targetObj != null && targetObj.tag == "Food") || ((targetObj != null && targetObj.tag == "Food") || (targetObj != null && targetObj.tag == "Yukkuri" && targetObj.transform.GetChild(0).childCount > childcount)))
										{
											// Spotting food or a Yukkuri carrying extra children
											// ends any conversation.
											if (talkObj != null)
											{
												talkObj = null;
											}
											if (targetObj != null && targetObj.tag == "Yukkuri" && targetObj.transform.GetChild(0).childCount > childcount)
											{
												kakegoeClip = gohanda[UnityEngine.Random.Range(0, gohanda.Length)];
											}
											else if (targetObj.name == "Food_Leaf(Clone)")
											{
												kakegoeClip = gohanda_Leaf[UnityEngine.Random.Range(0, gohanda_Leaf.Length)];
											}
											else if (targetObj.name == "Food_Cake(Clone)")
											{
												// Seeing cake while undamaged calms the creature at
												// once. Grudge and anger are cleared, aijouTime and
												// kanjouTime jump to 999, and sleepTime drops by
												// twice the frame time.
												if (damageTime <= 0f)
												{
													sleepTime -= Time.deltaTime * 2f;
													uramiObj = null;
													ikariTime = 0f;
													aijouTime = 999f;
													kanjouTime = 999f;
												}
												kakegoeClip = gohanda_Cake[UnityEngine.Random.Range(0, gohanda_Cake.Length)];
											}
											else
											{
												kakegoeClip = gohanda[UnityEngine.Random.Range(0, gohanda.Length)];
											}
										}
										else if ((targetObj != null && targetObj.tag == "Enemy") || ((uramiObj != null && UnityEngine.Random.Range(0, 2) == 0)))
										{
											if (talkObj != null)
											{
												talkObj = null;
											}
											kakegoeClip = darekairu[UnityEngine.Random.Range(0, darekairu.Length)];
										}
										else if (osoraFlag || rope)
										{
											if (UnityEngine.Random.Range(0, 2) == 1)
											{
												kakegoeClip = osoraVoice[UnityEngine.Random.Range(0, osoraVoice.Length)];
											}
											else
											{
												if (seikaku <= 50f)
												{
													// The last entry of yorokobiRankC is held back. The
													// normal pick covers indexes 0 to Length - 2, and
													// the last plays only with aijouTime at 150 or more
													// and a one-in-ten roll. With 6 clips, indexes 0 to
													// 4 are normal and 5 is the rare one.
													int index = UnityEngine.Random.Range(0, yorokobiRankC.Length - 1);
													if (aijouTime >= 150f && UnityEngine.Random.Range(0, 10) == 1)
													{
														index = yorokobiRankC.Length - 1;
													}
													kakegoeClip = yorokobiRankC[index];
												}
												else
												{
													int index = UnityEngine.Random.Range(0, yorokobi.Length - 1);
													if (aijouTime >= 150f && UnityEngine.Random.Range(0, 10) == 1)
													{
														index = yorokobi.Length - 1;
													}
													kakegoeClip = yorokobi[index];
												}
											}
										}
										else if (talkObj != null)
										{
											if (surisuriTime > 0f && UnityEngine.Random.Range(0, 2) == 1)
											{
												kakegoeClip = surisuriGoe[UnityEngine.Random.Range(0, surisuriGoe.Length)];
											}
											else if (talkObj == Camera.main.gameObject && UnityEngine.Random.Range(0, 2) == 1)
											{
												// A greeting toward the camera follows the sky cycle
												// hour. Hours 6 to 9 pick ningenOhayou, 10 to 17
												// pick ningenKonichiwa, and every other hour picks
												// ningenKonbanwa.
												if (yukkuriSpawn.todSky.Cycle.Hour >= 6 && yukkuriSpawn.todSky.Cycle.Hour < 10)
												{
													kakegoeClip = ningenOhayou[UnityEngine.Random.Range(0, ningenOhayou.Length)];
												}
												else if (yukkuriSpawn.todSky.Cycle.Hour >= 10 && yukkuriSpawn.todSky.Cycle.Hour < 18)
												{
													kakegoeClip = ningenKonichiwa[UnityEngine.Random.Range(0, ningenKonichiwa.Length)];
												}
												else
												{
													kakegoeClip = ningenKonbanwa[UnityEngine.Random.Range(0, ningenKonbanwa.Length)];
												}
											}
											else
											{
												kakegoeClip = asoboVoice[UnityEngine.Random.Range(0, asoboVoice.Length)];
											}
										}
										else if (surisuriTime > 0f)
										{
											kakegoeClip = surisuriGoe[UnityEngine.Random.Range(0, surisuriGoe.Length)];
										}
										else if (aijouTime >= 100f)
										{
											// With aijouTime at 100 or more, a one-in-six roll
											// names a relative target. Other targets and failed
											// rolls get the joy set with its rare last clip.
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
													int index = UnityEngine.Random.Range(0, yorokobiRankC.Length - 1);
													if (aijouTime >= 150f && UnityEngine.Random.Range(0, 10) == 1)
													{
														index = yorokobiRankC.Length - 1;
													}
													kakegoeClip = yorokobiRankC[index];
												}
												else
												{
													int index = UnityEngine.Random.Range(0, yorokobi.Length - 1);
													if (aijouTime >= 150f && UnityEngine.Random.Range(0, 10) == 1)
													{
														index = yorokobi.Length - 1;
													}
													kakegoeClip = yorokobi[index];
												}

											}
											else if (seikaku <= 50f)
											{
												int index = UnityEngine.Random.Range(0, yorokobiRankC.Length - 1);
												if (aijouTime >= 150f && UnityEngine.Random.Range(0, 10) == 1)
												{
													index = yorokobiRankC.Length - 1;
												}
												kakegoeClip = yorokobiRankC[index];
											}
											else
											{
												int index = UnityEngine.Random.Range(0, yorokobi.Length - 1);
												if (aijouTime >= 150f && UnityEngine.Random.Range(0, 10) == 1)
												{
													index = yorokobi.Length - 1;
												}
												kakegoeClip = yorokobi[index];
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
												kakegoeClip = kakegoeRankC[UnityEngine.Random.Range(0, kakegoeRankC.Length)];
											}
											else
											{
												kakegoeClip = kakegoe[UnityEngine.Random.Range(0, kakegoe.Length)];
											}
										}
										else if (seikaku <= 50f)
										{
											kakegoeClip = kakegoeRankC[UnityEngine.Random.Range(0, kakegoeRankC.Length)];
										}
										else
										{
											kakegoeClip = kakegoe[UnityEngine.Random.Range(0, kakegoe.Length)];
										}
									}
								}
							}
							// mustVoice is cleared on every pass that gets past the play check,
							// even when no branch set a clip, so a forced voice is a one-shot
							// request.
							mustVoice = 0;
						}
					}
				}
				else
				{
					// At stress 80 or more, only a silent creature speaks, and only one time in
					// fifteen.
					if (!audioS.isPlaying)
					{
						if (UnityEngine.Random.Range(0, 15) == 1)
						{
							if (unkoTime >= 550f)
							{
								kakegoeClip = ununVoice[UnityEngine.Random.Range(0, ununVoice.Length)];
							}
							else if (sutoresu < 85f)
							{
								// ikareVoice is split by stress. Below 85 the pick comes from
								// indexes 0 to Length - 6, and at 85 or more from 5 to Length - 1.
								// With 10 clips that is 0–4 and 5–9.
								kakegoeClip = ikareVoice[UnityEngine.Random.Range(0, ikareVoice.Length - 5)];
							}
							else
							{
								kakegoeClip = ikareVoice[UnityEngine.Random.Range(5, ikareVoice.Length)];
							}
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Voice empties the queue: kakegoeClip is cleared before playing, so each selection plays at
	/// most once. A null queue means nothing happens.
	/// </summary>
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
		// While healthTime is 50 or less, any clip not in sekiVoice is dropped without sound.
		// Voice has already cleared the queue, so that clip is lost.
		if (healthTime <= 50f && Array.IndexOf(sekiVoice, voiceClip) < 0)
		{
			return;
		}
		audioS.clip = voiceClip;
		// Pitch falls as taichou grows. ninshinType 0 gives 1.15 - 0.1 * taichou with a floor of
		// 0.65; any other type gives 1.3 - 0.1 * taichou with a floor of 0.75. Taichou 1 gives
		// 1.05 or 1.2, and taichou 6 gives 0.55 raised to 0.65, or 0.7 raised to 0.75.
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
		// The distance where the sound starts to fade grows with size. It is 1 + 10 * taichou when
		// onaraPos has children or a creature with healthTime 40 or more has a negative
		// kanjouTime, and 1 + 3 * taichou otherwise. Taichou 1 gives 11 versus 4.
		if (onaraPos.childCount > 0 || (healthTime >= 40f && kanjouTime < 0f))
		{
			audioS.minDistance = 1f + taichou * 10f;
		}
		else
		{
			audioS.minDistance = 1f + taichou * 3f;
		}

		// Types below 10 that are not swimming check for ground with a sphere cast on whatGround.
		// It starts half a taichou above the position, has radius taichou / 3 and reaches
		// localScale.x * 2 down. No hit means airborne, and a random osoraVoice clip replaces the
		// queued one; this runs after the health check, so it can replace a cough too.
		if (myType < 10 && swimTime <= 0f)
		{
			RaycastHit hit;
			if (!Physics.SphereCast(transform.position + Vector3.up * (taichou / 2f), taichou/3f, Vector3.down, out hit, transform.localScale.x * 2f, whatGround))
			{
				audioS.clip = osoraVoice[UnityEngine.Random.Range(0, osoraVoice.Length)];
			}
		}
		audioS.Play();
		// talkTime restarts from 0 each time a clip is played.
		talkTime = 0f;
	}

	/// <summary>
	/// Hunger ticks only while sleepTime is below 490, at a quarter unit per second of deltaTime,
	/// so falling from 400 to 0 takes 1600 seconds.
	/// </summary>
	void Kuufuku()
	{
		if (sleepTime < 490f)
		{
			kuufukuTime -= Time.deltaTime / 4f;
			if (kuufukuTime <= 400f)
			{
				// The hop strength starts as jumpPower * taichou, or 6 * taichou for nowHatNumber
				// 70 to 77. It is halved at healthTime 40 or less, floored at 0.1 and multiplied
				// by 1.4. With jumpPower 3, taichou 1 and healthTime 30, that gives 3, then 1.5,
				// then 2.1.
				float speed = moveSpeed * taichou;
				float jump = jumpPower * taichou;
				if (nowHatNumber >= 70 && nowHatNumber <= 77)
				{
					speed = 10f * taichou;
					jump = 6f * taichou;
				}
				if (healthTime <= 40f)
				{
					speed /= 2f;
					jump /= 2f;
				}
				if (speed < 0.1f)
				{
					speed = 0.1f;
				}
				if (jump < 0.1f)
				{
					jump = 0.1f;
				}
				speed *= 1.4f;
				jump *= 1.4f;
				// Each hunger tier sets kanjouTime and a chance to speak. 300–400 sets -10 and
				// speaks one time in fifty with a double hop; 200–300 sets -20, one in twenty,
				// with a double hop. 100–200 sets -40, one in a hundred, with a single hop; below
				// 100 sets -60, one in a hundred, with no hop. kanjouTime is set before
				// KakegoeSelect, so the call lands in its negative-kanjouTime branch.
				if (kuufukuTime >= 300f)
				{
					kanjouTime = -10f;
					if (UnityEngine.Random.Range(0, 50) == 1)
					{
						if (grounded)
						{
							rigidY.AddForce(Vector3.up * jump * 2f);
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
							rigidY.AddForce(Vector3.up * jump * 2f);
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
							rigidY.AddForce(Vector3.up * jump * 1f);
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
				// The floor of 0 is applied after the tier work, so that tick's tier still ran
				// with the slightly negative value.
				if (kuufukuTime < 0f)
				{
					kuufukuTime = 0f;
				}
				// While hungry, any non-negative aijouTime is reset to 0 on each tick, and
				// negative values are kept.
				if (aijouTime >= 0f)
				{
					aijouTime = 0f;
				}
			}
			else if (kuufukuTime > 1800f)
			{
				// Above 400 the value is capped at 1800; at 400 or below the floor of 0 applies
				// instead.
				kuufukuTime = 1800f;
			}
		}
	}
}
