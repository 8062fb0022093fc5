/*
 * Drives a physics object that can be a self-driving toy or plane, a car a creature can ride, or
 * food that creatures eat. Start rolls per-instance settings. Update then steers autoCar objects,
 * which alternate between hopping toward a target while shooting and wandering to random points.
 * For other objects, Update seats a rider, shrinks idle food and takes repeat bites while the food
 * rides a creature's tongue. OnCollisionEnter picks targets, drivers and eaters and copies a
 * food's stats onto the YukkuriMove2 it touches. Trigger handlers cover being shot, pressed,
 * binned or floating, and FixedUpdate flies the object under the mouse after the camera rig hands
 * it over.
 */
using UnityEngine;
using UnityEngine.UI;
using NAudio;
using System;

public class MoveLimitter : MonoBehaviour {

	/// <summary>
	/// Set while inside a trigger tagged "Water" and cleared on exit; Update pushes the body upward
	/// while it is set.
	/// </summary>
	private bool waterFlag;
	private float waterTime;

	public bool toy;
	/// <summary>
	/// When nonzero at Start it becomes the uniform scale, and from then on it tracks
	/// transform.localScale.x every frame; zero leaves the scale alone.
	/// </summary>
	public float taichou;
	private bool taichouFlag;

	private float modeChangeTime;

	public bool plane;

	/// <summary>
	/// Bounds in seconds for the delay between shots: Start picks minTime in 0.5–2 and maxTime
	/// between 2 and 10 times that, e.g. minTime 1 gives maxTime 2–10.
	/// </summary>
	private float maxTime;
	private float minTime;

	public GameObject myAmmo02;
	public GameObject myAmmo;

	/// <summary>
	/// Seconds until the next shot; it counts down only while chasing a target.
	/// </summary>
	private float ammoTime;
	/// <summary>
	/// autoCar movement runs only while this is true; OnMouseDown2 and Start's chase branch set it.
	/// </summary>
	private bool onOff = true;

	/// <summary>
	/// Seconds until wander mode picks a new random point.
	/// </summary>
	private float targetTime;

	/// <summary>
	/// Hop cooldown: starting at 3 delays the first hop by 3 seconds, after which hops come every
	/// 0.2 seconds.
	/// </summary>
	private float moveTime = 3f;

	private Vector3 randomTargetPos;

	public bool chaseMode;

	/// <summary>
	/// Set by OnCollisionEnter when an autoCar bumps a "Yukkuri"; while null, chase mode hops but
	/// neither aims nor fires.
	/// </summary>
	public GameObject targetObj;

	/// <summary>
	/// Added to the eater's kanjouTime on each bite; 40% of it also goes to aijouTime, and 1% to
	/// koukando on a 1-in-10 roll.
	/// </summary>
	public float happy = 10f;

	/// <summary>
	/// Divided by the eater's taichou before being added to kuufukuTime. The exact value 123
	/// selects a separate mode: no shrink on the first bite, no bite sound, and destruction below
	/// scale 0.06 instead of 0.14.
	/// </summary>
	public float kuufuku = 30f;

	/// <summary>
	/// Added to healthTime; 30 or more also gives a chance to raise reqHairNumber.
	/// </summary>
	public float health = 1f;

	/// <summary>
	/// Copied over the eater's value rather than added; 0.0003 or more also earns 1 money when the
	/// food attaches to a tongue.
	/// </summary>
	public float seichouEiyou = 0.0001f;

	public bool autoCar;
	/// <summary>
	/// The driver's YukkuriMove2, cached when it climbs in and cleared once myDriver is gone.
	/// </summary>
	private YukkuriMove2 ymove;
	private Rigidbody myRigid;

	public bool thiIsCar;
	public Rigidbody myDriver;
	/// <summary>
	/// Hinge added to the driver's object and linked to this car; its presence switches Update from
	/// pulling the driver in to driving.
	/// </summary>
	private HingeJoint myJoint;
	/// <summary>
	/// This item's own 1–3 second cooldown between bites in Update.
	/// </summary>
	private float eatTime;
	/// <summary>
	/// Food that starts or shortens the eater's ninshinTime instead of feeding it.
	/// </summary>
	public bool heart;
	public bool noSale;
	public bool dontDelete;
	public bool animal;

	/// <summary>
	/// One-second settle delay: collisions, clicks, the rotation lock and food cleanup wait until
	/// it reaches zero, and autoCar objects zero it at once in Update.
	/// </summary>
	private float startTime = 1f;
	public bool lockRot;
	/// <summary>
	/// Rotation captured at Start and reapplied every frame when lockRot is set.
	/// </summary>
	private Quaternion oriRot;

	public bool food;

	/// <summary>
	/// True while the player flies this object with the mouse; OnMouseDown2 sets it and FixedUpdate
	/// clears it on release.
	/// </summary>
	private bool osoraFlag;
	public float damage;
	/// <summary>
	/// Zero means eating resets sleepTime to a whole number 300–349 (or to 0 if it is already 495
	/// or more); otherwise the value is added and capped at 491.
	/// </summary>
	public float sleep;

