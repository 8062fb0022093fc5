/*
 * Damage applies one hit from an attacker object, while OnMouseDown2 turns a click or touch into
 * picking up, petting or a hit. Damage drops any active weapon as a physics copy, takes a grudge,
 * lowers health and mood by personality (seikaku), pushes the body by attacker kind, spawns an
 * effect, and may knock off the hat, hair or side locks. Main-camera hits are player touches whose
 * effect depends on touchMode of MoveRoom on the camera's parent. OnMouseDown2 reaches Damage with
 * the camera as attacker, and SaveSystem when a plant baby is uprooted.
 */
using UnityEngine;

public partial class YukkuriMove2 : MonoBehaviour
{

	public void Damage(GameObject attacker)
	{
		// Only the first active weapon is dropped: a copy with its own collider and rigidbody,
		// scaled to taichou, removed after 20 seconds.
		if (weaponPos && weaponPos.gameObject.active)
		{
			GameObject clone = Instantiate(weaponPos.gameObject, weaponPos.position, weaponPos.rotation);
			clone.AddComponent<BoxCollider>();
			clone.AddComponent<Rigidbody>();
			clone.transform.localScale = Vector3.one * taichou;
			Destroy(clone, 20f);
			weaponTime = -40f;
		}
		else if (weaponPos02 && weaponPos02.gameObject.active)
		{
			GameObject clone = Instantiate(weaponPos02.gameObject, weaponPos02.position, weaponPos02.rotation);
			clone.AddComponent<BoxCollider>();
			clone.AddComponent<Rigidbody>();
			clone.transform.localScale = Vector3.one * taichou;
			Destroy(clone, 20f);
			weaponTime = -40f;
		}
		// A deadCount between 1 and 5 restarts at 1.
		if (deadCount >= 1f && deadCount <= 5f)
		{
			deadCount = 1f;
		}
		// Rockets take the grudge later anyway; costume 98 takes none.
		if (attacker.tag != "Rocket" && nowCostume != 98)
		{
			uramiObj = attacker;
		}
		if (attacker != Camera.main.gameObject)
		{
			// Health loss is 0.5×(10.1 - taichou), so taichou 0.5 loses 4.8; skipped for the
			// camera, for attackers scaled exactly 0.1 and for Binta.
			if (attacker.transform.localScale.x != 0.1f && attacker.name != "Binta")
			{
				koukando -= 0.02f;
				sutoresu += 0.02f;
				healthTime -= 0.5f * (10.1f - taichou);
				if (attacker.tag == "Press" && attacker.transform.localScale.x > 0.1f)
				{
					koukando -= 0.2f;
					sutoresu += 0.2f;
				}
			}
		}
		// The roll needs more than 6 out of 2 + (100 - seikaku)/2: seikaku 90 gives 0 to 7, about
		// 1 in 7; seikaku 100 never passes; seikaku 0 gives 0 to 52.
		if (Random.Range(0f, 2f + (100f - seikaku) * 0.5f) > 6f && unkoTime < 550f)
		{
			unkoTime = Random.Range(550, 570);
		}
		smileTime = 0f;
		// Deep sleep (400 or more) is cut to 300 to 349 for adults.
		if (sleepTime >= 400f && !iamBaby)
		{
			sleepTime = Random.Range(300, 350);
		}
		aijouTime = 0f;
		// Three personality tiers: up to 25 keeps 80 percent of a positive mood, then -2 and +60
		// anger unless mood is at -30 or lower. Up to 50 halves it, then -4 and +30 anger above
		// -20. Above 50 mood drops to 0, then -8, with no anger. Seikaku 20 and mood 10 give 8,
		// then 6.
		if (seikaku <= 25f)
		{
			if (kanjouTime > 0f)
			{
				kanjouTime *= 0.8f;
			}
			kanjouTime -= 2f;
			if (kanjouTime > -30f)
			{
				ikariTime += 60f;
			}
			else
			{
				ikariTime = 0f;
			}
			damageTime += 2f;
		}
		else if (seikaku <= 50f)
		{
			if (kanjouTime > 0f)
			{
				kanjouTime *= 0.5f;
			}
			kanjouTime -= 4f;
			if (kanjouTime > -20f)
			{
				ikariTime += 30f;
			}
			else
			{
				ikariTime = 0f;
			}
			damageTime += 3f;
		}
		else
		{
			if (kanjouTime > 0f)
			{
				kanjouTime = 0f;
			}
			kanjouTime -= 8f;
			ikariTime = 0f;
			damageTime += 4f;
		}
		if (attacker.tag == "Rocket")
		{
			uramiObj = attacker;
			kanjouTime -= 60f;
			ikariTime = 0f;
			damageTime += 40f;
		}
		Vector3 push = Vector3.zero;
		int luck = 0;
		// luck 10 for other attackers lowers the later hat, hair and lock chances.
		if (attacker.tag == "Press" && attacker.name == "Binta")
		{
			koukando -= 0.02f;
			sutoresu += 0.6f;

			CreateKazokuHelp();
		}
		else if (attacker == Camera.main.gameObject)
		{
			// touchMode 1 lifts the body up and away from the camera without health loss; other
			// camera modes cost 3 health and add a random jitter.
			if (Camera.main.transform.parent.GetComponent<MoveRoom>().touchMode == 1)
			{
				push = transform.position + Vector3.up * 3f - Camera.main.transform.position + Vector3.up * Random.Range(3f, 4f);
				CreateKazokuHelp();
			}
			else
			{
				koukando -= 0.02f;
				sutoresu += 0.02f;
				CreateKazokuHelp();
				healthTime -= 3f;
				push = transform.position + Vector3.up * 3f - Camera.main.transform.position + Vector3.forward * Random.Range(-1f, 1f) + Vector3.up * Random.Range(-1f, 1f) + Vector3.right * Random.Range(-1f, 1f);
			}
		}
		else
		{
			luck = 10;
			push = (transform.position + Vector3.up * 3f - attacker.transform.position) * (2f * attacker.transform.localScale.x);
		}
		// Force scale: FootParent presses ×100, Binta ×200 from just above its own position,
		// everything else ×25.
		if (attacker.tag == "Press" && attacker.name == "FootParent(Clone)")
		{
			rigidY.AddForce(push * 100f);
		}
		else if (attacker.tag == "Press" && attacker.name == "Binta")
		{
			push = transform.position + Vector3.up * 0.5f - attacker.transform.position;
			rigidY.AddForce(push * 200f);
		}
		else
		{
			rigidY.AddForce(push * 25f);
		}
		GameObject effect = null;
		if (kuchi != null)
		{
			// Cow attackers spawn a sphere instead of a punch; unless scaled exactly 0.1 they set
			// mood to -60, cost 3 health and shrink the body to 80 percent.
			if (attacker.tag != "Cow")
			{
				effect = Instantiate(punchObj, kuchi.position, Quaternion.Euler(-90f, 0f, 0f));
			}
			else
			{
				CreateSphere();
				if (attacker.transform.localScale.x != 0.1f)
				{
					if (shazaiTime < 40f)
					{
						if (shazaiTime < 30f)
						{
							shazaiTime = 30f;
						}
						else
						{
							shazaiTime += 1f;
						}
					}
					kanjouTime = -60f;
					healthTime -= 3f;
					if (attacker.tag != "Sword")
					{
						taichou *= 0.8f;
						effect = Instantiate(yukkuriSpawn.DeathSound02, kuchi.position, Quaternion.Euler(-90f, 0f, 0f));
					}
				}
			}
			if (effect != null)
			{
				effect.transform.rotation = Quaternion.Euler(-90f, 0f, 0f);
			}
		}
		if (hatPos != null && !iamBaby)
		{
			if (hatPos.childCount > 0)
			{
				// A worn hat falls 1 time in 3 + luck (1 in 13 against objects), and always for
				// swords, ToyGunAmmo, HandSword or while held under Bero1.
				if (Random.Range(0, 3 + luck) == 1 || attacker.tag == "Sword" || attacker.name == "ToyGunAmmo(Clone)" || attacker.name == "HandSword(Clone)" || (transform.parent != null && transform.parent.name == "Bero1") )
				{
					hatPos.GetChild(0).GetComponent<BoxCollider>().enabled = true;
					hatPos.GetChild(0).GetComponent<Rigidbody>().useGravity = true;
					hatPos.GetChild(0).GetComponent<Rigidbody>().isKinematic = false;
					myHat = hatPos.GetChild(0).gameObject;
					myHat.GetComponent<Hat>().myMaster = gameObject;
					myHat.GetComponent<AudioSource>().Play();
					hatPos.GetChild(0).parent = null;
					reqHatNumber = 0;
					if (effect != null)
					{
						effect.GetComponent<AudioSource>().Stop();
					}
					sleepTime *= 0.5f;
				}
			}
			else if (attacker != Camera.main.gameObject && attacker.name != "Binta" || (attacker == Camera.main.gameObject && Camera.main.transform.parent.GetComponent<MoveRoom>().touchMode == 2) || attacker.tag == "Sword" || attacker.name == "HandSword(Clone)" || (transform.parent != null && transform.parent.name == "Bero1"))
			{
				// Hair goes from 2 or more down to 1 with a 1 in 5 + luck chance, or from 1 to 0
				// at 1 in 30 + luck; swords and Bero1 always cut it.
				if (hairNumber >= 1)
				{
					if (hairNumber >= 2 && Random.Range(0, 5 + luck) == 1  || hairNumber >= 2 && attacker.tag == "Sword" || hairNumber >= 2 && attacker.name == "HandSword(Clone)" || hairNumber >= 2 && (transform.parent != null && transform.parent.name == "Bero1"))
					{
						sutoresu += 5f;
						reqHairNumber = 1;
						sleepTime *= 0.5f;
						damageTime += 6f;
						kanjouTime = -60f;
						if (effect != null)
						{
							Destroy(effect);
						}
						GameObject hairPunch = Instantiate(punch02Obj, kuchi.position, Quaternion.Euler(-90f, 0f, 0f));
						hairPunch.transform.rotation = Quaternion.Euler(-90f, 0f, 0f);
					}
					else if (hairNumber == 1 && Random.Range(0, 30 + luck) == 1  || hairNumber == 1 && attacker.tag == "Sword" || hairNumber == 1 && attacker.name == "HandSword(Clone)" || hairNumber == 1 && (transform.parent != null && transform.parent.name == "Bero1"))
					{
						sutoresu += 5f;
						reqHairNumber = 0;
						sleepTime *= 0.5f;
						damageTime += 6f;
						kanjouTime = -60f;
						if (effect != null)
						{
							Destroy(effect);
						}
						GameObject hairPunch = Instantiate(punch02Obj, kuchi.position, Quaternion.Euler(-90f, 0f, 0f));
						hairPunch.transform.rotation = Quaternion.Euler(-90f, 0f, 0f);
					}
				}
				// Side locks fall 1 time in 15 + luck; types 2 to 4 keep the left one, types 1 to
				// 4 the right.
				if (hairNumber >= 1 && nowMomiStyleL > 0 && Random.Range(0, 15 + luck) == 1 || hairNumber >= 1 && nowMomiStyleL > 0 && attacker.tag == "Sword" || hairNumber >= 1 && nowMomiStyleL > 0 && attacker.name == "HandSword(Clone)" || hairNumber >= 1 && nowMomiStyleL > 0 && (transform.parent != null && transform.parent.name == "Bero1"))
				{
					if (myType != 2 && myType != 3 && myType != 4)
					{
						sutoresu += 5f;
						reqMomiStyleL = 0;
						sleepTime *= 0.5f;
						GameObject momiage = Instantiate(momiageObj, arm0L.parent.position, arm0L.parent.rotation);
						momiage.transform.localScale = transform.localScale;
						// Types under 10 copy the arm bone scales into the spawned lock so it
						// matches the body.
						if (myType < 10)
						{
							momiage.transform.Find("MomiageBone04L").localScale = arm0L.parent.localScale;
							momiage.transform.Find("MomiageBone04L").GetChild(0).localScale = arm0L.localScale;
							momiage.transform.Find("MomiageBone04L").GetChild(0).GetChild(0).localScale = arm2L.localScale;

						}
						momiage.GetComponent<AudioSource>().Play();
						if (effect != null)
						{
							effect.GetComponent<AudioSource>().Stop();
						}
						myMomiageL = momiage;
						damageTime += 6f;
						kanjouTime = -60f;
					}
				}
				if (hairNumber >= 1 && nowMomiStyleR > 0 && Random.Range(0, 15 + luck) == 1 || hairNumber >= 1 && nowMomiStyleR > 0 && attacker.tag == "Sword" || hairNumber >= 1 && nowMomiStyleR > 0 && attacker.name == "HandSword(Clone)" || hairNumber >= 1 && nowMomiStyleR > 0 && (transform.parent != null && transform.parent.name == "Bero1"))
				{
					if (myType != 1 && myType != 2 && myType != 3 && myType != 4)
					{
						sutoresu += 5f;
						reqMomiStyleR = 0;
						sleepTime *= 0.5f;
						GameObject momiage = Instantiate(momiageObj, arm0R.parent.position, arm0R.parent.rotation);
						momiage.transform.localScale = transform.localScale;
						if (myType < 10)
						{
							momiage.transform.Find("MomiageBone04L").localScale = arm0R.parent.localScale;
							momiage.transform.Find("MomiageBone04L").GetChild(0).localScale = arm0R.localScale;
							momiage.transform.Find("MomiageBone04L").GetChild(0).GetChild(0).localScale = arm2R.localScale;
						}
						momiage.GetComponent<AudioSource>().Play();
						if (effect != null)
						{
							effect.GetComponent<AudioSource>().Stop();
						}
						myMomiageR = momiage;
						damageTime += 6f;
						kanjouTime = -60f;
					}
				}
			}
		}
		// Soft camera touches in mode 1 leave no effect.
		if (effect != null && attacker == Camera.main.gameObject && Camera.main.transform.parent.GetComponent<MoveRoom>().touchMode == 1)
		{
			Destroy(effect);
		}
		// Every hit except a camera touch in modes other than 2 adds 1 dirt.
		if (attacker != Camera.main.gameObject || (attacker == Camera.main.gameObject && Camera.main.transform.parent.GetComponent<MoveRoom>().touchMode == 2))
		{
			yogoreTime += 1f;
		}
		// Tiny presses of x scale exactly 0.1 are used up by one hit.
		if (attacker.tag == "Press" && attacker.transform.localScale.x == 0.1f)
		{
			Destroy(attacker);
		}
		// HandSword hits shrink the body by a fixed 0.03 and add 8 stress.
		if (attacker != null && attacker.name == "HandSword(Clone)")
		{
			taichou -= 0.03f;
			sutoresu += 8f;
		}
	}

