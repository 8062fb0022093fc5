/*
 * Drives one creature's hat and facial expression from its timers and flags. Both methods advance
 * timers by Time.deltaTime, so they expect to be called once per frame. Hat reacts when the
 * creature holds another creature's hat (myHat), and it rebuilds the hat model under hatPos
 * whenever reqHatNumber differs from nowHatNumber. Face poses the eyelids, eyes, brows, mouth and
 * cheeks in layered passes, and a later assignment in the same call overrides an earlier one. The
 * two methods share ikariTime, kanjouTime and uramiObj: Hat can raise ikariTime and set uramiObj
 * on another creature, and Face decays ikariTime and clears uramiObj when it reaches zero.
 */
using UnityEngine;

public partial class YukkuriMove2 : MonoBehaviour
{
	/// <summary>
	/// reqHatNumber is the requested hat and nowHatNumber is the one actually built, so the rebuild
	/// below runs only on frames where the two differ.
	/// </summary>
	private void Hat()
	{
		// While myHat is set, rich is cleared first, but a request of 80 or more handled later in
		// the same call can set it back to true.
		if (this.myHat != null)
		{
			this.rich = false;
			// kanjouTime is pulled down only when waterTime is zero or below and the creature has
			// no parent transform. The value -3 acts as a ceiling, so a value already lower, such
			// as -10, is left alone.
			if (this.waterTime <= 0f && transform.parent == null)
			{
				if (this.kanjouTime > -3f)
				{
					this.kanjouTime = -3f;
				}
			}
		}
		// This branch and the one below run the same body, so the reaction fires whenever myHat is
		// set and is not the same object as myHat00. kaeshiteTime is reset to 3 on every such
		// frame.
		if (this.myHat != null && this.myHat00 == null)
		{
			this.kaeshiteTime = 3f;
			// When seikaku is above 50, kanjouTime is capped at -3. Otherwise ikariTime grows by
			// the frame time, but only while kanjouTime is still zero or above.
			if (this.seikaku > 50f)
			{
				if (this.kanjouTime > -3f)
				{
					this.kanjouTime = -3f;
				}
			}
			else
			{
				if (this.kanjouTime >= 0f)
				{
					this.ikariTime += Time.deltaTime;
				}
			}
		}
		else
		{
			if (this.myHat != null && this.myHat00 != null && this.myHat != this.myHat00)
			{
				this.kaeshiteTime = 3f;
				if (this.seikaku > 50f)
				{
					if (this.kanjouTime > -3f)
					{
						this.kanjouTime = -3f;
					}
				}
				else
				{
					if (this.kanjouTime >= 0f)
					{
						this.ikariTime += Time.deltaTime;
					}
				}
			}
		}
		// The rebuild runs once per change, because both branches end by copying reqHatNumber into
		// nowHatNumber.
		if (this.nowHatNumber != this.reqHatNumber)
		{
			// The hatPos scale is reset before a new offset and rotation are chosen, so no scale
			// from an earlier hat carries over.
			this.hatPos.localScale = new Vector3(1f, 1f, 1f);
			if (this.reqHatNumber > 0)
			{
				// Only the first child is removed, and Destroy takes effect at the end of the
				// frame, so the old hat still counts as a child while the new one is attached
				// below.
				if (this.hatPos.childCount > 0)
				{
					UnityEngine.Object.Destroy(this.hatPos.GetChild(0).gameObject);
				}
				// The default mount is an offset of 0.45 along local z with no rotation. Most
				// numbers below change only the offset; 60 and 61 also tilt the mount.
				this.hatPos.localPosition = new Vector3(0f, 0f, 0.45f);
				this.hatPos.localRotation = Quaternion.Euler(0f, 0f, 0f);
				// hatReimu is the fallback prefab. Number 1 gets it, and so does any positive
				// number the chain does not match, such as 7 or 12, which also keeps the default
				// offset.
				GameObject hatPrefab = this.yukkuriSpawn.hatReimu;
				if (this.reqHatNumber == 2)
				{
					hatPrefab = this.yukkuriSpawn.hatMarisa;
				}
				else
				{
					if (this.reqHatNumber == 3)
					{
						hatPrefab = this.yukkuriSpawn.hatAlice;
					}
					else
					{
						if (this.reqHatNumber == 4)
						{
							hatPrefab = this.yukkuriSpawn.hatPachu;
						}
						else
						{
							if (this.reqHatNumber == 5)
							{
								hatPrefab = this.yukkuriSpawn.hatMyon;
							}
							else
							{
								if (this.reqHatNumber == 6)
								{
									hatPrefab = this.yukkuriSpawn.hatSakuya;
								}
								else
								{
									// 10 is normalized to 11, and 20 to 21 below, so nowHatNumber
									// stores 11. A later request of 10 then differs from
									// nowHatNumber and triggers another rebuild.
									if (this.reqHatNumber == 11 || this.reqHatNumber == 10)
									{
										this.reqHatNumber = 11;
										hatPrefab = this.yukkuriSpawn.hatChirno;
									}
									else
									{
										if (this.reqHatNumber == 21 || this.reqHatNumber == 20)
										{
											this.reqHatNumber = 21;
											hatPrefab = this.yukkuriSpawn.hatRemi;
										}
										else
										{
											if (this.reqHatNumber == 22)
											{
												hatPrefab = this.yukkuriSpawn.hatFran;
											}
											else
											{
												// Numbers 50 to 63 mostly use negative z offsets
												// between -0.1 and -0.5. 54 and 60 keep 0.45, while
												// 61 and 62 sit higher at 0.7 and 0.8.
												if (this.reqHatNumber == 50)
												{
													this.hatPos.localPosition = new Vector3(0f, 0f, -0.2f);
													hatPrefab = this.yukkuriSpawn.hatAngel;
												}
												else
												{
													if (this.reqHatNumber == 51)
													{
														this.hatPos.localPosition = new Vector3(0f, 0f, -0.1f);
														hatPrefab = this.yukkuriSpawn.hatApple;
													}
													else
													{
														if (this.reqHatNumber == 52)
														{
															this.hatPos.localPosition = new Vector3(0f, 0f, -0.1f);
															hatPrefab = this.yukkuriSpawn.hatFrog;
														}
														else
														{
															if (this.reqHatNumber == 53)
															{
																this.hatPos.localPosition = new Vector3(0f, 0f, -0.1f);
																hatPrefab = this.yukkuriSpawn.hatGomi;
															}
															else
															{
																if (this.reqHatNumber == 54)
																{
																	hatPrefab = this.yukkuriSpawn.hatKotatsu;
																}
																else
																{
																	if (this.reqHatNumber == 55)
																	{
																		this.hatPos.localPosition = new Vector3(0f, 0f, -0.1f);
																		hatPrefab = this.yukkuriSpawn.hatLemon;
																	}
																	else
																	{
																		if (this.reqHatNumber == 56)
																		{
																			this.hatPos.localPosition = new Vector3(0f, 0f, -0.1f);
																			hatPrefab = this.yukkuriSpawn.hatMelon;
																		}
																		else
																		{
																			if (this.reqHatNumber == 57)
																			{
																				this.hatPos.localPosition = new Vector3(0f, 0f, -0.1f);
																				hatPrefab = this.yukkuriSpawn.hatRabbit;
																			}
																			else
																			{
																				if (this.reqHatNumber == 58)
																				{
																					this.hatPos.localPosition = new Vector3(0f, 0f, -0.1f);
																					hatPrefab = this.yukkuriSpawn.hatSanta;
																				}
																				else
																				{
																					if (this.reqHatNumber == 59)
																					{
																						this.hatPos.localPosition = new Vector3(0f, 0f, -0.1f);
																						hatPrefab = this.yukkuriSpawn.hatUnchi;
																					}
																					else
																					{
																						// 60 and 61 are the only cases that rotate hatPos,
																						// by 105 and 90 degrees about x.
																						if (this.reqHatNumber == 60)
																						{
																							hatPrefab = this.yukkuriSpawn.hatMugi;
																							this.hatPos.localRotation = Quaternion.Euler(105f, 0f, 0f);
																							this.hatPos.localPosition = new Vector3(0f, 0f, 0.45f);
																						}
																						else
																						{
																							if (this.reqHatNumber == 61)
																							{
																								hatPrefab = this.yukkuriSpawn.hatKasa;
																								this.hatPos.localRotation = Quaternion.Euler(90f, 0f, 0f);
																								this.hatPos.localPosition = new Vector3(0f, 0f, 0.7f);
																							}
																							else
																							{
																								if (this.reqHatNumber == 62)
																								{
																									this.hatPos.localPosition = new Vector3(0f, 0f, 0.8f);
																									hatPrefab = this.yukkuriSpawn.hatBalloon;
																								}
																								else
																								{
																									if (this.reqHatNumber == 63)
																									{
																										this.hatPos.localPosition = new Vector3(0f, 0f, -0.5f);
																										hatPrefab = this.yukkuriSpawn.hatUkiwa01;
																									}
																									else
																									{
																										if (this.reqHatNumber == 70)
																										{
																											this.hatPos.localPosition = new Vector3(0f, 0f, 0.7f);
																											hatPrefab = this.yukkuriSpawn.hatKaiA01;
																										}
																										else
																										{
																											if (this.reqHatNumber == 71)
																											{
																												this.hatPos.localPosition = new Vector3(0f, 0f, 0.7f);
																												hatPrefab = this.yukkuriSpawn.hatKaiA02;
																											}
																											else
																											{
																												if (this.reqHatNumber == 72)
																												{
																													this.hatPos.localPosition = new Vector3(0f, 0f, 0.7f);
																													hatPrefab = this.yukkuriSpawn.hatKaiB01;
																												}
																												else
																												{
																													if (this.reqHatNumber == 73)
																													{
																														this.hatPos.localPosition = new Vector3(0f, 0f, 0.7f);
																														hatPrefab = this.yukkuriSpawn.hatKaiB02;
																													}
																													else
																													{
																														if (this.reqHatNumber == 74)
																														{
																															this.hatPos.localPosition = new Vector3(0f, 0f, 0.5f);
																															hatPrefab = this.yukkuriSpawn.hatKaiC01;
																														}
																														else
																														{
																															if (this.reqHatNumber == 75)
																															{
																																this.hatPos.localPosition = new Vector3(0f, 0f, 0.5f);
																																hatPrefab = this.yukkuriSpawn.hatKaiC02;
																															}
																															else
																															{
																																// When 76 or 77 is worn, Face can hold swimTime at 2
																																// while sleepTime is 490 or more.
																																if (this.reqHatNumber == 76)
																																{
																																	this.hatPos.localPosition = new Vector3(0f, 0f, -0.25f);
																																	hatPrefab = this.yukkuriSpawn.hatFish01;
																																}
																																else
																																{
																																	if (this.reqHatNumber == 77)
																																	{
																																		this.hatPos.localPosition = new Vector3(0f, 0f, -0.25f);
																																		hatPrefab = this.yukkuriSpawn.hatFish02;
																																	}
																																	else
																																	{
																																		if (this.reqHatNumber == 80)
																																		{
																																			this.hatPos.localPosition = new Vector3(0f, 0f, 0.47f);
																																			hatPrefab = this.yukkuriSpawn.hatCrown01;
																																		}
																																		else
																																		{
																																			if (this.reqHatNumber == 81)
																																			{
																																				this.hatPos.localPosition = new Vector3(0f, 0f, 0.47f);
																																				hatPrefab = this.yukkuriSpawn.hatCrown02;
																																			}
																																		}
																																	}
																																}
																															}
																														}
																													}
																												}
																											}
																										}
																									}
																								}
																							}
																						}
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
				// The rich flag and the Okurumi02 renderer depend on the number alone: 80 and
				// above switch both on, and 1 to 79 switch both off.
				if (this.reqHatNumber >= 80)
				{
					this.rich = true;
					this.yukkuriCore.Find("Okurumi02").GetComponent<SkinnedMeshRenderer>().enabled = true;
				}
				else
				{
					this.rich = false;
					this.yukkuriCore.Find("Okurumi02").GetComponent<SkinnedMeshRenderer>().enabled = false;
				}
				// hatPositionRec is read after the chain, so it records the per-number offset
				// rather than the default.
				this.hatPositionRec = this.hatPos.localPosition;
				this.nowHatNumber = this.reqHatNumber;
				// Assigning transform.parent keeps the world pose, so the local scale, rotation
				// and position are reset afterwards to seat the instance exactly on the hatPos
				// mount.
				GameObject hat = Instantiate(hatPrefab);
				hat.transform.parent = this.hatPos;
				hat.transform.localScale = new Vector3(1f, 1f, 1f);
				hat.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
				hat.transform.localPosition = new Vector3(0f, 0f, 0f);
				// Putting on the new hat ends the hold on a carried hat. The creature referenced
				// by the carried hat's Hat.myMaster gets this creature as its uramiObj, and
				// clearing myHat stops the reaction at the top of this method.
				if (this.myHat != null)
				{
					this.myHat.GetComponent<Hat>().myMaster.GetComponent<YukkuriMove2>().uramiObj = gameObject;
					this.myHat = null;
				}
			}
			else
			{
				// Zero or a negative number means no hat: the current model is removed, rich is
				// cleared and Okurumi02 is hidden.
				this.nowHatNumber = this.reqHatNumber;
				this.rich = false;
				if (this.hatPos.childCount > 0)
				{
					UnityEngine.Object.Destroy(this.hatPos.GetChild(0).gameObject);
				}
				this.yukkuriCore.Find("Okurumi02").GetComponent<SkinnedMeshRenderer>().enabled = false;
			}
		}
	}

	/// <summary>
	/// Each call runs the eye section first, then the brow, mouth and cheek section chosen by
	/// ikariTime, and finally the ikareFlag override on the eyes.
	/// </summary>
	private void Face()
	{
		// While a wee instance exists, the eyelids are held at 60 and -20 and the rest of the eye
		// section is skipped.
		if (this.wee != null)
		{
			this.mabutaUpR.transform.localRotation = Quaternion.Euler(60f, 0f, 0f);
			this.mabutaDownR.transform.localRotation = Quaternion.Euler(-20f, 0f, 0f);
			this.mabutaUpL.transform.localRotation = Quaternion.Euler(60f, 0f, 0f);
			this.mabutaDownL.transform.localRotation = Quaternion.Euler(-20f, 0f, 0f);
		}
		else
		{
			// When ikareFlag is set or songTime is 60 or more, the eyes face forward. The eyelid
			// pose applies only to myType 20 with orijinalMomiStyleL up to 3.
			if (this.ikareFlag || this.songTime >= 60f)
			{
				// The eyelid angles depend on newType: 20 and -58 when it is false, 32 and -92
				// when it is true. The same pair is reused twice below.
				if (this.myType == 20 && this.orijinalMomiStyleL <= 3)
				{
					if (!this.newType)
					{
						this.mabutaUpR.transform.localRotation = Quaternion.Euler(20f, 0f, 0f);
						this.mabutaDownR.transform.localRotation = Quaternion.Euler(-58f, 0f, 0f);
						this.mabutaUpL.transform.localRotation = Quaternion.Euler(20f, 0f, 0f);
						this.mabutaDownL.transform.localRotation = Quaternion.Euler(-58f, 0f, 0f);
					}
					else
					{
						this.mabutaUpR.transform.localRotation = Quaternion.Euler(32f, 0f, 0f);
						this.mabutaDownR.transform.localRotation = Quaternion.Euler(-92f, 0f, 0f);
						this.mabutaUpL.transform.localRotation = Quaternion.Euler(32f, 0f, 0f);
						this.mabutaDownL.transform.localRotation = Quaternion.Euler(-92f, 0f, 0f);
					}
				}
				this.eyeR.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
				this.eyeL.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
			}
			else
			{
				// The eyes shrink to 0.9 while kanjouTime is -30 or lower and return to 1
				// otherwise. The scale checks limit these writes to the frame where the state
				// changes.
				if (this.kanjouTime <= -30f)
				{
					if (this.eyeL.transform.localScale.x > 0.9f)
					{
						this.eyeL.localScale = new Vector3(0.9f, 0.9f, 0.9f);
						this.eyeR.localScale = new Vector3(0.9f, 0.9f, 0.9f);
					}
				}
				else
				{
					if (this.eyeL.transform.localScale.x < 1f)
					{
						this.eyeL.localScale = new Vector3(1f, 1f, 1f);
						this.eyeR.localScale = new Vector3(1f, 1f, 1f);
					}
				}
				// A positive captureTime replaces the random gaze with a forward stare and the
				// eyelid pose.
				if (this.captureTime > 0f)
				{
					if (this.myType == 20 && this.orijinalMomiStyleL <= 3)
					{
						if (!this.newType)
						{
							this.mabutaUpR.transform.localRotation = Quaternion.Euler(20f, 0f, 0f);
							this.mabutaDownR.transform.localRotation = Quaternion.Euler(-58f, 0f, 0f);
							this.mabutaUpL.transform.localRotation = Quaternion.Euler(20f, 0f, 0f);
							this.mabutaDownL.transform.localRotation = Quaternion.Euler(-58f, 0f, 0f);
						}
						else
						{
							this.mabutaUpR.transform.localRotation = Quaternion.Euler(32f, 0f, 0f);
							this.mabutaDownR.transform.localRotation = Quaternion.Euler(-92f, 0f, 0f);
							this.mabutaUpL.transform.localRotation = Quaternion.Euler(32f, 0f, 0f);
							this.mabutaDownL.transform.localRotation = Quaternion.Euler(-92f, 0f, 0f);
						}
					}
					this.eyeR.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
					this.eyeL.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
				}
				else
				{
					// When eyeTime runs out, a new hold time of 0.5 to 6 seconds and an eyeNumber
					// from 0 to 9 are drawn. The pose is applied on later frames while the timer
					// counts down.
					if (this.eyeTime <= 0f)
					{
						this.eyeTime = UnityEngine.Random.Range(0.5f, 6f);
						this.eyeNumber = UnityEngine.Random.Range(0, 10);
					}
					else
					{
						// eyeTime counts down only while sleepTime is under 490 and ikariTime is
						// zero or below, so eyeNumber is kept while either condition fails.
						if (this.sleepTime < 490f)
						{
							if (this.ikariTime <= 0f)
							{
								if (this.ikareFlag)
								{
									this.eyeTime -= Time.deltaTime * 4f;
								}
								else
								{
									this.eyeTime -= Time.deltaTime;
								}
								// eyeNumber 6 and 7 roll the eyes by 15 and -15 degrees about z,
								// and 8 and 9 pitch them by -15 and 10. Values 0 to 5 look
								// straight, so a fresh draw looks straight 6 times in 10.
								if (this.eyeNumber == 6)
								{
									this.eyeR.transform.localRotation = Quaternion.Euler(0f, 0f, 15f);
									this.eyeL.transform.localRotation = Quaternion.Euler(0f, 0f, 15f);
								}
								else
								{
									if (this.eyeNumber == 7)
									{
										this.eyeR.transform.localRotation = Quaternion.Euler(0f, 0f, -15f);
										this.eyeL.transform.localRotation = Quaternion.Euler(0f, 0f, -15f);
									}
									else
									{
										if (this.eyeNumber == 8)
										{
											this.eyeR.transform.localRotation = Quaternion.Euler(-15f, 0f, 0f);
											this.eyeL.transform.localRotation = Quaternion.Euler(-15f, 0f, 0f);
										}
										else
										{
											if (this.eyeNumber == 9)
											{
												this.eyeR.transform.localRotation = Quaternion.Euler(10f, 0f, 0f);
												this.eyeL.transform.localRotation = Quaternion.Euler(10f, 0f, 0f);
											}
											else
											{
												this.eyeR.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
												this.eyeL.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
											}
										}
									}
								}
							}
							else
							{
								// While ikariTime is positive, the eyes are pitched -5 regardless
								// of eyeNumber.
								this.eyeR.transform.localRotation = Quaternion.Euler(-5f, 0f, 0f);
								this.eyeL.transform.localRotation = Quaternion.Euler(-5f, 0f, 0f);
							}
						}
						else
						{
							// At sleepTime 490 or more, the brows and eyes are reset to neutral.
							this.mayuR.localRotation = Quaternion.Euler(0f, 0f, 0f);
							this.mayuL.localRotation = Quaternion.Euler(0f, 0f, 0f);
							this.eyeR.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
							this.eyeL.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
						}
					}
					// For myType 20 with orijinalMomiStyleL up to 3, the eyelid pose is applied
					// again and the eyes are forced forward, overriding the random gaze just set.
					if (this.myType == 20 && this.orijinalMomiStyleL <= 3)
					{
						if (!this.newType)
						{
							this.mabutaUpR.transform.localRotation = Quaternion.Euler(20f, 0f, 0f);
							this.mabutaDownR.transform.localRotation = Quaternion.Euler(-58f, 0f, 0f);
							this.mabutaUpL.transform.localRotation = Quaternion.Euler(20f, 0f, 0f);
							this.mabutaDownL.transform.localRotation = Quaternion.Euler(-58f, 0f, 0f);
						}
						else
						{
							this.mabutaUpR.transform.localRotation = Quaternion.Euler(32f, 0f, 0f);
							this.mabutaDownR.transform.localRotation = Quaternion.Euler(-92f, 0f, 0f);
							this.mabutaUpL.transform.localRotation = Quaternion.Euler(32f, 0f, 0f);
							this.mabutaDownL.transform.localRotation = Quaternion.Euler(-92f, 0f, 0f);
						}
						this.eyeR.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
						this.eyeL.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
					}
					else
					{
						if (this.ikariTime <= 0f)
						{
							if (this.sleepTime < 490f)
							{
								// For the other types, several states force the eyes forward:
								// swimTime above 0 with captureTime over 6, the surisuri and
								// health test below, or sleepTime under 400 with kuufukuTime at
								// least 100, healthTime over 40 and bodyTemp under 30 while
								// smileTime is positive or aijouTime exceeds 150. Any other state
								// keeps the random gaze.
								if (this.swimTime > 0f && this.captureTime > 6f)
								{
									this.eyeR.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
									this.eyeL.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
								}
								else
								{
									// A surisuriTime above 0 and under 10 forces the stare on its
									// own. From 10 up it forces the stare only while the
									// animator's Osu bool is false. A healthTime of 20 or less
									// also forces it.
									if ((this.surisuriTime > 0f && this.surisuriTime < 10f) || (this.surisuriTime >= 10f && !this.animator.GetBool("Osu")) || this.healthTime <= 20f)
									{
										this.eyeR.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
										this.eyeL.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
									}
									else
									{
										if (this.sleepTime < 400f && this.kuufukuTime >= 100f && this.healthTime > 40f && this.bodyTemp < 30f)
										{
											if (this.smileTime > 0f)
											{
												this.eyeR.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
												this.eyeL.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
											}
											else
											{
												if (this.wee != null || this.aijouTime > 150f)
												{
													this.eyeR.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
													this.eyeL.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
												}
											}
										}
									}
								}
							}
							else
							{
								// With sleepTime 490 or more and hat 76 or 77 worn, swimTime is
								// held at 2, which the cheek test below reads.
								if (this.nowHatNumber >= 76 && this.nowHatNumber <= 77)
								{
									this.swimTime = 2f;
								}
							}
						}
					}
				}
			}
		}
		// The first branch handles ikariTime of zero or below. The second handles positive
		// ikariTime and also decays it.
		if (this.ikariTime <= 0f)
		{
			// swimTime above 0 with swimLevel under 2, or a parent transform with captureTime over
			// 6, scales the cheeks to 1.5 and rotates the mouth -30. In that case the eating and
			// brow logic below is skipped.
			if ((this.swimTime > 0f && this.swimLevel < 2f) || (transform.parent != null && this.captureTime > 6f))
			{
				if (this.bodyDamage <= 0)
				{
					this.hoppeR.localScale = new Vector3(1.5f, 1.5f, 1.5f);
				}
				else
				{
					this.hoppeR.localScale = Vector3.zero;
				}
				// In this branch hoppeL follows hoppeR at 0.3937008 times its scale, so a positive
				// bodyDamage zeroes both.
				this.hoppeL.localScale = this.hoppeR.localScale * 0.3937008f;
				this.kuchi.localRotation = Quaternion.Euler(-30f, 0f, 0f);
				this.kuchiUp.localRotation = Quaternion.Euler(0f, 0f, 0f);
			}
			else
			{
				if (this.eatTime > 0f)
				{
					if (this.surisuriTime > 0f)
					{
						this.surisuriTime = 0f;
					}
					// The 550 check comes before the add, so unkoTime can overshoot. For example,
					// at 549.9 with a 0.02 s frame and seichouEiyou 1, it gains 6 and lands at
					// 555.9.
					if (this.unkoTime < 550f)
					{
						this.unkoTime += Time.deltaTime * this.seichouEiyou * 300f;
					}
					// taichou grows at half of seichouEiyou per second; with seichouEiyou 0.1,
					// that is 0.05 per second of eating.
					this.taichou += Time.deltaTime * this.seichouEiyou / 2f;
					this.eatTime -= Time.deltaTime;
					// Only the non-eating branch leaves hoppeR at exactly 1, and only when
					// bodyDamage is zero or below. The first eating frame after that draws
					// hoppeRandom from 0 to 2. Eating scales are 1.5, 1.01 or 0, so that draw
					// holds until eating ends.
					if (this.hoppeR.localScale.x == 1f)
					{
						this.hoppeRandom = UnityEngine.Random.Range(0, 3);
					}
					// Mode 0 pins hoppeL at 0.3937008 even when damage zeroes hoppeR, while modes
					// 1 and 2 derive hoppeL from hoppeR.
					if (this.hoppeRandom == 0)
					{
						if (this.bodyDamage <= 0)
						{
							this.hoppeR.localScale = new Vector3(1.5f, 1.5f, 1.5f);
						}
						else
						{
							this.hoppeR.localScale = Vector3.zero;
						}
						this.hoppeL.localScale = new Vector3(0.3937008f, 0.3937008f, 0.3937008f);
					}
					else
					{
						if (this.hoppeRandom == 1)
						{
							if (this.bodyDamage <= 0)
							{
								this.hoppeR.localScale = new Vector3(1.01f, 1.01f, 1.01f);
							}
							else
							{
								this.hoppeR.localScale = Vector3.zero;
							}
							// In mode 1, hoppeR at 1.01 gives hoppeL 1.01 × 1.5 × 0.3937008, about
							// 0.5965. Mode 2 gives 1.5 × 0.3937008, about 0.5906.
							this.hoppeL.localScale = this.hoppeR.localScale * 1.5f * 0.3937008f;
						}
						else
						{
							if (this.bodyDamage <= 0)
							{
								this.hoppeR.localScale = new Vector3(1.5f, 1.5f, 1.5f);
							}
							else
							{
								this.hoppeR.localScale = Vector3.zero;
							}
							this.hoppeL.localScale = this.hoppeR.localScale * 0.3937008f;
						}
					}
				}
				else
				{
					// Outside eating, hoppeR rests at 1, the value that allows the redraw above,
					// or at 0 when bodyDamage is positive.
					if (this.bodyDamage <= 0)
					{
						this.hoppeR.localScale = Vector3.one;
					}
					else
					{
						this.hoppeR.localScale = Vector3.zero;
					}
					this.hoppeL.localScale = new Vector3(0.3937008f, 0.3937008f, 0.3937008f);
				}
				// A kanjouTime of -1 or lower, or a positive mazuiTime, resets aijouTime to 0 on
				// every such frame.
				if (this.kanjouTime <= -1f || this.mazuiTime > 0f)
				{
					this.aijouTime = 0f;
					// With sugarWater set and either kanjouTime at -10 or lower or a positive
					// damageTime, Random.Range(0, 200) == 1 gives a 1 in 200 chance per frame to
					// spawn wee.
					if (this.sugarWater)
					{
						if (this.kanjouTime <= -10f || this.damageTime > 0f)
						{
							// The wee == null guard on both spawn paths means this code keeps at
							// most one wee instance at a time.
							if (this.wee == null && UnityEngine.Random.Range(0, 200) == 1)
							{
								this.wee = Instantiate(this.weeObj);
								this.wee.transform.parent = this.weePos;
								this.wee.transform.localPosition = Vector3.zero;
								this.wee.transform.localRotation = Quaternion.Euler(90f, 0f, 0f);
								// The delayed Destroy removes the instance after 1.5 to 2 seconds.
								// Unity's equality check then reports the field as null, which
								// allows the next spawn.
								UnityEngine.Object.Destroy(this.wee, UnityEngine.Random.Range(1.5f, 2f));
							}
						}
					}
					// Brows, and at kanjouTime -30 or lower also kuchiUp, are posed only while
					// sleepTime is under 490. Every case in this branch sets the same 40 and ±40
					// brow angles.
					if (this.sleepTime < 490f)
					{
						if (this.kanjouTime <= -30f)
						{
							this.kuchiUp.localRotation = Quaternion.Euler(-10f, 0f, 0f);
							this.mayuR.localRotation = Quaternion.Euler(40f, 40f, 0f);
							this.mayuL.localRotation = Quaternion.Euler(40f, -40f, 0f);
						}
						else
						{
							if (this.healthTime <= 40f && this.kanjouTime >= 0f)
							{
								this.mayuR.localRotation = Quaternion.Euler(40f, 40f, 0f);
								this.mayuL.localRotation = Quaternion.Euler(40f, -40f, 0f);
							}
							else
							{
								this.mayuR.localRotation = Quaternion.Euler(40f, 40f, 0f);
								this.mayuL.localRotation = Quaternion.Euler(40f, -40f, 0f);
							}
						}
					}
				}
				else
				{
					// A kanjouTime of 1 or more can spawn wee: 1 in 400 per frame when taichou is
					// 0.2 or less and aijouTime is at least 90, or 1 in 300 when seikaku00 is
					// under 50 and aijouTime is at least 98.
					if (this.kanjouTime >= 1f)
					{
						if (this.sugarWater && this.wee == null)
						{
							if ((this.taichou <= 0.2f && this.aijouTime >= 90f && UnityEngine.Random.Range(0, 400) == 1) || (this.seikaku00 < 50f && this.aijouTime >= 98f && UnityEngine.Random.Range(0, 300) == 1))
							{
								this.wee = Instantiate(this.weeObj);
								this.wee.transform.parent = this.weePos;
								this.wee.transform.localPosition = Vector3.zero;
								this.wee.transform.localRotation = Quaternion.Euler(90f, 0f, 0f);
								UnityEngine.Object.Destroy(this.wee, UnityEngine.Random.Range(1.5f, 2f));
							}
						}
						if (this.sleepTime < 490f)
						{
							// Here kanjouTime is already 1 or more, so a healthTime of 40 or less
							// alone selects the 40 and ±40 brows. Otherwise the brows tilt to -40.
							if (this.healthTime <= 40f && this.kanjouTime >= 0f)
							{
								this.mayuR.localRotation = Quaternion.Euler(40f, 40f, 0f);
								this.mayuL.localRotation = Quaternion.Euler(40f, -40f, 0f);
							}
							else
							{
								this.mayuR.localRotation = Quaternion.Euler(-40f, 0f, 0f);
								this.mayuL.localRotation = Quaternion.Euler(-40f, 0f, 0f);
							}
						}
					}
					else
					{
						// For kanjouTime strictly between -1 and 1, the same health test applies,
						// with neutral brows as the fallback.
						if (this.sleepTime < 490f)
						{
							if (this.healthTime <= 40f && this.kanjouTime >= 0f)
							{
								this.mayuR.localRotation = Quaternion.Euler(40f, 40f, 0f);
								this.mayuL.localRotation = Quaternion.Euler(40f, -40f, 0f);
							}
							else
							{
								this.mayuR.localRotation = Quaternion.Euler(0f, 0f, 0f);
								this.mayuL.localRotation = Quaternion.Euler(0f, 0f, 0f);
							}
						}
					}
				}
			}
		}
		else
		{
			// While sleepTime is under 490, KakegoeSelect is called with a 1 in 10 chance per
			// frame.
			if (this.sleepTime < 490f && UnityEngine.Random.Range(0, 10) == 1)
			{
				this.KakegoeSelect();
			}
			// With no damageTime, surisuri is cancelled and ikariTime is capped at 60 and decays
			// by one per second. A full 60 therefore lasts about 60 seconds of frames without
			// damage.
			if (this.damageTime <= 0f)
			{
				this.surisuriTime = 0f;
				if (this.ikariTime > 60f)
				{
					this.ikariTime = 60f;
				}
				// A sleepTime of 400 or more is cut by a random 5 to 60 each frame. For example,
				// 450 minus 50 leaves 400, which is cut again on the next frame.
				if (this.sleepTime >= 400f)
				{
					this.sleepTime -= UnityEngine.Random.Range(5f, 60f);
				}
				if (this.ikariTime > 0f)
				{
					this.ikariTime -= Time.deltaTime * 1f;
					// When ikariTime reaches zero, uramiObj is released. This is the field Hat
					// sets on another creature when that creature's hat is replaced.
					if (this.ikariTime <= 0f && this.uramiObj != null)
					{
						this.uramiObj = null;
					}
				}
				this.mayuR.localRotation = Quaternion.Euler(90f, 0f, 0f);
				this.mayuL.localRotation = Quaternion.Euler(90f, 0f, 0f);
				if (this.bodyDamage <= 0)
				{
					this.hoppeR.localScale = new Vector3(1.5f, 1.5f, 1.5f);
				}
				else
				{
					this.hoppeR.localScale = Vector3.zero;
				}
				this.hoppeL.localScale = this.hoppeR.localScale * 0.3937008f;
				this.kuchi.localRotation = Quaternion.Euler(-30f, 0f, 0f);
				this.kuchiUp.localRotation = Quaternion.Euler(0f, 0f, 0f);
			}
			else
			{
				// While damageTime is positive, ikariTime does not decay and the face takes
				// kuchiUp -10, the 40 and ±40 brows and resting cheeks.
				this.kuchiUp.localRotation = Quaternion.Euler(-10f, 0f, 0f);
				this.mayuR.localRotation = Quaternion.Euler(40f, 40f, 0f);
				this.mayuL.localRotation = Quaternion.Euler(40f, -40f, 0f);
				if (this.bodyDamage <= 0)
				{
					this.hoppeR.localScale = Vector3.one;
				}
				else
				{
					this.hoppeR.localScale = Vector3.zero;
				}
				this.hoppeL.localScale = new Vector3(0.3937008f, 0.3937008f, 0.3937008f);
			}
		}
		// ikareFlag is applied last, so its -20 eye pitch and 1.1 eye scale override every eye
		// rotation chosen above.
		if (this.ikareFlag)
		{
			this.eyeR.transform.localRotation = Quaternion.Euler(-20f, 0f, 0f);
			this.eyeL.transform.localRotation = Quaternion.Euler(-20f, 0f, 0f);
			this.eyeR.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
			this.eyeL.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
		}
	}
}
