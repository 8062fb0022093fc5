/*
 * Handles a creature's physical contacts: OnCollisionEnter reads the tag of the object hit and
 * runs a chain of independent checks, so one contact can trigger several of them. These cover hard
 * landings while carried in the sky, balls and enemies, other creatures (being eaten, fights, hat
 * theft, pairing, grooming, predation), hats, ropes, presses, sleep areas and futons. Many
 * branches call Damage and KakegoeSelect and write straight into the other creature's YukkuriMove2
 * fields. Mood, health, size and timer fields are shared with Damage, which the Press and
 * sky-impact branches call with the press or the main camera as attacker.
 */
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using NAudio;

public partial class YukkuriMove2 : MonoBehaviour {
	/// <summary>
	/// Nothing here runs once sliced is set; the blocks below are separate ifs, not an else chain,
	/// so the sky check here and the one further down can both fire for the same contact.
	/// </summary>
	private void OnCollisionEnter(Collision col){
		if(!sliced){
			// Only contacts with objects whose tag is none of the listed ones count as a hard
			// landing, and only while osoraFlag is set and the spawner's fogDist is at least 1500.
			if(col.gameObject.tag != "Yukkuri" && col.gameObject.tag != "Enemy" && col.gameObject.tag != "Unko" && col.gameObject.tag != "Food" && col.gameObject.tag != "Ball" && col.gameObject.tag != "BallVip" && col.gameObject.tag != "Player" && col.gameObject.tag != "HandL" && col.gameObject.tag != "Hat" && osoraFlag && yukkuriSpawn.fogDist >= 1500){
				// The speed needed scales with size: at taichou 0.5 the body must move faster than
				// 2.5.
				if(rigidY.velocity.magnitude > taichou*5){
					float axisSensitivity = 1;
					float userMouseX = Input.GetAxis("Mouse X") * axisSensitivity;
					float userMouseY = Input.GetAxis("Mouse Y") * axisSensitivity;
					// The product of both pointer axes passes only when the pointer moves
					// diagonally: X 1 and Y 0.6 give 0.6, which passes; X 1 and Y 0 give 0, which
					// does not.
					userMouseX = userMouseX * userMouseY;
					if(userMouseX < -0.5f || userMouseX > 0.5f){
						osoraGroundTime++;
						// This leaves kanjouTime at -7 or lower: -3 is first set to -6 and then
						// decremented to -7, while -10 simply becomes -11.
						if(kanjouTime >= -5){
							kanjouTime = -6;
						}
						kanjouTime--;
						damageTime++;
						Damage(Camera.main.gameObject);
						KakegoeSelect();
					}
				}
			}
			// Interaction needs startTime run out and updateLimiter at most 8, plus either
			// healthTime of at least 40 or costume 98.
			if((startTime <= 0 && healthTime >= 40 && updateLimiter <= 8) || (startTime <= 0 && nowCostume == 98 && updateLimiter <= 8)){
				// && binds tighter than ||, so there are two cases: the touched object is the
				// treasure and takaraPlayTime is positive, or it is the treasure and tagged Food.
				// Both need an empty carryPos; parenting there makes it carried.
				if(myTakara != null && myTakara == col.gameObject && takaraPlayTime > 0 && carryPos.childCount == 0 || myTakara != null && myTakara == col.gameObject && myTakara.tag == "Food" && carryPos.childCount == 0){
					if(myTakara.tag != "Yukkuri"){
						myTakara.transform.parent = carryPos;
					}
				}
				if(col.gameObject.tag == "Ball"){
					KakegoeSelect();
					// Integer Random.Range excludes its upper bound, so a ball not already held is
					// adopted 1 time in 10. A previous treasure that was loose or carried is
					// dropped and destroyed unless tagged BallVip, Enemy or Yukkuri.
					if(myTakara != col.gameObject && Random.Range(0, 10) == 1){
						if(myTakara != null){
							if(myTakara.transform.parent == null || myTakara.transform.parent == carryPos){
								myTakara.transform.parent = null;
								if(myTakara.tag != "BallVip" && myTakara.tag != "Enemy" && myTakara.tag != "Yukkuri"){
									Destroy(myTakara);
								}
							}
						}
						myTakara = col.gameObject;
					}
					// The offset is not normalised, so the push grows with the distance between
					// the two centres.
					Vector3 direction = col.gameObject.transform.position - transform.position;
					col.gameObject.GetComponent<Rigidbody>().AddForce(direction * 300);
					// Ball play only lifts smile, affection and mood while kanjouTime is not
					// negative.
					if(kanjouTime >= 0){
						smileTime += 3;
						aijouTime += 2f;
						kanjouTime += 1.5f;
						KakegoeSelect();
					}else{

					}
					
				}else if(col.gameObject.tag == "Enemy"){
					// The enemy is assumed to carry a Ghost component; creatures of type 20 or
					// more also need that Ghost to have no kyoufuObj.
					if(myType < 20 && sleepTime < 400 && damageTime <= 0 && surisuriTime <= 0 && eatTime <= 0 || myType >= 20 && sleepTime < 400 && damageTime <= 0 && surisuriTime <= 0 && eatTime <= 0 && col.gameObject.GetComponent<Ghost>().kyoufuObj == null){
						// A new grudge and target are taken only when not already angry, so a
						// running anger keeps its first target.
						if(ikariTime <= 0){
							ikariTime = 6;
							uramiObj = col.gameObject;
							targetObj = col.gameObject;
						}
						Vector3 direction = col.gameObject.transform.position - transform.position;
						col.gameObject.GetComponent<Rigidbody>().AddForce(direction * 300);
						if(kuchi != null){
							GameObject punch = (GameObject)Instantiate(punchObj,col.gameObject.transform.position, Quaternion.Euler(-90, 0, 0));
							punch.transform.rotation = Quaternion.Euler(-90, 0, 0);	//オブジェクト回転
						}
						// Damage per hit: type 1 with a weapon deals 2×taichou, type 4 with a
						// weapon 5×, other types below 10 deal 1×, and types 20 or more deal 5×.
						// Type 10 is handled below; types 11 to 19 deal none.
						if(myType < 10){
							if(myType == 1 && weaponTime > 0){
								col.gameObject.GetComponent<Ghost>().myHealth -= taichou*2;
							}else if(myType == 4 && weaponTime > 0){
								col.gameObject.GetComponent<Ghost>().myHealth -= taichou*5;
							}else{
								col.gameObject.GetComponent<Ghost>().myHealth -= taichou;
							}
						}else if(myType >= 20){
							col.gameObject.GetComponent<Ghost>().myHealth -= taichou*5;
						}else if(myType == 10){
							// Type 10 kills outright (health set to 0) only when the enemy has no
							// kyoufuObj, bodyTemp is under 30, healthTime is positive, and there
							// is either no costume or reqCostume is 98.
							if(col.gameObject.GetComponent<Ghost>().kyoufuObj != null || bodyTemp >= 30 || healthTime <= 0 || nowCostume > 0 && reqCostume != 98){
								col.gameObject.GetComponent<Ghost>().myHealth -= taichou;
							}else{
								col.gameObject.GetComponent<Ghost>().myHealth = 0;
							}
						}
						// One enemy in 15 is switched to attack mode by the hit.
						if(Random.Range(0, 15) == 1){
							col.gameObject.GetComponent<Ghost>().attack = true;
						}
					}
				}else if(col.gameObject.tag == "BallVip"){
					// Same handling as Ball, except that adoption does not check whether this ball
					// is already the treasure.
					KakegoeSelect();
					if(Random.Range(0, 10) == 1){
						if(myTakara != null){
							if(myTakara.transform.parent == null || myTakara.transform.parent == carryPos){
								myTakara.transform.parent = null;
								if(myTakara.tag != "BallVip" && myTakara.tag != "Enemy" && myTakara.tag != "Yukkuri"){
									Destroy(myTakara);
								}
							}
						}
						myTakara = col.gameObject;
					}
					Vector3 direction = col.gameObject.transform.position - transform.position;
					col.gameObject.GetComponent<Rigidbody>().AddForce(direction * 300);
					if(kanjouTime >= 0){
						smileTime += 3;
						aijouTime += 2f;
						kanjouTime += 1.5f;
						KakegoeSelect();
					}else{

					}
					
				}else if(col.gameObject.tag == "Yukkuri"){
					// With costume 98 the creature is being eaten: each contact shrinks it by 5
					// percent.
					if(nowCostume == 98){
						taichou *= 0.95f;
						// Proceeds when the other's first child has at most childcount children,
						// or has more and this creature is no larger than the other's x scale.
						if(col.gameObject.transform.GetChild(0).childCount <= childcount || (col.gameObject.transform.GetChild(0).childCount > childcount && taichou <= col.gameObject.transform.localScale.x)){
							damageTime += 4f;
							kanjouTime -= 8f;
							if(kanjouTime > 0){
								kanjouTime = -8f;
							}
							healthTime--;
							sleepTime = 0;
							KakegoeSelect();
							CreateKazokuHelp();
							// Feeds the other: eating for 2 to 4, and hunger, health and mood each
							// rise by half this size, so taichou 0.4 adds 0.2 to each.
							YukkuriMove2 other = col.gameObject.GetComponent<YukkuriMove2>();
							other.targetObj = gameObject;
							other.lastFood = this.gameObject.name;
							other.eatTime += UnityEngine.Random.Range(2f, 4f);
							other.kuufukuTime += taichou*0.5f;
							other.healthTime += taichou*0.5f;
							other.kanjouTime += taichou*0.5f;
							other.seichouEiyou = 0.001f;
							other.sleepTime = 0;
							// Swallowed only when still unparented, the other's bero is empty and
							// this is at most 60 percent of the other's size (0.6 or less against
							// 1.0). Gravity off and trigger on let it ride along without
							// colliding.
							if(transform.parent == null && other.bero.childCount == 0 && taichou <= other.taichou*0.6f){
								transform.parent = other.bero;
								transform.localPosition = Vector3.zero;
								rigidY.useGravity = false;
								GetComponent<Collider>().isTrigger = true;
							}
						}
					}else	if(col.gameObject.GetComponent<YukkuriMove2>().iamBaby == false && sleepTime < 400 && kuufukuTime > 400){
						YukkuriMove2 other = col.gameObject.GetComponent<YukkuriMove2>();
						
						// When the other is the helper, one contact in five starts licking it,
						// which also lowers its yogoreTime.
						if(helpObj == col.gameObject && Random.Range(0, 5) == 1){
							peroperoTarget = col.gameObject;
							peroperoTime = 2;
							other.yogoreTime -= 6;
						}
						if(ikariTime > 0){
							// Size rule for hitting a grudge target: with this type 20 or more, or
							// the other under 20, this must exceed half the other's x scale; with
							// the other 20 or more it must exceed 1.2 times. A LookMe grudge skips
							// the rule.
							if(seikaku00 < 70 && uramiObj == col.gameObject && myType >= 20 && taichou > col.gameObject.transform.localScale.x*0.5f || (seikaku00 < 70 && uramiObj == col.gameObject && other.myType < 20 && taichou > col.gameObject.transform.localScale.x*0.5f) || (seikaku00 < 70 && uramiObj == col.gameObject && other.myType >= 20 && taichou > col.gameObject.transform.localScale.x*1.2f) || uramiObj != null && uramiObj.tag == "LookMe"){
								uramiObj = col.gameObject;
								if(damageTime <= 0){
									// A hit lands 1 time in 3 when not on a rope; with a LookMe
									// grudge Range(0,3) <= 1 makes it 2 in 3, even on a rope.
									if(rope == false && Random.Range(0, 3) == 1 && other.healthTime > 0 || uramiObj.tag == "LookMe" && other.healthTime > 0  && Random.Range(0, 3) <= 1){
										if(myType == 4 && weaponTime > 0){
											other.healthTime -= taichou*10;
										}
										other.Damage(this.gameObject);
										// A cold type 10 without costume freezes other types by
										// setting their iceCollTime to -40.
										if(myType == 10 && bodyTemp < 30 && nowCostume <= 0 && other.myType != 10){
											other.iceCollTime = -40;
										}
									}
								}
							}
						}else if(seikaku < 50 && other.nowHatNumber <= 0 && col.gameObject != myKoibito && col.gameObject != myMama && col.gameObject != myPapa && col.gameObject != myChild1 && col.gameObject != myChild2 && col.gameObject != myChild3 && col.gameObject != myAne1 && col.gameObject != myAne2 && col.gameObject != myAne3 && col.gameObject != myImo1 && col.gameObject != myImo2 && col.gameObject != myImo3){
							// A calm creature with seikaku under 50 picks a fight with a hatless
							// non-family creature half the time, taking 3 to 6 anger and a grudge.
							if(rope == false && ikariTime <= 0 && kanjouTime >= 0 && damageTime <= 0 && Random.Range(0, 2) == 1 && other.healthTime >= 1){
								ikariTime += UnityEngine.Random.Range(3f, 6f);
								uramiObj = col.gameObject;
								if(myType == 4 && weaponTime > 0){
									other.healthTime -= taichou*10;
								}
								other.Damage(this.gameObject);
							}
						}else{
							// Hat theft needs a constrained body, no own hat, a hatted victim and
							// toraumaTime above 0. With at least half the other's size it succeeds
							// 1 time in 8: this creature lunges at 10×taichou and knocks the hat
							// off at 20×taichou.
							if(rigidY.constraints != RigidbodyConstraints.None && nowHatNumber <= 0 && other.hatPos.childCount > 0 && toraumaTime > 0){
								if(damageTime <= 0){
									if(taichou >= col.gameObject.transform.localScale.x*0.5f && Random.Range(0, 8) == 1){
										rigidY.velocity = (col.gameObject.transform.position - transform.position)*(10*taichou);
										myHat = other.hatPos.GetChild(0).gameObject;
										other.hatPos.GetChild(0).GetComponent<BoxCollider>().enabled = true;
										other.hatPos.GetChild(0).GetComponent<Rigidbody>().useGravity = true;
										other.hatPos.GetChild(0).GetComponent<Rigidbody>().isKinematic = false;
										other.hatPos.GetChild(0).GetComponent<Rigidbody>().velocity = (col.gameObject.transform.position - transform.position)*(20*taichou);
										other.myHat = other.hatPos.GetChild(0).gameObject;
										// The knocked-off hat records the victim as master and is
										// stored as myHat on both creatures.
										other.myHat.GetComponent<Hat>().myMaster = col.gameObject;
										other.myHat.GetComponent<AudioSource>().Play();
										other.hatPos.GetChild(0).parent = null;
										other.reqHatNumber = 0;
										other.damageTime += 8*taichou;
									}
								}
							}else if(talkObj == null && kanjouTime >= 0 && damageTime <= 0 && eatTime <= 0 && ikariTime <= 0 && sleepTime < 490 && kuufukuTime > 400){
								if(Random.Range(0, 16) == 1){
									if(animator != null && other.animator != null){
										
										// One pairing contact in six also lets the larger creature
										// carry the smaller as treasure; at equal size this one
										// becomes the other's.
										if(Random.Range(0, 6) == 1 && rope == false && other.rope == false && transform.parent == null && col.gameObject.transform.parent == null && other.myTakara == null && myTakara == null){
											if(taichou <= other.taichou){
												other.myTakara = this.gameObject;
											}else{
												myTakara = col.gameObject;
											}
										}
										
										aiteObj = col.gameObject;
										// seiyoku of 9000 or more lengthens the rubbing to 4 to 8
										// instead of 3 to 5.
										if(seiyoku < 9000){
											surisuriTime += Random.Range(3f, 5f);
										}else{
											surisuriTime += Random.Range(4f, 8f);
										}
										// The creature with the higher seiyoku takes the Osu role;
										// on a tie the next branch decides.
										if(other.seiyoku < seiyoku){
											animator.SetBool("Osu", true);
											other.animator.SetBool("Osu", false);
										}else if((myKoibito == null && other.myKoibito == null) || (myKoibito  == col.gameObject || seiyoku >= 9000)){
											if(taichou > 0.3f && myChild1 != col.gameObject && myChild2 != col.gameObject && myChild3 != col.gameObject){
												animator.SetBool("Osu", false);
												other.animator.SetBool("Osu", true);
												// Pregnancy is tried 1 time in 8 with ninshinTime at
												// 0. tyousei stays 0.4 and passes unless a small
												// creature is involved, and then Range(0, sum of
												// sizes) must reach 0.4: with 0.4 and 0.2 the sum is
												// 0.6, so one try in three passes.
												if(ninshinTime == 0 && Random.Range(0, 8) == 1){
													float tyousei = 0.4f;
													if(seiyoku < 9000){
														if(taichou < 0.3f || other.taichou < 0.3f){
															tyousei = UnityEngine.Random.Range(0, this.taichou+other.taichou);
														}
													}
													if(tyousei >= 0.4f){
														if(rope == false && other.rope == false && transform.parent == null && col.gameObject.transform.parent == null && other.myTakara == null && myTakara == null){
															if(taichou <= other.taichou){
																other.myTakara = this.gameObject;
															}else{
																myTakara = col.gameObject;
															}
														}
														// Partners are linked both ways by object and id,
														// and both are saved at once by zeroing saveTime and
														// calling SaveSystem(0).
														ninshinTime = 600;
														myKoibito = col.gameObject;
														other.myKoibito = this.gameObject;
														koibitoId = other.myId;
														other.koibitoId = myId;
														saveTime = 0;
														SaveSystem(0);
														other.saveTime = 0;
														other.SaveSystem(0);
													}
												}
											}else{
												// Too small or the other is an own child: rubbing is
												// capped at 9 on both so it stays below the 10 used
												// for syncing.
												if(surisuriTime > 9){
													surisuriTime = 9;
												}
												if(other.surisuriTime > 9){
													other.surisuriTime = 9;
												}
											}
										}
										
										
										// When this one reaches 10 and the other has not, the
										// other takes this as partner and catches up to the same
										// time.
										if(surisuriTime >= 10 && other.surisuriTime < 10){
											other.aiteObj = this.gameObject;
											if(surisuriTime > other.surisuriTime){
												other.surisuriTime = surisuriTime;
											}
										}
									}
								}else if(myChild1 == col.gameObject || myChild2 == col.gameObject || myChild3 == col.gameObject || myImo1 == col.gameObject || myImo2 == col.gameObject || myImo3 == col.gameObject){
									// Own children and Imo are groomed when no licking runs, with
									// Range(0,6) <= 1 giving 2 chances in 6.
									if(peroperoTime <= 0 && Random.Range(0, 6) <= 1){
										if(Random.Range(0, 6) == 1 && rope == false && other.rope == false && transform.parent == null && col.gameObject.transform.parent == null && other.myTakara == null && myTakara == null){
											if(taichou <= other.taichou){
												other.myTakara = this.gameObject;
											}else{
												myTakara = col.gameObject;
											}
										}
										peroperoTime = 3;
										other.targetObj = this.gameObject;
										peroperoTarget = col.gameObject;
										other.yogoreTime -= 6;
									}
								}
							}
							// Reached for every creature contact that gets past the anger and
							// fight checks, whichever of the friendly branches ran.
							KakegoeSelect();
						}
					}
					// Predation triggers for type 20 or more with seikaku under 50, or for type 20
					// or more that is milder and hungry, or for anger at this creature (1 in 20
					// when seikaku00 is 70 or more, 1 in 5 below), or for a LookMe grudge.
					if(myType >= 20 && damageTime <= 0 && sleepTime < 400 && eatTime <= 0 && seikaku < 50 || (myType >= 20 && damageTime <= 0 && sleepTime < 200 && eatTime <= 0 && seikaku >= 50 && seikaku < 98 && kuufukuTime <= 400) || (ikariTime > 0 && uramiObj == col.gameObject && seikaku00 >= 70 && UnityEngine.Random.Range(0, 20)== 1) || (ikariTime > 0 && uramiObj == col.gameObject && seikaku00 < 70 && UnityEngine.Random.Range(0, 5)== 1) || (ikariTime > 0 && uramiObj != null && uramiObj.tag == "LookMe")){
						YukkuriMove2 other = col.gameObject.GetComponent<YukkuriMove2>();
						if(!rope && other.myType < 20 && other.myType != 5 && hoshokuOn){
							// Family is spared unless seikaku is under 20 or there is a grudge.
							if(seikaku < 20 || (ikariTime > 0 && uramiObj == col.gameObject) || (ikariTime > 0 && uramiObj != null && uramiObj.tag == "LookMe") || col.gameObject != myAne1 && col.gameObject != myAne2 && col.gameObject != myAne3 && col.gameObject != myChild1 && col.gameObject != myChild2 && col.gameObject != myChild3 && col.gameObject != myImo1 && col.gameObject != myImo2 && col.gameObject != myImo3 && col.gameObject != myKoibito  && col.gameObject != myMama  && col.gameObject != myPapa){
								
								// The integer ranges give hunger 20 to 59 and health 2 to 5; the
								// prey loses 100 jumyouTime, 5 percent of its size and gains 5
								// damage.
								eatTime = UnityEngine.Random.Range(0.1f, 0.5f);
								kuufukuTime += UnityEngine.Random.Range(20, 60);
								healthTime += UnityEngine.Random.Range(2, 6);
								other.jumyouTime -= 100;
								other.taichou *= 0.95f;
								other.damageTime += 5;
								
								// The prey's mood ends at most -6: anything above becomes -6, and
								// -10 becomes -13.
								if(other.kanjouTime > -6){
									other.kanjouTime = -6;
								}else{
									other.kanjouTime -= 3f;
								}
								if(myType == 4 && weaponTime > 0){
									other.healthTime -= taichou*10;
								}
								other.Damage(this.gameObject);
								GameObject deathObj = (GameObject)Instantiate(yukkuriSpawn.DeathSound02, this.transform.position , this.transform.rotation);
								deathObj.transform.position =deathObj.transform.position;	//オブジェクト座標
							}
						}
					}
				}else if(col.gameObject.tag == "Food"){

				}else if(col.gameObject.tag == "Mezamashi"){
					// Mezamashi is pushed, punched and loses taichou health, then reshaped: x
					// shrinks 2 percent, so 1.0 becomes 0.98, and y and z each get 0.5 to 2 times
					// that.
					Vector3 direction = col.gameObject.transform.position - transform.position;
					col.gameObject.GetComponent<Rigidbody>().AddForce(direction * 300);
					if(kuchi != null){
						GameObject punch = (GameObject)Instantiate(punchObj,col.gameObject.transform.position, Quaternion.Euler(-90, 0, 0));	//オブジェクト生成
						punch.transform.rotation = Quaternion.Euler(-90, 0, 0);	//オブジェクト回転
					}
					col.gameObject.GetComponent<Ghost>().myHealth -= taichou;
					float bigX = col.gameObject.transform.localScale.x*0.98f;
					float bigY = bigX*Random.Range(0.5f, 2);
					float bigZ = bigX*Random.Range(0.5f, 2);
					col.gameObject.transform.localScale = new Vector3(bigX, bigY, bigZ);
				}else if(col.gameObject.tag == "Mezamashi" && sleepTime < 400 && damageTime <= 0 && surisuriTime <= 0 && eatTime <= 0){
					Vector3 direction = col.gameObject.transform.position - transform.position;
					col.gameObject.GetComponent<Rigidbody>().AddForce(direction * 300);
					if(kuchi != null){
						GameObject punch = (GameObject)Instantiate(punchObj,col.gameObject.transform.position, Quaternion.Euler(-90, 0, 0));	//オブジェクト生成
						punch.transform.rotation = Quaternion.Euler(-90, 0, 0);	//オブジェクト回転
					}
					col.gameObject.GetComponent<Ghost>().myHealth -= taichou;
				}
			}
			// Hat pickup needs startTime out, health above 0, updateLimiter at most 8 and, for the
			// swap itself, no damage and no hat worn.
			if(startTime <= 0 && healthTime > 0 && updateLimiter <= 8 && col.gameObject.tag == "Hat"){
				if(damageTime <= 0 && nowHatNumber <= 0){
					
					hatPos.gameObject.SetActive(true);
					// A hat already parented under hatPos is turned back into a loose physics
					// object first.
					if(hatPos.childCount > 0){
						hatPos.GetChild(0).GetComponent<BoxCollider>().enabled = true;
						hatPos.GetChild(0).GetComponent<Rigidbody>().useGravity = true;
						hatPos.GetChild(0).GetComponent<Rigidbody>().isKinematic = false;
						hatPos.GetChild(0).parent = null;
					}
					// The new hat is reset under hatPos with its collider off and kinematic
					// physics so it rides the head.
					col.gameObject.transform.parent = hatPos;
					col.gameObject.transform.localScale = new Vector3(1, 1, 1);
					col.gameObject.transform.localRotation = Quaternion.Euler(0, 0, 0);
					col.gameObject.transform.localPosition = new Vector3(0, 0, 0);
					col.gameObject.GetComponent<BoxCollider>().enabled = false;
					col.gameObject.GetComponent<Rigidbody>().isKinematic = true;
					col.gameObject.GetComponent<Rigidbody>().useGravity = false;
					reqHatNumber = col.gameObject.GetComponent<Hat>().myNumber;
					nowHatNumber = reqHatNumber;
					// Default offset 0.45 on z with no rotation; the numbers below override it and
					// any unlisted number keeps the default.
					hatPos.localPosition = new Vector3(0, 0, 0.45f);
					hatPos.localRotation = Quaternion.Euler(0, 0, 0);
					if(reqHatNumber == 2){

					}else if(reqHatNumber == 3){
						
					}else if(reqHatNumber == 4){
						
					}else if(reqHatNumber == 5){

					}else if(reqHatNumber == 6){

					}else if(reqHatNumber == 10 || reqHatNumber == 11){
						
					}else if(reqHatNumber == 20 || reqHatNumber == 21){
						
					}else if(reqHatNumber == 22){
						
					}else if(reqHatNumber == 50){
						hatPos.localPosition = new Vector3(0, 0, -0.2f);
					}else if(reqHatNumber == 51){
						hatPos.localPosition = new Vector3(0, 0, -0.1f);
					}else if(reqHatNumber == 52){
						hatPos.localPosition = new Vector3(0, 0, -0.1f);
					}else if(reqHatNumber == 53){
						hatPos.localPosition = new Vector3(0, 0, -0.1f);
					}else if(reqHatNumber == 54){
						
					}else if(reqHatNumber == 55){
						hatPos.localPosition = new Vector3(0, 0, -0.1f);
					}else if(reqHatNumber == 56){
						hatPos.localPosition = new Vector3(0, 0, -0.1f);
					}else if(reqHatNumber == 57){
						hatPos.localPosition = new Vector3(0, 0, -0.1f);
					}else if(reqHatNumber == 58){
						hatPos.localPosition = new Vector3(0, 0, -0.1f);
					}else if(reqHatNumber == 59){
						hatPos.localPosition = new Vector3(0, 0, -0.1f);
					}else if(reqHatNumber == 60){
						hatPos.localRotation = Quaternion.Euler(105, 0, 0);
						hatPos.localPosition = new Vector3(0, 0, 0.45f);
					}else if(reqHatNumber == 61){
						hatPos.localRotation = Quaternion.Euler(90, 0, 0);
						hatPos.localPosition = new Vector3(0, 0, 0.7f);
					}else if(reqHatNumber == 62){
						hatPos.localPosition = new Vector3(0, 0, 0.8f);
					}else if(reqHatNumber == 63){
						hatPos.localPosition = new Vector3(0, 0, -0.5f);
					}else if(reqHatNumber == 70){
						hatPos.localPosition = new Vector3(0, 0, 0.7f);
					}else if(reqHatNumber == 71){
						hatPos.localPosition = new Vector3(0, 0, 0.7f);
					}else if(reqHatNumber == 72){
						hatPos.localPosition = new Vector3(0, 0, 0.7f);
					}else if(reqHatNumber == 73){
						hatPos.localPosition = new Vector3(0, 0, 0.7f);
					}else if(reqHatNumber == 74){
						hatPos.localPosition = new Vector3(0, 0, 0.5f);
					}else if(reqHatNumber == 75){
						hatPos.localPosition = new Vector3(0, 0, 0.5f);
					}else if(reqHatNumber == 76){
						hatPos.localPosition = new Vector3(0, 0, -0.5f);
					}else if(reqHatNumber == 77){
						hatPos.localPosition = new Vector3(0, 0, -0.5f);
					}else if(reqHatNumber == 80){
						hatPos.localPosition = new Vector3(0, 0, 0.47f);
					}else if(reqHatNumber == 81){
						hatPos.localPosition = new Vector3(0, 0, 0.47f);
					}
					// Hat numbers 80 and up set rich and show the Okurumi02 mesh found under
					// yukkuriCore; all others hide it.
					if(reqHatNumber >= 80){
						rich = true;
						yukkuriCore.Find("Okurumi02").GetComponent<SkinnedMeshRenderer>().enabled = true;
					}else{
						rich = false;
						yukkuriCore.Find("Okurumi02").GetComponent<SkinnedMeshRenderer>().enabled = false;
					}
					
					// hatPositionRec keeps the final offset chosen above.
					hatPositionRec = hatPos.localPosition;
					if(targetObj == myHat){
						targetObj = null;
					}
					myHat = null;
				}
				// Checked even when the swap above was skipped: a hatted, calm, awake creature
				// with no treasure takes the hat as treasure.
				if(nowHatNumber > 0 && myTakara == null && kanjouTime >= 0 && damageTime <= 0 && sleepTime < 400){
					myTakara = col.gameObject;
				}
			}
			// Only an unparented adult with health above 0 and not already hanging can attach.
			if(col.gameObject.tag == "Rope"){
				if(iamBaby == false && healthTime > 0 && rope == false && transform.parent == null){
					// Capacity is the child count of the rope's first child, which this creature
					// then joins: up to 2 for BalloonParent or its clone, up to 1 for other ropes.
					if(col.gameObject.name == "BalloonParent" && col.gameObject.transform.GetChild(0).childCount <= 2 || col.gameObject.name == "BalloonParent(Clone)" && col.gameObject.transform.GetChild(0).childCount <= 2 || col.gameObject.name != "BalloonParent" && col.gameObject.name != "BalloonParent(Clone)" && col.gameObject.transform.GetChild(0).childCount <= 1){
						// A good mood rises to at least 60 with affection 200; already 60 or more
						// only ensures smileTime of 30.
						if(kanjouTime >= 0){
							KakegoeSelect();
							if(kanjouTime < 60){
								kanjouTime = 60;
								aijouTime = 200;
							}else if(smileTime < 30){
								smileTime = 30;
							}
						}
						transform.parent = col.gameObject.transform.GetChild(0);
						if(col.gameObject.name == "BalloonParent" || col.gameObject.name == "BalloonParent(Clone)"){
							transform.localPosition = new Vector3(0, -taichou/2, 0);
						}else{
							transform.localPosition = new Vector3(0, 0, 0);
						}
						transform.localRotation = Quaternion.Euler(0, 0, 0);
						// The hinge connects to the rope's Rigidbody with a balloon or rope
						// anchor; rope = true blocks a second attachment.
						gameObject.AddComponent<HingeJoint>();
						GetComponent<HingeJoint>().connectedBody = col.gameObject.GetComponent<Rigidbody>();
						
						if(col.gameObject.name == "BalloonParent" || col.gameObject.name == "BalloonParent(Clone)"){
							GetComponent<HingeJoint>().connectedAnchor = new Vector3(0f, -1.419f, 0f);
						}else{
							GetComponent<HingeJoint>().connectedAnchor = new Vector3(0.196f, -1.505f, -0.03999996f);
						}
						GetComponent<HingeJoint>().useLimits = true;
						rope = true;
					}
				}
			}
			if(col.gameObject.tag == "Press"){
				// Presses wider than 0.1 hurt more; Binta only sets mood to -1 here.
				if(col.gameObject.transform.localScale.x > 0.1f){
					if(col.gameObject.name == "Binta"){
						kanjouTime = -1;
					}else{
						healthTime -= 5;
						taichou *= 0.95f;
						kanjouTime = -60;
					}
					Damage(col.gameObject);
					// Apology timer: below 30 it jumps to 30, from 30 to under 40 it gains 1, and
					// from 40 it stays.
					if(shazaiTime < 40){
						if(shazaiTime < 30){
							shazaiTime = 30;
						}else{
							shazaiTime += 1f;
						}
					}
				}else{
					shazaiTime += 4f;
					healthTime -= 5;
					kanjouTime  -= 6;
					// Damage destroys a Press whose x scale is exactly 0.1.
					Damage(col.gameObject);
				}
				GameObject deathObj = (GameObject)Instantiate(yukkuriSpawn.DeathSound02, this.transform.position , this.transform.rotation);
				deathObj.transform.position =deathObj.transform.position;	//オブジェクト座標
			}
			// Same landing test as above but with bigger effects; both can apply to one contact.
			if(osoraFlag && yukkuriSpawn.fogDist >= 1500){
				float axisSensitivity = 1;
				float userMouseX = Input.GetAxis("Mouse X") * axisSensitivity;
				float userMouseY = Input.GetAxis("Mouse Y") * axisSensitivity;
				userMouseX = userMouseX * userMouseY;
				if(userMouseX < -0.5f || userMouseX > 0.5f){
					if(col.gameObject.tag != "Yukkuri" && col.gameObject.tag != "Enemy" && col.gameObject.tag != "Unko" && col.gameObject.tag != "Food" && col.gameObject.tag != "Ball" && col.gameObject.tag != "BallVip" && col.gameObject.tag != "Player" && col.gameObject.tag != "HandL" && col.gameObject.tag != "Hat"){
						if(rigidY.velocity.magnitude > taichou*5){
							taichou *= 0.95f;
							Damage(Camera.main.gameObject);
							osoraGroundTime += 10;
							kanjouTime -= 4.4f;
							damageTime += 4;
						}
					}
				}
			}
			// Each Sleep contact reduces toraumaTime by the frame time, raises mood by twice that,
			// and smiles 1 time in 50 when mood is not negative.
			if(startTime <= 0 && updateLimiter <= 6 && col.gameObject.tag == "Sleep"){
				if(toraumaTime > 0){
					toraumaTime -= Time.deltaTime;
				}
				kanjouTime += Time.deltaTime*2;
				if(kanjouTime >= 0 && smileTime <= 0 && UnityEngine.Random.Range(0, 50) == 1){
					smileTime = 3;
				}
			}
			if(col.gameObject.tag == "Futon"){
				// Futons act only when deadCount is 0 and stop all motion.
				if(deadCount == 0){
					rigidY.velocity = Vector3.zero;
					// Both blocks can run: sleepTime 50 is set to 400 and then raised to 410,
					// giving health +11 and jumyouTime +150. From 480 on only jumyouTime +5 and
					// health +10 apply.
					if(sleepTime > 10 && sleepTime < 400){
						audioS.loop = false;
						deadCount = 0;
						kanjouTime = 999;
						aijouTime = 999;
						healthTime += 1;
						sleepTime = 400;
						jumyouTime += 100;
					}
					if(sleepTime < 480){
						audioS.loop = false;
						deadCount = 0;
						kanjouTime = 999;
						aijouTime = 999;
						healthTime += 10;
						jumyouTime += 50;
						sleepTime += 10;
					}else{
						jumyouTime += 5;
						healthTime += 10;
					}
				}
			}
		}
	}
}
