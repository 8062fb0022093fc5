/*
 * Drives one creature's behaviour on each call. Move ages its timers, runs item play and the
 * kokohore dig cycle, and refreshes grounding. It then picks a target from a toilet, lick, help,
 * family or random point, turns toward it, and, when moveTime runs out, applies one burst of
 * Rigidbody force scaled by taichou, health, hats and mood. The voice helpers only swap
 * kakegoeClip above 50 healthTime, and VoiceSphere reuses one pooled sphere. ReturnVoice runs the
 * song meter that starts dances and also writes RunSpeed, so call order decides the final animator
 * value. Obsolete-member warnings are off, which covers the GameObject.active read in VoiceSphere.
 */
#pragma warning disable 618

using System;
using UnityEngine;
using UGui = UnityEngine.UI;
using URandom = UnityEngine.Random;

public partial class YukkuriMove2 : MonoBehaviour
{
	void Move()
	{
		CreateTalkSphere();

		// With hat 76 or 77 while swimTime is positive, any wait above 0.05 is set to 0.1, so the
		// next push comes soon.
		if (nowHatNumber == 76 || nowHatNumber == 77)
		{
			if (swimTime > 0f && moveTime > 0.05f)
			{
				moveTime = 0.1f;
			}
		}

		if (kaeshiteTime > 0f)
		{
			kaeshiteTime -= Time.deltaTime;
		}

		// Item play only ticks while the target is not tagged LookMe. Once takaraPlayTime reaches
		// zero the item is dropped from carryPos. It becomes the target if the creature is unhurt
		// and kuufukuTime is at least 400. Food-tagged items are never dropped or released here.
		if (targetObj == null || targetObj.tag != "LookMe")
		{
			if (myTakara != null)
			{
				takaraPlayTime -= Time.deltaTime;

				if (takaraPlayTime <= 0f)
				{
					if (myTakara.transform.parent == carryPos && myTakara.tag != "Food")
					{
						myTakara.transform.parent = null;
					}

					if (damageTime <= 0f && kuufukuTime >= 400f && myTakara.tag != "Food")
					{
						targetObj = myTakara;
					}

					// After 30 more seconds play ends with a new 5–29 s timer (the int Range
					// excludes its upper bound). A Ball is destroyed; other non-Food items are
					// only forgotten.
					if (takaraPlayTime < -30f)
					{
						takaraPlayTime = URandom.Range(5, 30);

						if (myTakara.tag != "Food")
						{
							if (myTakara.tag == "Ball")
							{
								Destroy(myTakara);
							}
							else
							{
								myTakara = null;
							}
						}
					}
				}

				// A loose item farther than 3 + taichou is given up the same way, e.g. beyond 3.5
				// units at taichou 0.5.
				if (myTakara != null && myTakara.transform.parent == null && Vector3.Distance(transform.position, myTakara.transform.position) > 3f + taichou)
				{
					if (myTakara.tag == "Ball")
					{
						Destroy(myTakara);
					}
					else
					{
						myTakara = null;
					}
				}
			}
		}

		// The dig cycle needs the creature outdoors, unparented and grounded. kokohoreTime counts
		// down to a dig, and the dig runs while it is at or below zero. Leaving these conditions
		// removes the dig object.
		if (inRoom == false && transform.parent == null && grounded)
		{
			if (sleepTime < 400f && damageTime <= 0f && eatTime <= 0f && helpTime <= 0f && ikareFlag == false)
			{
				if (kokohoreTime <= 0f)
				{
					// On every dig call a held or loose item is let go, and destroyed unless
					// tagged BallVip, Enemy or Yukkuri.
					if (myTakara != null)
					{
						if (myTakara.transform.parent == null || myTakara.transform.parent == carryPos)
						{
							myTakara.transform.parent = null;

							if (myTakara.tag != "BallVip" && myTakara.tag != "Enemy" && myTakara.tag != "Yukkuri")
							{
								Destroy(myTakara);
							}
						}
					}

					// The first dig call only spawns the kokohore object as a child turned 270° on
					// X; the timer starts falling on the next call.
					if (kokohore == null)
					{
						kokohore = Instantiate(kokohoreObj, transform.position, Quaternion.Euler(0f, 0f, 0f));
						kokohore.transform.parent = transform;
						kokohore.transform.localRotation = Quaternion.Euler(270f, 0f, 0f);
					}
					else if (kokohoreTime <= -20f)
					{
						Destroy(kokohore);
						kokohoreTime = URandom.Range(60, 600);
					}
					else
					{
						yogoreTime += Time.deltaTime * 2f;
						kokohoreTime -= Time.deltaTime;

						// Two independent rolls give a 1 in 400 chance of a find per call, so
						// finds depend on frame rate.
						if (URandom.Range(0, 100) == 1 && URandom.Range(0, 4) == 1)
						{
							Destroy(kokohore);
							kokohoreTime = URandom.Range(60, 600);

							// A find cheers the creature only when kanjouTime is not negative.
							if (kanjouTime >= 0f)
							{
								kanjouTime += 30f;

								if (aijouTime < 100f)
								{
									aijouTime = 100f;
								}

								smileTime += 5f;
							}

							// Food comes on a coin flip, or always when kuufukuTime is below 50.
							// Food already held is destroyed first, so one myFood exists at a
							// time.
							if (URandom.Range(0, 2) == 1 || kuufukuTime < 50f)
							{
								if (myFood != null)
								{
									Destroy(myFood);
								}

								// foodRoll is 0–39: 0–15 donguri (16 in 40), 16–30 kinoko (15),
								// 31–35 orange (5), 36–39 banana (4).
								int foodRoll = URandom.Range(0, 40);

								if (foodRoll <= 15)
								{
									myFood = Instantiate(yukkuriSpawn.donguriObj, carryPos.position, Quaternion.Euler(0f, 0f, 0f));
								}
								else if (foodRoll <= 30)
								{
									myFood = Instantiate(yukkuriSpawn.kinokoObj, carryPos.position, Quaternion.Euler(0f, 0f, 0f));
								}
								else if (foodRoll <= 35)
								{
									myFood = Instantiate(yukkuriSpawn.orangeObj, carryPos.position, Quaternion.Euler(0f, 0f, 0f));
								}
								else if (foodRoll <= 40)
								{
									myFood = Instantiate(yukkuriSpawn.bananaObj, carryPos.position, Quaternion.Euler(0f, 0f, 0f));
								}
							}
							else
							{
								// itemRoll is 0–19: 0–2 rockBall, 3–4 ball, 5–6 nut, 7–8 shoe,
								// 9–10 ring, 11–15 house01, 16–19 house02. A house is built only
								// when none exists and is scaled by taichou; otherwise 11–15 gives
								// a donguri and 16–19 a rockBall.
								int itemRoll = URandom.Range(0, 20);

								if (itemRoll <= 2)
								{
									myTakara = Instantiate(yukkuriSpawn.rockBallObj, hatPos.position, Quaternion.Euler(0f, 0f, 0f));
								}
								else if (itemRoll <= 4)
								{
									myTakara = Instantiate(yukkuriSpawn.ballObj, hatPos.position, Quaternion.Euler(0f, 0f, 0f));
								}
								else if (itemRoll <= 6)
								{
									myTakara = Instantiate(yukkuriSpawn.nutObj, hatPos.position, Quaternion.Euler(0f, 0f, 0f));
								}
								else if (itemRoll <= 8)
								{
									myTakara = Instantiate(yukkuriSpawn.shoeObj, hatPos.position, Quaternion.Euler(0f, 0f, 0f));
								}
								else if (itemRoll <= 10)
								{
									myTakara = Instantiate(yukkuriSpawn.ringObj, hatPos.position, Quaternion.Euler(0f, 0f, 0f));
								}
								else if (itemRoll <= 15)
								{
									if (myHouse == null)
									{
										myHouse = Instantiate(yukkuriSpawn.house01Obj, hatPos.position, Quaternion.Euler(0f, 0f, 0f));
										myHouse.transform.localScale = Vector3.one * taichou;
									}
									else
									{
										myFood = Instantiate(yukkuriSpawn.donguriObj, carryPos.position, Quaternion.Euler(0f, 0f, 0f));
									}
								}
								else
								{
									if (myHouse == null)
									{
										myHouse = Instantiate(yukkuriSpawn.house02Obj, hatPos.position, Quaternion.Euler(0f, 0f, 0f));
										myHouse.transform.localScale = Vector3.one * taichou;
									}
									else
									{
										myTakara = Instantiate(yukkuriSpawn.rockBallObj, hatPos.position, Quaternion.Euler(0f, 0f, 0f));
									}
								}
							}
						}
					}
				}
				else
				{
					kokohoreTime -= Time.deltaTime;
				}
			}
			else
			{
				if (kokohoreTime <= 0f)
				{
					kokohoreTime = URandom.Range(60, 600);

					if (kokohore != null)
					{
						Destroy(kokohore);
					}
				}
			}
		}
		else
		{
			if (kokohore != null)
			{
				Destroy(kokohore);
			}
		}

		// aijouTime is capped at 160 and decays by 0.3 per second while positive.
		if (aijouTime > 0f)
		{
			if (aijouTime > 160f)
			{
				aijouTime = 160f;
			}

			aijouTime -= Time.deltaTime * 0.3f;
		}

		// The ground cast runs once every four calls: the counter climbs 0 to 3, and the fourth
		// call casts and resets it. A hit also clears fallTime and osoraPower.
		if (groundCheckTime > 2)
		{
			groundCheckTime = 0;
			RaycastHit hit;

			if (Physics.SphereCast(transform.position + Vector3.up * (taichou / 2f), taichou / 3f, Vector3.down, out hit, transform.localScale.x * 0.8f, whatGround))
			{
				grounded = true;
				fallTime = 0f;
				osoraPower = 0f;
			}
			else
			{
				grounded = false;
			}
		}
		else
		{
			groundCheckTime++;
		}

		// While hurt, the creature calls out on a 1 in 10 roll when awake (sleepTime below 490),
		// and on every call when korokoroTime is 20 or more.
		if (damageTime > 0f)
		{
			if (sleepTime < 490f && URandom.Range(0, 10) == 1 || korokoroTime >= 20f)
			{
				KakegoeSelect();
			}

			damageTime -= Time.deltaTime;
		}

		// Rotation locks are released while hurt, asleep or moving faster than 10 on X or Y; this
		// file never sets them back.
		if (damageTime > 0f || sleepTime >= 400f || rigidY.velocity.x < -10f || rigidY.velocity.x > 10f || rigidY.velocity.y < -10f || rigidY.velocity.y > 10f)
		{
			rigidY.constraints = RigidbodyConstraints.None;
		}

		if (peroperoTime > 0f)
		{
			peroperoTime -= Time.deltaTime;

			if (peroperoTime <= 0f)
			{
				peroperoTarget = null;
			}
		}

		if (sleepTime < 490f && damageTime <= 0f)
		{
			// The wander point is renewed every 2–6 s, at a whole-number offset of -10 to 9 on X
			// and Z.
			if (rndmTargetTime <= 0f)
			{
				rndmTargetTime = URandom.Range(2f, 6f);
				rndmTargetPos = transform.position + Vector3.forward * URandom.Range(-10, 10) + Vector3.right * URandom.Range(-10, 10);
			}
			else
			{
				rndmTargetTime -= Time.deltaTime;
			}

			if (smileTime > 0f)
			{
				if (smileTime > 60f)
				{
					smileTime = 60f;
				}

				smileTime -= Time.deltaTime;
			}

			runTime += Time.deltaTime;

			if (targetObj != null)
			{
				if (targetObj.tag != "Yukkuri" && targetObj.tag != "Ball" && targetObj != Camera.main.gameObject)
				{
					targetPos = targetObj.transform.position;

					// When the target is a hat worn by another creature (its parent is named
					// HatPosition and is not this transform), uramiObj becomes the hat's sixth
					// ancestor.
					if (targetObj.tag == "Hat" && targetObj.transform.parent != null && targetObj.transform.parent != transform && targetObj.transform.parent.name == "HatPosition")
					{
						uramiObj = targetObj.transform.parent.parent.parent.parent.parent.parent.gameObject;
					}
				}
				else
				{
					if (myType >= 10 && targetObj.tag == "Genkan")
					{
						Vector3 targetPosTmp = targetObj.transform.position;
						targetPosTmp.y = transform.position.y;
						targetPos = targetPosTmp;
					}
					else
					{
						targetPos = targetObj.transform.position;
					}
				}
			}
			else
			{
				targetPos = rndmTargetPos;
			}

			// The target is never below the creature's own height, so the look rotation never tips
			// it downward.
			if (targetPos.y < transform.position.y)
			{
				targetPos.y = transform.position.y;
			}

			if (toileTarget == null)
			{
				bool peroperoDone = false;

				// A lick lands within taichou + the partner's X scale + 0.1. The partner gets +4
				// kanjouTime and -1 sutoresu and becomes the target, and help and family choice
				// are skipped on that call.
				if (peroperoTime > 0f && peroperoTarget != null)
				{
					if (Vector3.Distance(transform.position, peroperoTarget.transform.position) <= taichou + peroperoTarget.transform.localScale.x + 0.1f)
					{
						peroperoTime = 0f;
						peroperoTarget.GetComponent<YukkuriMove2>().kanjouTime += 4f;
						peroperoTarget.GetComponent<YukkuriMove2>().sutoresu--;
						targetObj = peroperoTarget;
						peroperoDone = true;
					}
				}

				if (!peroperoDone)
				{
					if (helpTime <= 0f)
					{
						if (helpObj != null)
						{
							helpObj = null;
						}
					}
					else
					{
						if (URandom.Range(0, 30) == 1)
						{
							KakegoeSelect();
						}

						helpTime -= Time.deltaTime;
					}

					if (helpObj != null)
					{
						targetObj = helpObj;
					}
					else
					{
						// Every 0–29 s the first relative within 10 units is chosen: children,
						// then koibito, mama, papa, ane, imo. Once the countdown falls to 15 or
						// below, a relative target is dropped; e.g. a roll of 25 keeps it for 10
						// s.
						if (kazokuTime <= 0f)
						{
							kazokuTime = URandom.Range(0, 30);

							if (myChild1 != null && Vector3.Distance(transform.position, myChild1.transform.position) <= 10f)
							{
								targetObj = myChild1;
							}
							else if (myChild2 != null && Vector3.Distance(transform.position, myChild2.transform.position) <= 10f)
							{
								targetObj = myChild2;
							}
							else if (myChild3 != null && Vector3.Distance(transform.position, myChild3.transform.position) <= 10f)
							{
								targetObj = myChild3;
							}
							else if (myKoibito != null && Vector3.Distance(transform.position, myKoibito.transform.position) <= 10f)
							{
								targetObj = myKoibito;
							}
							else if (myMama != null && Vector3.Distance(transform.position, myMama.transform.position) <= 10f)
							{
								targetObj = myMama;
							}
							else if (myPapa != null && Vector3.Distance(transform.position, myPapa.transform.position) <= 10f)
							{
								targetObj = myPapa;
							}
							else if (myAne1 != null && Vector3.Distance(transform.position, myAne1.transform.position) <= 10f)
							{
								targetObj = myAne1;
							}
							else if (myAne2 != null && Vector3.Distance(transform.position, myAne2.transform.position) <= 10f)
							{
								targetObj = myAne2;
							}
							else if (myAne3 != null && Vector3.Distance(transform.position, myAne3.transform.position) <= 10f)
							{
								targetObj = myAne3;
							}
							else if (myImo1 != null && Vector3.Distance(transform.position, myImo1.transform.position) <= 10f)
							{
								targetObj = myImo1;
							}
							else if (myImo2 != null && Vector3.Distance(transform.position, myImo2.transform.position) <= 10f)
							{
								targetObj = myImo2;
							}
							else if (myImo3 != null && Vector3.Distance(transform.position, myImo3.transform.position) <= 10f)
							{
								targetObj = myImo3;
							}
						}
						else
						{
							kazokuTime -= Time.deltaTime;

							if (kazokuTime <= 15f)
							{
								if (targetObj == myAne1 || targetObj == myAne2 || targetObj == myAne3 || targetObj == myChild1 || targetObj == myChild2 || targetObj == myChild3 || targetObj == myImo1 || targetObj == myImo2 || targetObj == myImo3 || targetObj == myKoibito || targetObj == myMama || targetObj == myPapa)
								{
									targetObj = null;
								}
							}
						}
					}
				}
			}

			else
			{
				targetObj = toileTarget;
				targetPos = targetObj.transform.position;
			}

			// Squatting needs unkoTime of 550 or more plus one of three cases. Case one: seikaku
			// below 50, runTime at most 0 and non-negative kanjouTime. Case two: seikaku 50+,
			// non-negative kanjouTime and toileGoTime above 3. Case three: sutoresu 80+. The body
			// then turns to face straight up.
			if (seikaku < 50f && unkoTime >= 550f && runTime <= 0f && kanjouTime >= 0f || unkoTime >= 550f && seikaku >= 50f && kanjouTime >= 0f && toileGoTime > 3f || unkoTime >= 550f && sutoresu >= 80f)
			{
				animator.SetBool("EatFlag", false);
				animator.SetFloat("RunSpeed", 0f);
				animator.SetBool("UnkoFlag", true);
				targetPos = Vector3.up * 10f + transform.position;
				transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(targetPos - transform.position), 0.1f);
			}
			else if (transform.parent == Camera.main.transform)
			{
				targetPos = Camera.main.transform.position;
				transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(targetPos - transform.position), 0.1f);
			}
			else
			{
				// Each call turns 10% of the remaining way toward targetPos, so turn speed depends
				// on frame rate.
				transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(targetPos - transform.position), 0.1f);
			}

			// Near a talk partner the wait is capped at 0.5 s and drains at double speed.
			if (talkObj != null)
			{
				if (moveTime > 0.5f)
				{
					moveTime = 0.5f;
				}

				moveTime -= Time.deltaTime * 2f;
			}

			// A controller press is used once. A non-flyer gets a fresh ground cast and, on a hit,
			// a push forward and up of 800 × taichou each. A flyer gets flyTime 6 and a lift.
			if (pressControllA)
			{
				pressControllA = false;

				if (flyFlag == false)
				{
					RaycastHit hit;

					if (Physics.SphereCast(transform.position + Vector3.up * (taichou / 2f), taichou / 3f, Vector3.down, out hit, transform.localScale.x * 0.8f, whatGround))
					{
						grounded = true;
					}
					else
					{
						grounded = false;
					}

					if (grounded)
					{
						rigidY.AddForce(transform.forward * (taichou * 800f) + Vector3.up * taichou * 800f);
					}
				}
				else
				{
					flyTime = 6f;
					rigidY.AddForce(Vector3.up * taichou * 800f);
				}
			}

			if (kokohoreTime > 0f && moveTime <= 0f && animator.GetBool("EatFlag") == false)
			{
				Target();
				KakegoeSelect();

				if (targetObj != null)
				{
					// The next wait is 2–4 s with a target and 5–10 s without. At 40 or less
					// healthTime it is multiplied by 2 + (4 − healthTime/10); e.g. healthTime 20
					// gives ×4, so 3 s becomes 12 s before scaling by taichou.
					moveTime = URandom.Range(2f, 4f);

					if (healthTime <= 40f)
					{
						moveTime *= 2f + (4f - healthTime / 10f);
					}
				}
				else
				{
					moveTime = URandom.Range(5f, 10f);

					if (healthTime <= 40f)
					{
						moveTime *= 2f + (4f - healthTime / 10f);
					}
				}

				moveTime *= taichou;
				// Speed and jump scale by taichou (fixed 10 and 6 with hats 70–77). They are
				// halved at low health, floored at 0.1, then multiplied by 5 and 30. E.g.
				// moveSpeed 2 at taichou 0.5 gives 1, then 5.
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

				speed *= 5f;
				jump *= 30f;

				// Singing or squatting zeroes the burst, and costume 98 cuts it to 40%.
				if (songTime >= 60f || seikaku < 50f && unkoTime >= 550f && runTime <= 0f && kanjouTime >= 0f && animator.GetBool("UnkoFlag") || unkoTime >= 550f && seikaku >= 50f && kanjouTime >= 0f && toileGoTime > 3f && animator.GetBool("UnkoFlag"))
				{
					speed = 0f;
					jump = 0f;
				}

				if (nowCostume == 98)
				{
					speed *= 0.4f;
					jump *= 0.4f;
				}

				// A talk partner closer than 2 × taichou limits the burst to a grounded hop.
				if (talkObj == null || talkObj != null && Vector3.Distance(transform.position, talkObj.transform.position) >= taichou * 2f)
				{
					if (surisuriTime >= 10f)
					{
						speed /= 2f;
						jump /= 2f;
					}

					// High seiyoku makes bursts 40% stronger, except with hats 70–77. The
					// thresholds are above 3000 for myType 0, 7000 for 1, and 9000 for 2 and up
					// when not flying.
					if (myType == 0 && seiyoku > 3000f || myType == 1 && seiyoku > 7000f || myType >= 2 && flyFlag == false && seiyoku > 9000f)
					{
						if (nowHatNumber < 70 || nowHatNumber > 77)
						{
							moveTime -= Time.deltaTime;
							speed *= 1.4f;
							jump *= 1.4f;
						}
					}

					if (nowHatNumber >= 76 && nowHatNumber <= 77)
					{
						jump *= 0.4f;
					}

					// Ground movement applies while flyTime is below 15 or a flyer is more than 4
					// units above the camera; otherwise the flying branch lifts it.
					if (flyTime < 15f || flyFlag && transform.position.y > Camera.main.transform.position.y + 4f)
					{
						if (flyTime < 0f)
						{
							rigidY.AddForce(Camera.main.transform.forward * (speed * 8f) + Camera.main.transform.up * 150f);
						}
						else if (grounded)
						{
							if (korokoroTime < 30f)
							{
								// A runTime above 5 runs with a fifth of the wait, and above 10
								// resets it to -4 to 2. Otherwise the creature hops, with a 1 in
								// 10 double jump below hat 70 and half jump at hat 70 and up.
								if (runTime > 5f)
								{
									moveTime *= 0.2f;

									if (runTime > 10f)
									{
										runTime = URandom.Range(-4f, 2f);
									}

									animator.SetFloat("RunSpeed", 11f);
									rigidY.AddForce(transform.forward * (speed * 1.05f));
								}
								else
								{
									animator.SetFloat("RunSpeed", 6f);

									if (nowHatNumber < 70 && URandom.Range(0, 10) == 1)
									{
										rigidY.AddForce(transform.forward * (speed * 1f) + Vector3.up * jump * 2f);
										jumpTime = 1f;
									}
									else if (nowHatNumber < 70)
									{
										rigidY.AddForce(transform.forward * speed + Vector3.up * jump);
									}
									else
									{
										rigidY.AddForce(transform.forward * speed + Vector3.up * jump / 2f);
									}
								}
							}
							else
							{
								moveTime *= 0.2f;
								animator.SetFloat("RunSpeed", 21f);
								rigidY.AddForce(transform.forward * (speed * 2f));
							}
						}
						else if (transform.parent == null)
						{
							if (runTime > 5f)
							{
								if (runTime > 10f)
								{
									runTime = URandom.Range(-4f, 2f);
								}

								rigidY.AddForce(transform.forward * (speed * 1.05f));
							}
							else if (URandom.Range(0, 10) == 1)
							{
								rigidY.AddForce(transform.forward * (speed * 4f));
								jumpTime = 1f;
							}
							else
							{
								rigidY.AddForce(transform.forward * (speed * 4f));
							}
						}
					}
					else
					{
						// The flying lift is a fixed 200 below myType 10, otherwise jump with a
						// floor of 150. The next wait is only 0.25–0.5 s, and flyTime above 30
						// drops to 0–4.
						if (jump < 150f)
						{
							jump = 150f;
						}

						if (myType < 10)
						{
							rigidY.AddForce(transform.forward * (speed * 1f) + Vector3.up * 200f);
						}
						else
						{
							rigidY.AddForce(transform.forward * (speed * 2f) + Vector3.up * jump * 1f);
						}

						moveTime = URandom.Range(0.25f, 0.5f);

						if (flyTime > 30f)
						{
							flyTime = URandom.Range(0, 5);
						}
					}
				}

				else if (grounded)
				{
					rigidY.AddForce(transform.forward * speed + Vector3.up * jump * 2f);
				}
			}

			else if (talkObj == null || talkObj != null && Vector3.Distance(transform.position, talkObj.transform.position) >= taichou * 6f)
			{
				if (korokoroTime < 30f)
				{
					if (kokohoreTime > 0f)
					{
						if (eatTime <= 0f)
						{
							if (jumpTime > 0f)
							{
								jumpTime -= Time.deltaTime;
								rigidY.AddForce(transform.forward * taichou);
							}

							if (!grounded)
							{
								animator.SetFloat("RunSpeed", 6f);
							}
							else if (runTime > 5f)
							{
								// A grounded run drains moveTime by ten times the frame time,
								// keeping runs to quick bursts.
								moveTime -= Time.deltaTime * 10f;
								animator.SetFloat("RunSpeed", 11f);
							}
							else
							{
								animator.SetFloat("RunSpeed", 0f);
							}
						}
					}
					else
					{
						animator.SetFloat("RunSpeed", 11f);
					}
				}
				else
				{
					animator.SetFloat("RunSpeed", 21f);
				}
			}

			else if (talkObj != null)
			{
				animator.SetFloat("RunSpeed", 0f);
			}
		}

		else if (talkObj == null || talkObj != null && Vector3.Distance(transform.position, talkObj.transform.position) >= taichou * 6f)
		{
			if (korokoroTime <= 0f)
			{
				animator.SetFloat("RunSpeed", 0f);
			}
			else
			{
				animator.SetFloat("RunSpeed", 0f);
			}
		}

		else if (talkObj != null)
		{
			animator.SetFloat("RunSpeed", 0f);
		}
	}

	/// <summary>
	/// Each voice selector leaves kakegoeClip unchanged at 50 or less healthTime; otherwise it
	/// picks an index from 0 to Length − 1.
	/// </summary>
	void KaeshiteVoiceSelect()
	{
		if (healthTime <= 50f)
		{
			return;
		}

		int index = URandom.Range(0, kaeshiteVoice.Length);
		kakegoeClip = kaeshiteVoice[index];
	}

	void AtsuiVoiceSelect()
	{
		if (healthTime <= 50f)
		{
			return;
		}

		int index = URandom.Range(0, atsuiVoice.Length);
		kakegoeClip = atsuiVoice[index];
	}

	void SamuiVoiceSelect()
	{
		if (healthTime <= 50f)
		{
			return;
		}

		int index = URandom.Range(0, samuiVoice.Length);
		kakegoeClip = samuiVoice[index];
	}

	void GomenVoiceSelect()
	{
		if (healthTime <= 50f)
		{
			return;
		}

		int index = URandom.Range(0, gomenVoice.Length);
		kakegoeClip = gomenVoice[index];
	}

	void DoushiteVoiceSelect()
	{
		if (healthTime <= 50f)
		{
			return;
		}

		int index = URandom.Range(0, doushiteVoice.Length);
		kakegoeClip = doushiteVoice[index];
	}

	/// <summary>
	/// One sphere per creature is reused. It is created once with dontDestroy, limitSize 10 and
	/// this object as master. Later calls move it here, set the type and reactivate it. While it is
	/// still active, calls do nothing.
	/// </summary>
	void VoiceSphere(string type)
	{
		if (sphereVoice == null || sphereVoice != null && sphereVoice.active == false)
		{
			if (sphereVoice == null)
			{
				sphereVoice = Instantiate(kyoufuSphereObj, transform.position, transform.rotation);
				sphereVoice.tag = "Voice";
				sphereVoice.GetComponent<DestroySphere>().dontDestroy = true;
				sphereVoice.GetComponent<DestroySphere>().limitSize = 10f;
				sphereVoice.GetComponent<DestroySphere>().myMaster = gameObject;
				sphereVoice.GetComponent<DestroySphere>().voiceType = type;
			}
			else
			{
				sphereVoice.transform.position = transform.position;
				sphereVoice.GetComponent<DestroySphere>().voiceType = type;
				sphereVoice.SetActive(true);
			}
		}
	}

	void ReturnVoice()
	{
		if (healthTime <= 50f)
		{
			return;
		}

		if (kusaitime > 0f)
		{
			kusaitime -= Time.deltaTime;

			if (URandom.Range(0, 8) == 0)
			{
				KakegoeSelect();
			}
		}

		// songTime rises by 0.4 per second while not rolling, so 0 to 60 takes 150 s. At 60 it
		// jumps to 80–94 and a song starts.
		if (songTime >= 60f)
		{
			// A song needs every calm condition listed here; any failure ends it by zeroing
			// songTime.
			if (kanjouTime >= 0f && korokoroTime < 30f && kusaitime <= 0f && helpTime <= 0f && eatTime <= 0f && damageTime <= 0f && sleepTime < 400f && kuufukuTime > 400f && ikariTime <= 0f && peroperoTime <= 0f && unkoTime < 550f && healthTime >= 40f && jumyouTime > 100f)
			{
				if (taichou >= 0.25f && animator.GetInteger("DanceNum") == 0)
				{
					animator.SetInteger("DanceNum", URandom.Range(1, 3));
				}

				surisuriTime = 0f;

				// During a song songTime is capped at 100 and falls 1 per second. A start at 87
				// dances 27 s, then resets to 0–29.
				if (songTime > 100f)
				{
					songTime = 100f;
				}

				songTime -= Time.deltaTime;

				if (songTime >= 60f)
				{
					if (URandom.Range(0, 12) == 0)
					{
						KakegoeSelect();
					}

					// The dance changes every 0–9 s. Bodies of taichou 0.25 or more get dance 1 or
					// 2; smaller ones may also get 0.
					if (danceChangeTime <= 0f)
					{
						danceChangeTime = URandom.Range(0, 10);

						if (taichou >= 0.25f)
						{
							animator.SetInteger("DanceNum", URandom.Range(1, 3));
						}
						else
						{
							animator.SetInteger("DanceNum", URandom.Range(0, 3));
						}
					}
					else
					{
						danceChangeTime -= Time.deltaTime;
					}

					animator.speed = 1f;
				}
				else
				{
					songTime = URandom.Range(0, 30);
				}
			}
			else
			{
				songTime = 0f;
			}
		}
		else
		{
			animator.SetInteger("DanceNum", 0);

			if (korokoroTime < 30f)
			{
				songTime += Time.deltaTime * 0.4f;

				if (songTime < 0f)
				{
					songTime = 0f;
				}
				else if (songTime >= 60f)
				{
					songTime = URandom.Range(80, 95);
				}
			}
		}

		// RunSpeed is zeroed on every call past the health check.
		animator.SetFloat("SongTime", songTime);
		animator.SetFloat("RunSpeed", 0f);
	}
}