	void Start () {

		if (taichou != 0) {

			taichouFlag = true;

			transform.localScale = Vector3.one * taichou;
		}

		if (autoCar) {

			// Integer Range(0, 2) returns 0 or 1, so half of the autoCar objects start in chase
			// mode.
			if (UnityEngine.Random.Range (0, 2) == 0) {

				chaseMode = true;

			}
		}

		myRigid = GetComponent<Rigidbody> ();

		audios = GetComponent<AudioSource> ();

		if (lockRot) {

			oriRot = transform.rotation;

		}

		if (chaseMode) {

			onOff = true;

			// The first shot waits 2–10 seconds.
			ammoTime = UnityEngine.Random.Range (2f, 10f);

		}

		minTime = UnityEngine.Random.Range (0.5f, 2f);

		maxTime = UnityEngine.Random.Range (minTime * 2f, minTime * 10f);

		// Integer range 0–4, so one instance in five fires myAmmo02.
		if (UnityEngine.Random.Range (0, 5) == 1) {

			myAmmo = myAmmo02;
		}

		// Objects spawned with the "Yukkuri" tag are retagged "Food", and the sphere collider is
		// recentred on the pivot.
		if (gameObject.tag == "Yukkuri") {

			gameObject.tag = "Food";

			GetComponent<SphereCollider> ().center = Vector3.zero;

		}

		if (transform.childCount > 0) {

			transform.GetChild (0).gameObject.SetActive (true);

		}
	}

	/// <summary>
	/// Added to the eater's hotTime; a negative value also caps bodyTemp at 20.
	/// </summary>
	public float hotTemp;

	/// <summary>
	/// The creature currently eating this food; collisions set it, and Update keeps biting through
	/// it while the food stays on that creature's tongue.
	/// </summary>
	YukkuriMove2 yukkuriMove;

	/// <summary>
	/// Clip swapped in for the final bite, once the scale drops below 0.14.
	/// </summary>
	public AudioClip gokkun;

	/// <summary>
	/// Carries the object under the mouse while osoraFlag is set, then throws it when the button is
	/// released.
	/// </summary>
	void FixedUpdate () {

		if (osoraFlag) {

			if (Input.GetMouseButton (0)) {

				Vector3 mousePos = Input.mousePosition;

				// Moving the cursor point one unit in front of the camera makes ScreenToWorldPoint
				// return a point off the camera's position.
				mousePos.z += 1;

				// Velocity is proportional to the gap (gain 10), so the object catches up fast and
				// eases in; the target is offset 0.5 along the camera's forward.
				myRigid.velocity =  (Camera.main.ScreenToWorldPoint (mousePos) - transform.position + Camera.main.transform.forward * 0.5f) * 10f;

			} else {

				// Control goes back to the rig by clearing its MoveRoom flag as well as the local
				// one; then the object is unparented and thrown forward at speed 10.
				Camera.main.transform.parent.GetComponent<MoveRoom> ().osoraFlag = false;

				osoraFlag = false;

				transform.parent = null;

				myRigid.velocity = Camera.main.transform.forward * 10f;

			}
		}

	}

	/// <summary>
	/// Prefab spawned as a "Mezamashi" sphere when the object is clicked or bumped.
	/// </summary>
	public GameObject kyoufuObj;

	/// <summary>
	/// The spawned sphere; a new one is made only while this is null, so there is at most one per
	/// object while it lives.
	/// </summary>
	private GameObject sphere;

	/// <summary>
	/// Seconds since the last 0.99 idle shrink.
	/// </summary>
	private float foodTime;

	private AudioSource audios;