	private void OnMouseDown2()
	{
		// The right button must be up, and the creature within 6 units of the camera unless the
		// scene is 11.
		if ((!Input.GetMouseButton(1) && Vector3.Distance(Camera.main.transform.position, transform.position) <= 6f) || (sceneNum == 11 && !Input.GetMouseButton(1)))
		{
			if (yukkuriSpawn.pickMode)
			{
				// Adults continue only when tagged Yukkuri or YukkuriBaby; babies continue when
				// not on a plant, or on a Flower while yukkuriUmeruyo is set.
				if ((iamBaby || (gameObject.tag != "Yukkuri" && gameObject.tag != "YukkuriBaby")) && (!iamBaby || (myPlant != null && (myPlant.tag != "Flower" || !yukkuriSpawn.yukkuriUmeruyo))))
				{
					return;
				}
				if (myPlant != null && myPlant.tag == "Flower")
				{
					// Uprooting restores physics, sets sleepTime to 499, deletes the flower's
					// data, retags as Yukkuri and saves at once before the plant is destroyed.
					GetComponent<Collider>().isTrigger = false;
					rigidY.useGravity = true;
					rigidY.isKinematic = false;
					sleepTime = 499f;
					myPlant.GetComponent<YukkuriFlower>().DeleteData();
					gameObject.tag = "Yukkuri";
					iamBaby = false;
					myNumber = 0;
					saveTime = 0f;
					SaveSystem(0);
					Destroy(myPlant);
				}
				if (Camera.main.transform.parent.GetComponent<MoveRoom>().carryObj == gameObject)
				{
					// Clicking the creature already carried sets osoraFlag on both, which turns on
					// the sky landing checks in OnCollisionEnter.
					osoraFlag = true;
					Camera.main.transform.parent.GetComponent<MoveRoom>().osoraFlag = true;
					if (kanjouTime >= 0f && kuufukuTime > 400f && ikariTime <= 0f && sleepTime < 400f)
					{
						kanjouTime = 999f;
						smileTime = 999f;
						koukando += 0.02f;
						sutoresu -= 0.02f;
					}
					else
					{
						koukando += 0.01f;
						sutoresu -= 0.01f;
					}
				}
				else if (transform.parent != Camera.main.transform && Camera.main.transform.childCount < 6 || Camera.main.transform.parent.GetComponent<MoveRoom>().reqCarryObj == null)
				{
					// Grammar groups this as (not on the camera and fewer than 6 camera children)
					// or no pending request.
					Camera.main.transform.parent.GetComponent<MoveRoom>().reqCarryObj = gameObject;
					transform.LookAt(Camera.main.transform.position);
				}
			}
			else
			{
				if (seikaku < 50f)
				{
					// In non-pick mode, seikaku under 50 restarts onaraTime on every click.
					onaraTime = 0f;
				}
				// A creature on the camera but not requested is requested again, dropping any rope
				// hinge first.
				if (transform.parent == Camera.main.transform && Camera.main.transform.parent.GetComponent<MoveRoom>().reqCarryObj != gameObject)
				{
					if (transform.parent != null && transform.parent.tag == "Rope")
					{
						Destroy(GetComponent<HingeJoint>());
						rope = false;
					}
					Camera.main.transform.parent.GetComponent<MoveRoom>().reqCarryObj = gameObject;
				}
				if (Camera.main.transform.parent.GetComponent<MoveRoom>().touchMode == 0)
				{
					// Petting: each click adds 5 song time; reaching 60 jumps it to 70 to 79.
					// Anger drops by 3 and clears the grudge once it reaches 0.
					songTime += 5f;
					if (songTime >= 60f)
					{
						songTime = Random.Range(70, 80);
					}
					if (ikariTime > 0f)
					{
						ikariTime -= 3f;
						if (ikariTime <= 0f)
						{
							uramiObj = null;
						}
					}
					if (kimochiiTime < 1 && Random.Range(0, 2) == 1)
					{
						kimochiiTime = 1f;
					}
					if (shazaiTime > 0f)
					{
						shazaiTime = 0f;
					}
					// Each pet adds 1 to the money value stored in PlayerPrefs.
					PlayerPrefs.SetFloat("money",PlayerPrefs.GetFloat("money") + 1);
					// Below 495 a pet wakes the creature by 4; at 495 or more it deepens sleep by
					// 1.
					if (sleepTime < 495f)
					{
						sleepTime -= 4f;
					}
					else
					{
						sleepTime += 1f;
					}
					rigidY.AddForce(Vector3.up * 100f);
					rigidY.AddTorque(new Vector3(Random.Range(-100f, 100f), Random.Range(-100f, 100f), Random.Range(-100f, 100f)));
					yogoreTime -= 0.2f;
					kanjouTime += 8f;
					// The effect shown is a heart when affection is 100 or more (also raising
					// natsukiTime and personality), a flower below that, or a star in a bad mood;
					// seikaku under 50 mutes it.
					if (kanjouTime >= 0f)
					{
						smileTime += 1.5f;
						aijouTime += 3f;
						if (Random.Range(0, 10) == 1)
						{
							koukando += 0.4f;
							sutoresu -= 0.4f;
						}
						if (aijouTime >= 100f)
						{
							GameObject effect = Instantiate(heartObj, kuchi.position, Quaternion.Euler(-90f, 0f, 0f));
							effect.transform.rotation = Quaternion.Euler(-90f, 0f, 0f);
							if (seikaku < 50f)
							{
								effect.GetComponent<AudioSource>().Stop();
							}
							natsukiTime += 5f;
							seikaku00 += 0.5f;
							seikaku += 0.05f;
						}
						else
						{
							GameObject effect = Instantiate(flowerObj, kuchi.position, Quaternion.Euler(-90f, 0f, 0f));
							effect.transform.rotation = Quaternion.Euler(-90f, 0f, 0f);
							if (seikaku < 50f)
							{
								effect.GetComponent<AudioSource>().Stop();
							}
						}
					}
					else
					{
						GameObject effect = Instantiate(starObj, kuchi.position, Quaternion.Euler(-90f, 0f, 0f));
						effect.transform.rotation = Quaternion.Euler(-90f, 0f, 0f);
						if (seikaku < 50f)
						{
							effect.GetComponent<AudioSource>().Stop();
						}
					}
					if (!iamBaby)
					{
						// Only adults speak, with mustVoice set to 1 before the line is chosen.
						mustVoice = 1;
						KakegoeSelect();
					}
				}
				else
				{
					// Hitting while bero holds more than one child hides one by scaling it to
					// zero: the first if it is Food or Unko, otherwise the second.
					if (bero.childCount > 1)
					{
						if (bero.GetChild(0).gameObject.tag == "Food" || bero.GetChild(0).gameObject.tag == "Unko")
						{
							bero.GetChild(0).localScale *= 0f;
						}
						else if (bero.GetChild(1) != null)
						{
							bero.GetChild(1).localScale *= 0f;
						}
					}
					// Mode 1 touches nudge seikaku00 up by 0.01; harder modes lower it by 0.1 to
					// 0.2.
					if (Camera.main.transform.parent.GetComponent<MoveRoom>().touchMode == 1)
					{
						Camera.main.transform.parent.GetComponent<MoveRoom>().handRTime = 3f;
						seikaku00 += 0.01f;
						seikaku += 0.2f;
					}
					else
					{
						seikaku00 -= Random.Range(0.1f, 0.2f);
						seikaku += 1f;
					}
					transform.LookAt(Camera.main.gameObject.transform.position);
					// Same apology step as presses, but in steps of 3.
					if (shazaiTime < 40f)
					{
						if (shazaiTime < 30f)
						{
							shazaiTime = 30f;
						}
						else
						{
							shazaiTime += 3f;
						}
					}
					koukando -= 0.1f;
					sutoresu += 0.1f;
					Damage(Camera.main.gameObject);
					// A mother within 6 units and awake turns on the camera: she stops eating,
					// gains 10 anger, and a non-negative mood ends at -6.
					if (myMama != null && Vector3.Distance(transform.position, myMama.transform.position) <= 6f)
					{
						YukkuriMove2 mama = myMama.GetComponent<YukkuriMove2>();
						if (mama.sleepTime < 490f)
						{
							mama.eatTime = 0f;
							mama.uramiObj = Camera.main.gameObject;
							mama.ikariTime += 10f;
							if (mama.kanjouTime >= 0f)
							{
								mama.kanjouTime = -5f;
							}
							mama.kanjouTime -= 1f;
						}
					}
				}
			}
		}
	}
}
