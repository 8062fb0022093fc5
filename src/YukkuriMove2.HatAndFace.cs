using UnityEngine;

public partial class YukkuriMove2 : MonoBehaviour
{
	private void Hat()
	{
		bool flag = this.myHat != null;
		if (flag)
		{
			this.rich = false;
			bool flag2 = this.waterTime <= 0f && base.transform.parent == null;
			if (flag2)
			{
				bool flag3 = this.kanjouTime > -3f;
				if (flag3)
				{
					this.kanjouTime = -3f;
				}
			}
		}
		bool flag4 = this.myHat != null && this.myHat00 == null;
		if (flag4)
		{
			this.kaeshiteTime = 3f;
			bool flag5 = this.seikaku > 50f;
			if (flag5)
			{
				bool flag6 = this.kanjouTime > -3f;
				if (flag6)
				{
					this.kanjouTime = -3f;
				}
			}
			else
			{
				bool flag7 = this.kanjouTime >= 0f;
				if (flag7)
				{
					this.ikariTime += Time.deltaTime;
				}
			}
		}
		else
		{
			bool flag8 = this.myHat != null && this.myHat00 != null && this.myHat != this.myHat00;
			if (flag8)
			{
				this.kaeshiteTime = 3f;
				bool flag9 = this.seikaku > 50f;
				if (flag9)
				{
					bool flag10 = this.kanjouTime > -3f;
					if (flag10)
					{
						this.kanjouTime = -3f;
					}
				}
				else
				{
					bool flag11 = this.kanjouTime >= 0f;
					if (flag11)
					{
						this.ikariTime += Time.deltaTime;
					}
				}
			}
		}
		bool flag12 = this.nowHatNumber != this.reqHatNumber;
		if (flag12)
		{
			this.hatPos.localScale = new Vector3(1f, 1f, 1f);
			bool flag13 = this.reqHatNumber > 0;
			if (flag13)
			{
				bool flag14 = this.hatPos.childCount > 0;
				if (flag14)
				{
					UnityEngine.Object.Destroy(this.hatPos.GetChild(0).gameObject);
				}
				this.hatPos.localPosition = new Vector3(0f, 0f, 0.45f);
				this.hatPos.localRotation = Quaternion.Euler(0f, 0f, 0f);
				GameObject original = this.yukkuriSpawn.hatReimu;
				bool flag15 = this.reqHatNumber == 2;
				if (flag15)
				{
					original = this.yukkuriSpawn.hatMarisa;
				}
				else
				{
					bool flag16 = this.reqHatNumber == 3;
					if (flag16)
					{
						original = this.yukkuriSpawn.hatAlice;
					}
					else
					{
						bool flag17 = this.reqHatNumber == 4;
						if (flag17)
						{
							original = this.yukkuriSpawn.hatPachu;
						}
						else
						{
							bool flag18 = this.reqHatNumber == 5;
							if (flag18)
							{
								original = this.yukkuriSpawn.hatMyon;
							}
							else
							{
								bool flag19 = this.reqHatNumber == 6;
								if (flag19)
								{
									original = this.yukkuriSpawn.hatSakuya;
								}
								else
								{
									bool flag20 = this.reqHatNumber == 11 || this.reqHatNumber == 10;
									if (flag20)
									{
										this.reqHatNumber = 11;
										original = this.yukkuriSpawn.hatChirno;
									}
									else
									{
										bool flag21 = this.reqHatNumber == 21 || this.reqHatNumber == 20;
										if (flag21)
										{
											this.reqHatNumber = 21;
											original = this.yukkuriSpawn.hatRemi;
										}
										else
										{
											bool flag22 = this.reqHatNumber == 22;
											if (flag22)
											{
												original = this.yukkuriSpawn.hatFran;
											}
											else
											{
												bool flag23 = this.reqHatNumber == 50;
												if (flag23)
												{
													this.hatPos.localPosition = new Vector3(0f, 0f, -0.2f);
													original = this.yukkuriSpawn.hatAngel;
												}
												else
												{
													bool flag24 = this.reqHatNumber == 51;
													if (flag24)
													{
														this.hatPos.localPosition = new Vector3(0f, 0f, -0.1f);
														original = this.yukkuriSpawn.hatApple;
													}
													else
													{
														bool flag25 = this.reqHatNumber == 52;
														if (flag25)
														{
															this.hatPos.localPosition = new Vector3(0f, 0f, -0.1f);
															original = this.yukkuriSpawn.hatFrog;
														}
														else
														{
															bool flag26 = this.reqHatNumber == 53;
															if (flag26)
															{
																this.hatPos.localPosition = new Vector3(0f, 0f, -0.1f);
																original = this.yukkuriSpawn.hatGomi;
															}
															else
															{
																bool flag27 = this.reqHatNumber == 54;
																if (flag27)
																{
																	original = this.yukkuriSpawn.hatKotatsu;
																}
																else
																{
																	bool flag28 = this.reqHatNumber == 55;
																	if (flag28)
																	{
																		this.hatPos.localPosition = new Vector3(0f, 0f, -0.1f);
																		original = this.yukkuriSpawn.hatLemon;
																	}
																	else
																	{
																		bool flag29 = this.reqHatNumber == 56;
																		if (flag29)
																		{
																			this.hatPos.localPosition = new Vector3(0f, 0f, -0.1f);
																			original = this.yukkuriSpawn.hatMelon;
																		}
																		else
																		{
																			bool flag30 = this.reqHatNumber == 57;
																			if (flag30)
																			{
																				this.hatPos.localPosition = new Vector3(0f, 0f, -0.1f);
																				original = this.yukkuriSpawn.hatRabbit;
																			}
																			else
																			{
																				bool flag31 = this.reqHatNumber == 58;
																				if (flag31)
																				{
																					this.hatPos.localPosition = new Vector3(0f, 0f, -0.1f);
																					original = this.yukkuriSpawn.hatSanta;
																				}
																				else
																				{
																					bool flag32 = this.reqHatNumber == 59;
																					if (flag32)
																					{
																						this.hatPos.localPosition = new Vector3(0f, 0f, -0.1f);
																						original = this.yukkuriSpawn.hatUnchi;
																					}
																					else
																					{
																						bool flag33 = this.reqHatNumber == 60;
																						if (flag33)
																						{
																							original = this.yukkuriSpawn.hatMugi;
																							this.hatPos.localRotation = Quaternion.Euler(105f, 0f, 0f);
																							this.hatPos.localPosition = new Vector3(0f, 0f, 0.45f);
																						}
																						else
																						{
																							bool flag34 = this.reqHatNumber == 61;
																							if (flag34)
																							{
																								original = this.yukkuriSpawn.hatKasa;
																								this.hatPos.localRotation = Quaternion.Euler(90f, 0f, 0f);
																								this.hatPos.localPosition = new Vector3(0f, 0f, 0.7f);
																							}
																							else
																							{
																								bool flag35 = this.reqHatNumber == 62;
																								if (flag35)
																								{
																									this.hatPos.localPosition = new Vector3(0f, 0f, 0.8f);
																									original = this.yukkuriSpawn.hatBalloon;
																								}
																								else
																								{
																									bool flag36 = this.reqHatNumber == 63;
																									if (flag36)
																									{
																										this.hatPos.localPosition = new Vector3(0f, 0f, -0.5f);
																										original = this.yukkuriSpawn.hatUkiwa01;
																									}
																									else
																									{
																										bool flag37 = this.reqHatNumber == 70;
																										if (flag37)
																										{
																											this.hatPos.localPosition = new Vector3(0f, 0f, 0.7f);
																											original = this.yukkuriSpawn.hatKaiA01;
																										}
																										else
																										{
																											bool flag38 = this.reqHatNumber == 71;
																											if (flag38)
																											{
																												this.hatPos.localPosition = new Vector3(0f, 0f, 0.7f);
																												original = this.yukkuriSpawn.hatKaiA02;
																											}
																											else
																											{
																												bool flag39 = this.reqHatNumber == 72;
																												if (flag39)
																												{
																													this.hatPos.localPosition = new Vector3(0f, 0f, 0.7f);
																													original = this.yukkuriSpawn.hatKaiB01;
																												}
																												else
																												{
																													bool flag40 = this.reqHatNumber == 73;
																													if (flag40)
																													{
																														this.hatPos.localPosition = new Vector3(0f, 0f, 0.7f);
																														original = this.yukkuriSpawn.hatKaiB02;
																													}
																													else
																													{
																														bool flag41 = this.reqHatNumber == 74;
																														if (flag41)
																														{
																															this.hatPos.localPosition = new Vector3(0f, 0f, 0.5f);
																															original = this.yukkuriSpawn.hatKaiC01;
																														}
																														else
																														{
																															bool flag42 = this.reqHatNumber == 75;
																															if (flag42)
																															{
																																this.hatPos.localPosition = new Vector3(0f, 0f, 0.5f);
																																original = this.yukkuriSpawn.hatKaiC02;
																															}
																															else
																															{
																																bool flag43 = this.reqHatNumber == 76;
																																if (flag43)
																																{
																																	this.hatPos.localPosition = new Vector3(0f, 0f, -0.25f);
																																	original = this.yukkuriSpawn.hatFish01;
																																}
																																else
																																{
																																	bool flag44 = this.reqHatNumber == 77;
																																	if (flag44)
																																	{
																																		this.hatPos.localPosition = new Vector3(0f, 0f, -0.25f);
																																		original = this.yukkuriSpawn.hatFish02;
																																	}
																																	else
																																	{
																																		bool flag45 = this.reqHatNumber == 80;
																																		if (flag45)
																																		{
																																			this.hatPos.localPosition = new Vector3(0f, 0f, 0.47f);
																																			original = this.yukkuriSpawn.hatCrown01;
																																		}
																																		else
																																		{
																																			bool flag46 = this.reqHatNumber == 81;
																																			if (flag46)
																																			{
																																				this.hatPos.localPosition = new Vector3(0f, 0f, 0.47f);
																																				original = this.yukkuriSpawn.hatCrown02;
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
				bool flag47 = this.reqHatNumber >= 80;
				if (flag47)
				{
					this.rich = true;
					this.yukkuriCore.Find("Okurumi02").GetComponent<SkinnedMeshRenderer>().enabled = true;
				}
				else
				{
					this.rich = false;
					this.yukkuriCore.Find("Okurumi02").GetComponent<SkinnedMeshRenderer>().enabled = false;
				}
				this.hatPositionRec = this.hatPos.localPosition;
				this.nowHatNumber = this.reqHatNumber;
				GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(original);
				gameObject.transform.parent = this.hatPos;
				gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
				gameObject.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
				gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
				bool flag48 = this.myHat != null;
				if (flag48)
				{
					this.myHat.GetComponent<Hat>().myMaster.GetComponent<YukkuriMove2>().uramiObj = base.gameObject;
					this.myHat = null;
				}
			}
			else
			{
				this.nowHatNumber = this.reqHatNumber;
				this.rich = false;
				bool flag49 = this.hatPos.childCount > 0;
				if (flag49)
				{
					UnityEngine.Object.Destroy(this.hatPos.GetChild(0).gameObject);
				}
				this.yukkuriCore.Find("Okurumi02").GetComponent<SkinnedMeshRenderer>().enabled = false;
			}
		}
	}

	private void Face()
	{
		bool flag = this.wee != null;
		if (flag)
		{
			this.mabutaUpR.transform.localRotation = Quaternion.Euler(60f, 0f, 0f);
			this.mabutaDownR.transform.localRotation = Quaternion.Euler(-20f, 0f, 0f);
			this.mabutaUpL.transform.localRotation = Quaternion.Euler(60f, 0f, 0f);
			this.mabutaDownL.transform.localRotation = Quaternion.Euler(-20f, 0f, 0f);
		}
		else
		{
			bool flag2 = this.ikareFlag || this.songTime >= 60f;
			if (flag2)
			{
				bool flag3 = this.myType == 20 && this.orijinalMomiStyleL <= 3;
				if (flag3)
				{
					bool flag4 = !this.newType;
					if (flag4)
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
				bool flag5 = this.kanjouTime <= -30f;
				if (flag5)
				{
					bool flag6 = this.eyeL.transform.localScale.x > 0.9f;
					if (flag6)
					{
						this.eyeL.localScale = new Vector3(0.9f, 0.9f, 0.9f);
						this.eyeR.localScale = new Vector3(0.9f, 0.9f, 0.9f);
					}
				}
				else
				{
					bool flag7 = this.eyeL.transform.localScale.x < 1f;
					if (flag7)
					{
						this.eyeL.localScale = new Vector3(1f, 1f, 1f);
						this.eyeR.localScale = new Vector3(1f, 1f, 1f);
					}
				}
				bool flag8 = this.captureTime > 0f;
				if (flag8)
				{
					bool flag9 = this.myType == 20 && this.orijinalMomiStyleL <= 3;
					if (flag9)
					{
						bool flag10 = !this.newType;
						if (flag10)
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
					bool flag11 = this.eyeTime <= 0f;
					if (flag11)
					{
						this.eyeTime = UnityEngine.Random.Range(0.5f, 6f);
						this.eyeNumber = UnityEngine.Random.Range(0, 10);
					}
					else
					{
						bool flag13 = this.sleepTime < 490f;
						if (flag13)
						{
							bool flag14 = this.ikariTime <= 0f;
							if (flag14)
							{
								bool ikareFlag = this.ikareFlag;
								if (ikareFlag)
								{
									this.eyeTime -= Time.deltaTime * 4f;
								}
								else
								{
									this.eyeTime -= Time.deltaTime;
								}
								bool flag15 = this.eyeNumber == 6;
								if (flag15)
								{
									this.eyeR.transform.localRotation = Quaternion.Euler(0f, 0f, 15f);
									this.eyeL.transform.localRotation = Quaternion.Euler(0f, 0f, 15f);
								}
								else
								{
									bool flag16 = this.eyeNumber == 7;
									if (flag16)
									{
										this.eyeR.transform.localRotation = Quaternion.Euler(0f, 0f, -15f);
										this.eyeL.transform.localRotation = Quaternion.Euler(0f, 0f, -15f);
									}
									else
									{
										bool flag17 = this.eyeNumber == 8;
										if (flag17)
										{
											this.eyeR.transform.localRotation = Quaternion.Euler(-15f, 0f, 0f);
											this.eyeL.transform.localRotation = Quaternion.Euler(-15f, 0f, 0f);
										}
										else
										{
											bool flag18 = this.eyeNumber == 9;
											if (flag18)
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
								this.eyeR.transform.localRotation = Quaternion.Euler(-5f, 0f, 0f);
								this.eyeL.transform.localRotation = Quaternion.Euler(-5f, 0f, 0f);
							}
						}
						else
						{
							this.mayuR.localRotation = Quaternion.Euler(0f, 0f, 0f);
							this.mayuL.localRotation = Quaternion.Euler(0f, 0f, 0f);
							this.eyeR.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
							this.eyeL.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
						}
					}
					bool flag23 = this.myType == 20 && this.orijinalMomiStyleL <= 3;
					if (flag23)
					{
						bool flag24 = !this.newType;
						if (flag24)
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
						bool flag25 = this.ikariTime <= 0f;
						if (flag25)
						{
							bool flag26 = this.sleepTime < 490f;
							if (flag26)
							{
								bool flag27 = this.swimTime > 0f && this.captureTime > 6f;
								if (flag27)
								{
									this.eyeR.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
									this.eyeL.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
								}
								else
								{
									bool flag28 = (this.surisuriTime > 0f && this.surisuriTime < 10f) || (this.surisuriTime >= 10f && !this.animator.GetBool("Osu")) || this.healthTime <= 20f;
									if (flag28)
									{
										this.eyeR.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
										this.eyeL.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
									}
									else
									{
										bool flag29 = this.sleepTime < 400f && this.kuufukuTime >= 100f && this.healthTime > 40f && this.bodyTemp < 30f;
										if (flag29)
										{
											bool flag30 = this.smileTime > 0f;
											if (flag30)
											{
												this.eyeR.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
												this.eyeL.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
											}
											else
											{
												bool flag31 = this.wee != null || this.aijouTime > 150f;
												if (flag31)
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
								bool flag32 = this.nowHatNumber >= 76 && this.nowHatNumber <= 77;
								if (flag32)
								{
									this.swimTime = 2f;
								}
							}
						}
					}
				}
			}
		}
		bool flag33 = this.ikariTime <= 0f;
		if (flag33)
		{
			bool flag34 = (this.swimTime > 0f && this.swimLevel < 2f) || (base.transform.parent != null && this.captureTime > 6f);
			if (flag34)
			{
				bool flag35 = this.bodyDamage <= 0;
				if (flag35)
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
				bool flag36 = this.eatTime > 0f;
				if (flag36)
				{
					bool flag37 = this.surisuriTime > 0f;
					if (flag37)
					{
						this.surisuriTime = 0f;
					}
					bool flag38 = this.unkoTime < 550f;
					if (flag38)
					{
						this.unkoTime += Time.deltaTime * this.seichouEiyou * 300f;
					}
					this.taichou += Time.deltaTime * this.seichouEiyou / 2f;
					this.eatTime -= Time.deltaTime;
					bool flag39 = this.hoppeR.localScale.x == 1f;
					if (flag39)
					{
						this.hoppeRandom = UnityEngine.Random.Range(0, 3);
					}
					bool flag40 = this.hoppeRandom == 0;
					if (flag40)
					{
						bool flag41 = this.bodyDamage <= 0;
						if (flag41)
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
						bool flag42 = this.hoppeRandom == 1;
						if (flag42)
						{
							bool flag43 = this.bodyDamage <= 0;
							if (flag43)
							{
								this.hoppeR.localScale = new Vector3(1.01f, 1.01f, 1.01f);
							}
							else
							{
								this.hoppeR.localScale = Vector3.zero;
							}
							this.hoppeL.localScale = this.hoppeR.localScale * 1.5f * 0.3937008f;
						}
						else
						{
							bool flag44 = this.bodyDamage <= 0;
							if (flag44)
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
					bool flag45 = this.bodyDamage <= 0;
					if (flag45)
					{
						this.hoppeR.localScale = Vector3.one;
					}
					else
					{
						this.hoppeR.localScale = Vector3.zero;
					}
					this.hoppeL.localScale = new Vector3(0.3937008f, 0.3937008f, 0.3937008f);
				}
				bool flag46 = this.kanjouTime <= -1f || this.mazuiTime > 0f;
				if (flag46)
				{
					this.aijouTime = 0f;
					bool flag47 = this.sugarWater;
					if (flag47)
					{
						bool flag48 = this.kanjouTime <= -10f || this.damageTime > 0f;
						if (flag48)
						{
							bool flag49 = this.wee == null && UnityEngine.Random.Range(0, 200) == 1;
							if (flag49)
							{
								this.wee = UnityEngine.Object.Instantiate<GameObject>(this.weeObj);
								this.wee.transform.parent = this.weePos;
								this.wee.transform.localPosition = Vector3.zero;
								this.wee.transform.localRotation = Quaternion.Euler(90f, 0f, 0f);
								UnityEngine.Object.Destroy(this.wee, UnityEngine.Random.Range(1.5f, 2f));
							}
						}
					}
					bool flag50 = this.sleepTime < 490f;
					if (flag50)
					{
						bool flag51 = this.kanjouTime <= -30f;
						if (flag51)
						{
							this.kuchiUp.localRotation = Quaternion.Euler(-10f, 0f, 0f);
							this.mayuR.localRotation = Quaternion.Euler(40f, 40f, 0f);
							this.mayuL.localRotation = Quaternion.Euler(40f, -40f, 0f);
						}
						else
						{
							bool flag52 = this.healthTime <= 40f && this.kanjouTime >= 0f;
							if (flag52)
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
					bool flag53 = this.kanjouTime >= 1f;
					if (flag53)
					{
						bool flag54 = this.sugarWater && this.wee == null;
						if (flag54)
						{
							bool flag55 = (this.taichou <= 0.2f && this.aijouTime >= 90f && UnityEngine.Random.Range(0, 400) == 1) || (this.seikaku00 < 50f && this.aijouTime >= 98f && UnityEngine.Random.Range(0, 300) == 1);
							if (flag55)
							{
								this.wee = UnityEngine.Object.Instantiate<GameObject>(this.weeObj);
								this.wee.transform.parent = this.weePos;
								this.wee.transform.localPosition = Vector3.zero;
								this.wee.transform.localRotation = Quaternion.Euler(90f, 0f, 0f);
								UnityEngine.Object.Destroy(this.wee, UnityEngine.Random.Range(1.5f, 2f));
							}
						}
						bool flag56 = this.sleepTime < 490f;
						if (flag56)
						{
							bool flag57 = this.healthTime <= 40f && this.kanjouTime >= 0f;
							if (flag57)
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
						bool flag58 = this.sleepTime < 490f;
						if (flag58)
						{
							bool flag59 = this.healthTime <= 40f && this.kanjouTime >= 0f;
							if (flag59)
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
			bool flag60 = this.sleepTime < 490f && UnityEngine.Random.Range(0, 10) == 1;
			if (flag60)
			{
				this.KakegoeSelect();
			}
			bool flag61 = this.damageTime <= 0f;
			if (flag61)
			{
				this.surisuriTime = 0f;
				bool flag62 = this.ikariTime > 60f;
				if (flag62)
				{
					this.ikariTime = 60f;
				}
				bool flag63 = this.sleepTime >= 400f;
				if (flag63)
				{
					this.sleepTime -= UnityEngine.Random.Range(5f, 60f);
				}
				bool flag64 = this.ikariTime > 0f;
				if (flag64)
				{
					this.ikariTime -= Time.deltaTime * 1f;
					bool flag65 = this.ikariTime <= 0f && this.uramiObj != null;
					if (flag65)
					{
						this.uramiObj = null;
					}
				}
				this.mayuR.localRotation = Quaternion.Euler(90f, 0f, 0f);
				this.mayuL.localRotation = Quaternion.Euler(90f, 0f, 0f);
				bool flag66 = this.bodyDamage <= 0;
				if (flag66)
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
				this.kuchiUp.localRotation = Quaternion.Euler(-10f, 0f, 0f);
				this.mayuR.localRotation = Quaternion.Euler(40f, 40f, 0f);
				this.mayuL.localRotation = Quaternion.Euler(40f, -40f, 0f);
				bool flag67 = this.bodyDamage <= 0;
				if (flag67)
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
		bool flag68 = this.ikareFlag;
		if (flag68)
		{
			this.eyeR.transform.localRotation = Quaternion.Euler(-20f, 0f, 0f);
			this.eyeL.transform.localRotation = Quaternion.Euler(-20f, 0f, 0f);
			this.eyeR.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
			this.eyeL.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
		}
	}
}