	void Update () {

		// While in water, an upward force of 50 is added each frame when waterTime is zero or
		// less.
		if (waterFlag) {

			if (waterTime <= 0f) {

				myRigid.AddForce (Vector3.up * 50f);
			
			} else {

				waterTime = 0.5f;

			}
		}
			
		if (Application.loadedLevel != 999999) {

			// Steering for self-driving toys and planes; the else branch handles cars, props and
			// food.
			if (autoCar) {

				if (onOff) {

					if (toy) {

						// Toys flip between chasing and wandering. After 20 seconds the timer
						// restarts at a whole number 0–14, so the next flip comes 6–20 seconds
						// later (a reset to 5 flips after 15 s).
						modeChangeTime += Time.deltaTime;

						if (modeChangeTime > 20f) {

							modeChangeTime = UnityEngine.Random.Range (0, 15);

							if (chaseMode) {

								chaseMode = false;

							} else {

								chaseMode = true;

							}
						}
					}

					// Zeroing startTime here lets collisions act at once for autoCar objects.
					startTime = 0f;

					if (chaseMode) {

						// While the object is carried, the hop timer is held at 3, so hopping
						// resumes 3 seconds after release.
						if (transform.parent != null) {

							moveTime = 3f;

						}

						// Hops every 0.2 s by setting velocity directly: ground units get a small
						// forward-and-up hop, planes a push along -forward with a lift of 2.
						if (moveTime <= 0f) {

							moveTime = 0.2f;

							if (!plane) {

								myRigid.velocity = transform.forward * 1f + Vector3.up * 0.5f;

							} else {

								myRigid.velocity = transform.forward * -3f + Vector3.up * 2f;

							}


						} else {

							moveTime -= Time.deltaTime;
						}

						if (targetObj != null) {

								// When the cooldown ends, a shot spawns 0.3 ahead, scaled to 0.1
								// and moving forward at 10, and the next delay is drawn from
								// [minTime, maxTime].
								if (myAmmo != null) {

									if (ammoTime <= 0f) {

										GameObject ammo = Instantiate (myAmmo, transform.position + transform.forward * 0.3f, transform.rotation) as GameObject;

										ammo.transform.localScale = Vector3.one * 0.1f;

										ammo.GetComponent<Rigidbody> ().velocity = transform.forward * 10f;

										ammoTime = UnityEngine.Random.Range (minTime, maxTime);

									}
								}

								if (ammoTime > 0f) {

									ammoTime -= Time.deltaTime;
								}

							Vector3 targetPos = targetObj.transform.position;

							// Ground units flatten the target to their own height so they turn
							// only about the vertical. Planes ignore the target and aim at a fresh
							// random point within ±30 each frame, so they weave.
							if (!plane) {

								targetPos.y = transform.position.y;

							} else {

								targetPos = transform.position + new Vector3 (UnityEngine.Random.Range (-30f, 30f), UnityEngine.Random.Range (-1, 3), UnityEngine.Random.Range (-30f, 30f));

							}

							// With factor deltaTime the rotation covers only a fraction of the
							// remaining angle each frame, so the turn eases out instead of
							// snapping.
							transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (targetPos - transform.position), Time.deltaTime * 1f);

						}

					} else {

						// In wander mode, ground units push forward with force 15 until their
						// speed reaches 30; planes reuse the 0.2 s hop.
						if (!plane) {

							if (myRigid.velocity.magnitude < 30f) {

								myRigid.AddForce (transform.forward * 15f);

							}

						} else {

							if (moveTime <= 0f) {

								moveTime = 0.2f;

								myRigid.velocity = transform.forward * -3f + Vector3.up * 2f;

							} else {

								moveTime -= Time.deltaTime;

							}
						}


						// Every 5–10 s a new wander point is chosen within ±10 of the current
						// position (planes also −1 to +3 vertically), and the object turns toward
						// it at rate 0.6.
						if (targetTime <= 0f) {

							targetTime = UnityEngine.Random.Range (5f, 10f);

							if (!plane) {

								randomTargetPos = transform.position + new Vector3 (UnityEngine.Random.Range (-10f, 10f), 0f, UnityEngine.Random.Range (-10f, 10f));

							} else {

								randomTargetPos = transform.position + new Vector3 (UnityEngine.Random.Range (-10f, 10f), UnityEngine.Random.Range (-1f, 3f), UnityEngine.Random.Range (-10f, 10f));
								
							}

						} else {

							targetTime -= Time.deltaTime;

						}

						transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (randomTargetPos - transform.position), Time.deltaTime * 0.6f);

					}

				}

			} else {

				// myDriver is the creature that bumped this car in OnCollisionEnter.
				if (myDriver != null) {

					// Riding continues only while neither the driver nor the car has a parent; if
					// either is picked up, the else branch removes the joint and releases the
					// driver.
					if (myDriver.transform.parent == null && transform.parent == null) {

						ymove.flyTime = 0f;

						// Turns the car slowly (rate 0.2) toward a point 10 units ahead of the
						// driver, at the car's own height.
						Vector3 targetPos = myDriver.transform.position + myDriver.transform.forward * 10f;

						targetPos.y = transform.position.y;

						transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (targetPos - transform.position), Time.deltaTime * 0.2f);

						// With a joint the driver is seated, and the car drives forward at four
						// times the driver's scale, e.g. scale 0.5 gives speed 2.
						if (myJoint != null) {

							// While the driver's onaraPos has a child, the driver's own body is
							// pushed forward and down (force 60, while its speed is below 100)
							// instead of the car.
							if (ymove.onaraPos.childCount > 0) {

								if (ymove.rigidY.velocity.magnitude < 100f) {

									ymove.rigidY.AddForce ((transform.forward + Vector3.down) * 60f);

								}

							} else {

								// Set every frame while the conditions hold, so these three timers
								// stay at 999 for the ride.
								if (ymove.damageTime <= 0f && ymove.kanjouTime >= 0f && ymove.ikariTime <= 0f) {

									ymove.smileTime = 999f;
									ymove.kanjouTime = 999f;
									ymove.aijouTime = 999f;

								}

								myRigid.velocity = transform.forward * (myDriver.transform.localScale.x * 4f);
							}

							// The seat breaks once the driver is more than one driver-scale from
							// the car; the next frame falls to the pull-in branch.
							if (Vector3.Distance (myDriver.transform.position, transform.position) > myDriver.transform.localScale.x * 1f) {

								Destroy (myJoint);

							}

						} else {

							if (ymove.onaraPos.childCount > 0) {

								if (ymove.rigidY.velocity.magnitude < 100f) {

									ymove.rigidY.AddForce ((transform.forward + Vector3.down) * 60f);

								}

							} else {

								// Without a joint the car is pulled toward a point one
								// driver-scale below the driver (gain 30) while the driver is
								// nudged up, closing the gap from both sides.
								myRigid.velocity = (myDriver.transform.position - transform.position + Vector3.down * myDriver.transform.localScale.x) * 30f;

								ymove.rigidY.AddForce (Vector3.up * 5f);
							}

							// A hinge forms within 0.8 driver-scales and the driver is dropped
							// beyond 2: for scale 0.5 that means attaching under 0.4 units and
							// giving up past 1.0.
							if (Vector3.Distance (myDriver.transform.position, transform.position) <= myDriver.transform.localScale.x * 0.8f) {

								myJoint = myDriver.gameObject.AddComponent<HingeJoint> ();

								myJoint.connectedBody = myRigid;

							} else if (Vector3.Distance (myDriver.transform.position, transform.position) > myDriver.transform.localScale.x * 2f) {

								myDriver = null;

							}
						}

					} else {

						if (myJoint != null) {

							Destroy (myJoint);

						}

						myDriver = null;

					}
				}

				if (thiIsCar && myDriver == null && ymove != null) {

					ymove = null;

				}

				// Objects 6 or more units above the camera get a weak downward pull of 1.
				if (transform.position.y >= Camera.main.transform.position.y + 6f) {

					myRigid.AddForce (Vector3.down * 1f);

				}


				// Everything in this block waits until the one-second startTime has run out after
				// spawning.
				if (startTime <= 0f) {
					
					if (lockRot) {

						transform.rotation = oriRot;

					}

					if (food) {

						// Small food is destroyed: normal food below 0.14 once its sound stops, so
						// a playing clip is not cut off; kuufuku 123 food below 0.06.
						if ((kuufuku != 123f && transform.localScale.x < 0.14f && !audios.isPlaying) || (kuufuku == 123f && transform.localScale.x < 0.06f)) {

							Destroy (gameObject);

						}

						// Every 10 s, idle food shrinks to 99% unless dontDelete is set; at that
						// rate scale 0.2 falls under 0.14 after 36 shrinks, about 6 minutes.
						if (foodTime > 10f) {

							foodTime = 0f;

							if (!dontDelete) {

								transform.localScale *= 0.99f;
							}

						} else {

							foodTime += Time.deltaTime;

						}
					}

				} else {

					startTime -= Time.deltaTime;

				}

				// For kuufuku 123 food, dontDelete is dropped once the food is picked up or falls
				// below 0.14, and the eater link survives only while the food is parented to an
				// object named "Bero1".
				if (kuufuku == 123) {

					if (transform.parent == null) {

						if (transform.localScale.x < 0.14f) {

							dontDelete = false;

						}
					}

					if (transform.parent != null) {

						dontDelete = false;

					}

					if (transform.parent == null) {

						yukkuriMove = null;

					} else {

						if (transform.parent != null && transform.parent.name != "Bero1") {

							yukkuriMove = null;
						}
					}
				}

				// Repeat bites need size 0.14 or more (Unko-tagged items only when kuufukuTime ≤
				// 400), an eater with kuufukuTime ≤ 400, seikaku < 50 or foodSearchTime ≤ 0,
				// positive health and jumyou timers, and no chewing in progress.
				if (food) {

					if (yukkuriMove != null) {

						if ((transform.localScale.x >= 0.14f && gameObject.tag != "Unko") || (transform.localScale.x >= 0.14f && gameObject.tag == "Unko" && yukkuriMove.kuufukuTime <= 400f)) {
							
							if (yukkuriMove.kuufukuTime <= 400f || yukkuriMove.seikaku < 50f || yukkuriMove.foodSearchTime <= 0f) {
								
								if (yukkuriMove.healthTime > 0f && yukkuriMove.jumyouTime > 0f && yukkuriMove.eatTime <= 0f) {
									
									if (eatTime <= 0f) {

										if (kuufuku != 123f) {
											// A bite keeps 95% of the scale, then removes 0.1 per
											// axis: 0.5 → 0.375 → 0.256 → 0.143 → 0.036, four
											// bites before the size test fails.
											transform.localScale *= 0.95f;
											transform.localScale = new Vector3 (transform.localScale.x - 0.1f, transform.localScale.y - 0.1f, transform.localScale.z - 0.1f);

										}

										if (kuufuku != 123f) {

											// The bite that takes the scale below 0.14 plays
											// gokkun in place of the current clip.
											if (transform.localScale.x < 0.14f) {
												audios.clip = gokkun;
											}

											audios.Play ();
										}

										eatTime = UnityEngine.Random.Range (1f, 3f);

										if (gameObject.tag == "Unko") {
											
											yukkuriMove.sutoresu++;

										}

										yukkuriMove.lastFood = gameObject.name;

										// The eater's chew timer grows by 2–4 s per bite, capped
										// at 10 here and at 5 in the collision path.
										yukkuriMove.eatTime += UnityEngine.Random.Range (2f, 4f);

										if (yukkuriMove.eatTime > 10f) {

											yukkuriMove.eatTime = 10f;
										}

										// Fullness scales inversely with eater size: kuufuku 30
										// given to an eater of taichou 0.5 adds 60.
										yukkuriMove.kuufukuTime += kuufuku * (1f / yukkuriMove.taichou);
										yukkuriMove.healthTime += health;
										yukkuriMove.kanjouTime += happy;
										yukkuriMove.hotTime += hotTemp;
										// Assigned rather than summed, so the last food eaten sets
										// this value.
										yukkuriMove.seichouEiyou = seichouEiyou;

										if (hotTemp < 0f && yukkuriMove.bodyTemp > 20f) {

											yukkuriMove.bodyTemp = 20f;
										}

										yukkuriMove.damageTime += damage;

										// Mood effects apply only while kanjouTime is not negative
										// after adding happy: a 50% chance of smileTime 3, plus
										// aijouTime += 0.4·happy (4 with the default of 10).
										if (yukkuriMove.kanjouTime >= 0f) {

											if (UnityEngine.Random.Range (0, 2) == 1) {

												yukkuriMove.smileTime = 3f;

											}

											yukkuriMove.aijouTime += happy * 0.4f;

										}

										if (UnityEngine.Random.Range (0, 10) == 1) {

											yukkuriMove.koukando += happy * 0.01f;

										}

										// Nonzero sleep is capped at 491, which keeps the value
										// below the 495 threshold that sends a later reset to 0.
										if (sleep == 0f) {

											if (yukkuriMove.sleepTime < 495f) {

												yukkuriMove.sleepTime = UnityEngine.Random.Range (300, 350);

											} else {

												yukkuriMove.sleepTime = 0f;
											}

										} else {

											yukkuriMove.sleepTime += sleep;

											if (yukkuriMove.sleepTime > 491f) {

												yukkuriMove.sleepTime = 491f;

											}

										}
											
										// Food with health 30 or more may request hair: 1 in 5
										// from none and 1 in 10 from one here, against 1 in 10 and
										// 1 in 20 in the collision path.
										if (health >= 30f && yukkuriMove.hairNumber == 0 && UnityEngine.Random.Range (0, 5) == 1) {

											yukkuriMove.reqHairNumber += 1;

										} else if (health >= 30f && yukkuriMove.hairNumber >= 1) {

											if (yukkuriMove.hairNumber == 1 && UnityEngine.Random.Range (0, 10) == 1) {

												yukkuriMove.reqHairNumber += 1;

											}

											// For these types a 1-in-30 roll restores
											// reqMomiStyleL when it is 0 and the original differs,
											// half the time one step lower if the original is 2 or
											// more; the right side does the same when
											// momiageSizeR00 is 0.
											if ((yukkuriMove.myType >= 0 && yukkuriMove.myType <= 1) || (yukkuriMove.myType == 5 || (yukkuriMove.myType >= 10))) {
												
												if (yukkuriMove.reqMomiStyleL == 0 && yukkuriMove.orijinalMomiStyleL != yukkuriMove.reqMomiStyleL && UnityEngine.Random.Range (0, 30) == 2) {

													if (yukkuriMove.orijinalMomiStyleL >= 2 && UnityEngine.Random.Range (0, 2) == 1) {

														yukkuriMove.reqMomiStyleL = yukkuriMove.orijinalMomiStyleL - 1;

													} else {

														yukkuriMove.reqMomiStyleL = yukkuriMove.orijinalMomiStyleL;

													}

												}
											}

											if (yukkuriMove.myType == 0 || yukkuriMove.myType == 5 || (yukkuriMove.myType >= 10)) {

												if (yukkuriMove.momiageSizeR00 == 0f && UnityEngine.Random.Range (0, 30) == 3) {

													if (yukkuriMove.orijinalMomiStyleR >= 2 && UnityEngine.Random.Range (0, 2) == 1) {

														yukkuriMove.reqMomiStyleR = yukkuriMove.orijinalMomiStyleR - 1;

													} else {

														yukkuriMove.reqMomiStyleR = yukkuriMove.orijinalMomiStyleR;

													}

												}

											}

										}

									} else {

										// The cooldown counts down only in frames where all the
										// eat conditions above hold.
										eatTime -= Time.deltaTime;
									}
								}
							}
						}
					}
				}
			}
		}

		// Once set, taichou follows the live scale, so bites and idle shrinking show up in it.
		if (taichouFlag) {

			taichou = transform.localScale.x;
		}
	}

	/// <summary>
	/// OnMouseDown2 is not a Unity message, so Unity does not call it by itself.
	/// </summary>
	void OnMouseDown2 () {

		// Any click wakes physics and makes the collider solid, even when the range checks below
		// fail.
		onOff = true;

		myRigid.useGravity = true;

		GetComponent<Collider> ().isTrigger = false;

		// Acts only after the startTime delay, for non-animals within 15 units and with the right
		// button up; the inner test narrows this to 6 units.
		if (startTime <= 0f && !animal && Vector3.Distance (transform.position, Camera.main.transform.position) <= 15f && !Input.GetMouseButton (1)) {

			if (Vector3.Distance (Camera.main.transform.position, transform.position) <= 6f) {

				// In pick mode, clicking the object the rig already carries starts mouse flight in
				// FixedUpdate; otherwise the object is requested for carrying if no request is
				// pending.
				if (Camera.main.transform.GetComponent<YukkuriSpawn> ().pickMode) {

					if (Camera.main.transform.parent.GetComponent<MoveRoom> ().carryObj == gameObject) {

						osoraFlag = true;

						Camera.main.transform.parent.GetComponent<MoveRoom> ().osoraFlag = true;
						
					} else if (Camera.main.transform.parent.GetComponent<MoveRoom> ().reqCarryObj == null) {

						Camera.main.transform.parent.GetComponent<MoveRoom> ().reqCarryObj = gameObject;

					}

				} else {

					// The direction is not normalized, so the push grows with distance: at 6 units
					// the force is 1800 times the mass.
					Vector3 direction = transform.position - Camera.main.transform.position;

					myRigid.AddForce (direction * myRigid.mass * 300f);

					if (Application.loadedLevel != 13) {

						audios.Play ();

					}

					// Spawns one sphere owned by this object with limitSize 30, unless an earlier
					// one still exists.
					if (kyoufuObj != null && sphere == null) {

						sphere = Instantiate (kyoufuObj, transform.position, transform.rotation) as GameObject;
						sphere.tag = "Mezamashi";
						sphere.GetComponent<DestroySphere> ().limitSize = 30f;
						sphere.GetComponent<DestroySphere> ().myMaster = gameObject;
					}
				}
			}
		}
	}

	/// <summary>
	/// After the startTime delay, autoCar objects pick a target, cars take a driver, plain props
	/// make noise, and food is eaten by the Yukkuri it touches.
	/// </summary>
	void OnCollisionEnter(Collision col) {

		if (Application.loadedLevel != 13) {

			if (startTime <= 0f) {

				if (autoCar) {

					// Any Yukkuri it bumps replaces the current target.
					if (col.gameObject.tag == "Yukkuri") {

						targetObj = col.gameObject;

					}
				} else {

					if (!autoCar) {

						// A car takes as driver a Yukkuri with no HingeJoint of its own and
						// resizes itself to the driver's scale.
						if (thiIsCar && col.gameObject.tag == "Yukkuri" && myDriver == null && col.gameObject.GetComponent<HingeJoint> () == null) {

							myDriver = col.gameObject.GetComponent<Rigidbody> ();

							ymove = myDriver.GetComponent<YukkuriMove2> ();

							transform.localScale = Vector3.one * myDriver.transform.localScale.x;

						}

						if (!animal) {

							if (!thiIsCar) {

								// Non-food props play their sound on every hit and may spawn the
								// sphere.
								if (!food) {

									audios.Play ();

									if (kyoufuObj != null && sphere == null) {

										sphere = Instantiate (kyoufuObj, transform.position, transform.rotation) as GameObject;
										sphere.tag = "Mezamashi";
										sphere.GetComponent<DestroySphere> ().limitSize = 30f;
										sphere.GetComponent<DestroySphere> ().myMaster = gameObject;
									}

								} else {

									if (col.gameObject.tag == "Yukkuri") {

										if (!heart) {

											// Food latches on when it is at least 0.14 and smaller
											// than the creature, or, for kuufuku 123 food, on a
											// 1-in-5 roll; otherwise the else branch takes a
											// single bite without attaching.
											if ((transform.localScale.x >= 0.14f && transform.localScale.x < col.gameObject.transform.localScale.x) || (kuufuku == 123f && UnityEngine.Random.Range (0, 5) == 0)) {

												YukkuriMove2 targetMove = col.gameObject.GetComponent<YukkuriMove2> ();

												// Stored so Update can keep biting while the food
												// stays on this creature's tongue.
												yukkuriMove = targetMove;

												if (targetMove.healthTime > 0f && targetMove.jumyouTime > 0f) {

													// The food attaches only to an empty tongue, and
													// Unko-tagged items only when the creature's
													// kuufukuTime is 200 or less.
													if (targetMove.bero.childCount == 0) {

														if (gameObject.tag != "Unko" || (gameObject.tag == "Unko" && targetMove.kuufukuTime <= 200f)) {

															// On the tongue at its origin, with gravity off and
															// a trigger collider, the food rides along without
															// colliding; OnMouseDown2 turns gravity and the
															// solid collider back on.
															transform.parent = targetMove.bero;

															transform.localPosition = Vector3.zero;

															myRigid.useGravity = false;

															GetComponent<Collider> ().isTrigger = true;

															if (seichouEiyou >= 0.0003f) {
																
																PlayerPrefs.SetFloat ("money", PlayerPrefs.GetFloat ("money") + 1f);

															}

															// The first bite keeps 95%, without the 0.1
															// subtraction that Update applies.
															if (kuufuku != 123f) {
																
																transform.localScale *= 0.95f;
															
															}

															if (kuufuku != 123f) {

																if (transform.localScale.x < 0.14f && !audios.isPlaying) {
																	audios.clip = gokkun;
																}

																audios.Play ();
															}

															targetMove.lastFood = gameObject.name;

															// Same stat transfer as Update's bite, except the
															// chew timer caps at 5, hair requests are half as
															// likely and myType 5 gets no style restore.
															targetMove.eatTime += UnityEngine.Random.Range (2f, 4f);

															if (targetMove.eatTime > 5f) {

																targetMove.eatTime = 5f;
															}

															targetMove.kuufukuTime += kuufuku * (1f / targetMove.taichou);
															targetMove.healthTime += health;
															targetMove.kanjouTime += happy;
															targetMove.hotTime += hotTemp;
															targetMove.seichouEiyou = seichouEiyou;

															if (hotTemp < 0f && targetMove.bodyTemp > 20f) {

																targetMove.bodyTemp = 20f;
															}

															targetMove.damageTime += damage;

															if (targetMove.kanjouTime >= 0f) {

																if (UnityEngine.Random.Range (0, 2) == 1) {

																	targetMove.smileTime = 3f;

																}

																targetMove.aijouTime += happy * 0.4f;

															}

															if (UnityEngine.Random.Range (0, 10) == 1) {

																targetMove.koukando += happy * 0.01f;

															}

															if (sleep == 0f) {

																if (targetMove.sleepTime < 495f) {

																	targetMove.sleepTime = UnityEngine.Random.Range (300, 350);

																} else {

																	targetMove.sleepTime = 0f;
																}

															} else {

																targetMove.sleepTime += sleep;

																if (targetMove.sleepTime > 491f) {

																	targetMove.sleepTime = 491f;

																}

															}

															if (health >= 30f && targetMove.hairNumber == 0 && UnityEngine.Random.Range (0, 10) == 1) {

																targetMove.reqHairNumber++;

															} else if (health >= 30f && targetMove.hairNumber >= 1) {

																if (targetMove.hairNumber == 1 && UnityEngine.Random.Range (0, 20) == 1) {

																	targetMove.reqHairNumber++;

																}

																if ((targetMove.myType >= 0 && targetMove.myType <= 1) || (targetMove.myType >= 10)) {
																	
																	if (targetMove.reqMomiStyleL == 0 && targetMove.orijinalMomiStyleL != targetMove.reqMomiStyleL && UnityEngine.Random.Range (0, 30) == 2) {

																		if (targetMove.orijinalMomiStyleL >= 2 && UnityEngine.Random.Range (0, 2) == 1) {

																			targetMove.reqMomiStyleL = targetMove.orijinalMomiStyleL - 1;

																		} else {

																			targetMove.reqMomiStyleL = targetMove.orijinalMomiStyleL;

																		}

																	}
																}

																if (targetMove.myType == 0  || (targetMove.myType >= 10)) {

																	if (targetMove.momiageSizeR00 == 0f && UnityEngine.Random.Range (0, 30) == 3) {

																		if (targetMove.orijinalMomiStyleR >= 2 && UnityEngine.Random.Range (0, 2) == 1) {

																			targetMove.reqMomiStyleR = targetMove.orijinalMomiStyleR - 1;

																		} else {

																			targetMove.reqMomiStyleR = targetMove.orijinalMomiStyleR;

																		}

																	}

																}

															}
														}

													} else {

														if (kuufuku != 123f && targetMove.eatTime <= 0f && targetMove.bero.childCount == 0) {

															if (kuufuku != 123f) {

																if (transform.localScale.x < 0.14f && !audios.isPlaying) {
																	audios.clip = gokkun;
																}

																audios.Play ();
															}

															transform.localScale *= 0.95f;

															targetMove.lastFood = gameObject.name;

															targetMove.eatTime += UnityEngine.Random.Range (2f, 4f);

															if (targetMove.eatTime > 5f) {

																targetMove.eatTime = 5f;
															}

															targetMove.kuufukuTime += kuufuku * (1f / targetMove.taichou);
															targetMove.healthTime += health;
															targetMove.kanjouTime += happy;
															targetMove.hotTime += hotTemp;
															targetMove.seichouEiyou = seichouEiyou;

															if (hotTemp < 0f && targetMove.bodyTemp > 20f) {

																targetMove.bodyTemp = 20f;
															}

															targetMove.damageTime += damage;

															if (targetMove.kanjouTime >= 0f) {

																if (UnityEngine.Random.Range (0, 2) == 1) {

																	targetMove.smileTime = 3f;

																}

																targetMove.aijouTime += happy * 0.4f;

															}

															if (UnityEngine.Random.Range (0, 10) == 1) {

																targetMove.koukando += happy * 0.01f;

															}

															if (sleep == 0f) {

																if (targetMove.sleepTime < 495f) {

																	targetMove.sleepTime = UnityEngine.Random.Range (300, 350);

																} else {

																	targetMove.sleepTime = 0f;
																}

															} else {

																targetMove.sleepTime += sleep;

																if (targetMove.sleepTime > 491f) {

																	targetMove.sleepTime = 491f;

																}

															}

															if (health >= 30f && targetMove.hairNumber == 0 && UnityEngine.Random.Range (0, 10) == 1) {

																targetMove.reqHairNumber++;

															} else if (health >= 30f && targetMove.hairNumber >= 1) {

																if (targetMove.hairNumber == 1 && UnityEngine.Random.Range (0, 20) == 1) {

																	targetMove.reqHairNumber++;

																}

																if ((targetMove.myType >= 0 && targetMove.myType <= 1) || (targetMove.myType >= 10)) {

																	if (targetMove.reqMomiStyleL == 0 && targetMove.orijinalMomiStyleL != targetMove.reqMomiStyleL && UnityEngine.Random.Range (0, 30) == 2) {

																		if (targetMove.orijinalMomiStyleL >= 2 && UnityEngine.Random.Range (0, 2) == 1) {

																			targetMove.reqMomiStyleL = targetMove.orijinalMomiStyleL - 1;

																		} else {

																			targetMove.reqMomiStyleL = targetMove.orijinalMomiStyleL;

																		}

																	}

																}

																if (targetMove.myType == 0  || (targetMove.myType >= 10)) {

																	if (targetMove.momiageSizeR00 == 0f && UnityEngine.Random.Range (0, 30) == 3) {

																		if (targetMove.orijinalMomiStyleR >= 2 && UnityEngine.Random.Range (0, 2) == 1) {

																			targetMove.reqMomiStyleR = targetMove.orijinalMomiStyleR - 1;

																		} else {

																			targetMove.reqMomiStyleR = targetMove.orijinalMomiStyleR;

																		}

																	}

																}

															}
														}
													}

												}

											} else {

												// Small or oversized food never latches, and this
												// path has no alive check; a bite lands only if the
												// creature is not chewing and its tongue is empty.
												YukkuriMove2 targetMove = col.gameObject.GetComponent<YukkuriMove2> ();

												yukkuriMove = targetMove;

												if (targetMove.eatTime <= 0f && targetMove.bero.childCount == 0) {

													if (kuufuku != 123f) {

														if (transform.localScale.x < 0.14f && !audios.isPlaying) {
															audios.clip = gokkun;
														}

														audios.Play ();
													}

													// Each such bite keeps 95% of the scale, e.g. 0.12 →
													// 0.114; food already below 0.14 is destroyed by
													// Update once its sound ends.
													transform.localScale *= 0.95f;

													targetMove.lastFood = gameObject.name;

													targetMove.eatTime += UnityEngine.Random.Range (2f, 4f);

													if (targetMove.eatTime > 5f) {

														targetMove.eatTime = 5f;
													}

													targetMove.kuufukuTime += kuufuku * (1f / targetMove.taichou);
													targetMove.healthTime += health;
													targetMove.kanjouTime += happy;
													targetMove.hotTime += hotTemp;
													targetMove.seichouEiyou = seichouEiyou;

													if (hotTemp < 0f && targetMove.bodyTemp > 20f) {

														targetMove.bodyTemp = 20f;
													}

													targetMove.damageTime += damage;

													if (targetMove.kanjouTime >= 0f) {

														if (UnityEngine.Random.Range (0, 2) == 1) {

															targetMove.smileTime = 3f;

														}

														targetMove.aijouTime += happy * 0.4f;

													}

													if (UnityEngine.Random.Range (0, 10) == 1) {

														targetMove.koukando += happy * 0.01f;

													}

													if (sleep == 0f) {

														if (targetMove.sleepTime < 495f) {

															targetMove.sleepTime = UnityEngine.Random.Range (300, 350);

														} else {

															targetMove.sleepTime = 0f;
														}

													} else {

														targetMove.sleepTime += sleep;

														if (targetMove.sleepTime > 491f) {

															targetMove.sleepTime = 491f;

														}

													}

													if (health >= 30f && targetMove.hairNumber == 0 && UnityEngine.Random.Range (0, 10) == 1) {

														targetMove.reqHairNumber++;

													} else if (health >= 30f && targetMove.hairNumber >= 1) {

														if (targetMove.hairNumber == 1 && UnityEngine.Random.Range (0, 20) == 1) {

															targetMove.reqHairNumber++;

														}

														if ((targetMove.myType >= 0 && targetMove.myType <= 1) || (targetMove.myType >= 10)) {

															if (targetMove.reqMomiStyleL == 0 && targetMove.orijinalMomiStyleL != targetMove.reqMomiStyleL && UnityEngine.Random.Range (0, 30) == 2) {

																if (targetMove.orijinalMomiStyleL >= 2 && UnityEngine.Random.Range (0, 2) == 1) {

																	targetMove.reqMomiStyleL = targetMove.orijinalMomiStyleL - 1;

																} else {

																	targetMove.reqMomiStyleL = targetMove.orijinalMomiStyleL;

																}

															}
														}

														if (targetMove.myType == 0  || (targetMove.myType >= 10)) {

															if (targetMove.momiageSizeR00 == 0f && UnityEngine.Random.Range (0, 30) == 3) {

																if (targetMove.orijinalMomiStyleR >= 2 && UnityEngine.Random.Range (0, 2) == 1) {

																	targetMove.reqMomiStyleR = targetMove.orijinalMomiStyleR - 1;

																} else {

																	targetMove.reqMomiStyleR = targetMove.orijinalMomiStyleR;

																}

															}

														}

													}
												}
											}

										} else {

											// Heart food acts once, since the scale > 0 test fails
											// after it zeroes itself below.
											if (transform.localScale.x > 0f) {

												YukkuriMove2 targetMove = col.gameObject.GetComponent<YukkuriMove2> ();

												// An unset ninshinTime (≤ 0) starts at 600, a value
												// above 60 is cut to 60 and anything else becomes
												// 20: a second heart at 300 gives 60, and a third
												// gives 20.
												if (targetMove.ninshinTime <= 0f) {

													targetMove.ninshinTime = 600f;

												} else if (targetMove.ninshinTime > 60f) {

													targetMove.ninshinTime = 60f;

												} else {

													targetMove.ninshinTime = 20f;

												}

												if (kuufuku != 123f) {

													audios.Play ();

												}

												// A zero scale lets Update destroy the object once
												// it passes the size checks.
												transform.localScale = Vector3.zero;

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

	void OnTriggerEnter (Collider col) {

		// Objects without ammo are destroyed by FireBall2 or FireBall2Love clones, matched by both
		// tag and clone name.
		if (myAmmo == null) {

			if (col.gameObject.tag == "FireBall" && col.gameObject.name == "FireBall2(Clone)" || (col.gameObject.tag == "FireBallLove" && col.gameObject.name == "FireBall2Love(Clone)")) {

				// For a Rope, the third child of the first child is freed first (hinge removed,
				// rope cleared, unparented), so it is not destroyed along with this object.
				if (gameObject.tag == "Rope" && transform.GetChild (0).childCount > 2) {

					Destroy (transform.GetChild (0).GetChild (2).GetComponent<HingeJoint> ());

					transform.GetChild (0).GetChild (2).GetComponent<YukkuriMove2> ().rope = false;

					transform.GetChild (0).GetChild (2).parent = null;

				}

				// Shooting an object not tagged "Food" adds 1 to the "money" value stored in
				// PlayerPrefs.
				if (gameObject.tag != "Food") {

					PlayerPrefs.SetFloat ("money", PlayerPrefs.GetFloat ("money") + 1f);

				}

				// Destroy is deferred to the end of the frame, so the checks below still run in
				// this call.
				Destroy (gameObject);
			}
		}

		if (col.gameObject.tag == "Press") {
			// The object is pushed straight away from the press centre, faster the farther it is
			// (gain 10).
			myRigid.velocity = (transform.position - col.gameObject.transform.position) * 10f;
		}

		// Dropping the object into a GomiBako earns 10 unless noSale is set, spawns YukkuriSpawn's
		// DeathSound01 prefab at this spot and destroys the object.
		if (col.gameObject.tag == "GomiBako" && !noSale) {

			PlayerPrefs.SetFloat ("money", PlayerPrefs.GetFloat ("money") + 10f);

			GameObject sound = Instantiate (Camera.main.transform.GetComponent<YukkuriSpawn>().DeathSound01, transform.position, transform.rotation) as GameObject;

			sound.transform.position = sound.transform.position;

			Destroy (gameObject);
		}

		// waterFlag stays set until OnTriggerExit sees a collider with the same tag.
		if (col.gameObject.tag == "Water") {

			waterFlag = true;
		}
	}

	void OnTriggerExit (Collider col) {

		if (col.gameObject.tag == "Water") {

			waterFlag = false;
		}
	}
}
