// The creature prefabs (YukkuriMove2 with the child hierarchy and components it looks up) and the
// small prefabs they and the stage hand out: hats, items, effects, sounds.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds the creature prefabs and the small prefabs they share, for a YukkuriSpawn to hand out.
/// Fill is the entry point. It calls Effects once and passes that one dictionary to Creature for
/// all nine creatures, so every creature points at the same effect prefabs. It then builds the hats
/// from the Hats table, the items, the shared placeholders and the materials. Creature builds a
/// fixed child hierarchy under a root prefab, finds its bones by name through Bone, then attaches
/// YukkuriMove2 and wires its clips and effect prefabs into it.
/// </summary>
public static class Creatures {
	/// <summary>
	/// Each name becomes a direct child of Spine, in this order; Bone later finds these by name, so
	/// removing a name here makes the matching lookup in Creature throw.
	/// </summary>
	static readonly string[] Spine = { "Hip", "Jaw", "JawUp", "HoppeRight", "HoppeLeft", "MayuRight", "MayuLeft", "RightMabutaUp",
		"LeftMabutaUp", "RightMabutaDown", "LeftMabutaDown", "HatPosition", "MomiageBone01R", "MomiageBone04L", "CarryPos", "PlantPos",
		"RightEye", "LeftEye", "WeaponPos" };
	/// <summary>
	/// Each name becomes a child of the body object carrying a SkinnedMeshRenderer.
	/// </summary>
	static readonly string[] Skins = { "Okurumi", "Okurumi02", "Body", "Momi", "Hair99", "Hair01", "Hair03Reimu", "Hair04Marisa",
		"Hair05Alice", "Hair06Pachu", "Hair07Chirno", "Hair08Remi", "Hair09Fran", "Hair10Myon", "Hair11Sakuya" };
	/// <summary>
	/// Each entry is a name and a number split at the space: "Reimu 1" gives field hatReimu a
	/// prefab named HatReimu whose Hat.myNumber is 1. Names may not contain spaces, and the part
	/// after the space must parse as an int.
	/// </summary>
	public static readonly string[] Hats = { "Reimu 1", "Marisa 2", "Alice 3", "Pachu 4", "Myon 5", "Sakuya 6", "Chirno 10", "Remi 20",
		"Fran 22", "Angel 50", "Apple 51", "Frog 52", "Gomi 53", "Kotatsu 54", "Lemon 55", "Melon 56", "Rabbit 57", "Santa 58", "Unchi 59",
		"Mugi 60", "Kasa 61", "Balloon 62", "Ukiwa01 63", "KaiA01 70", "KaiA02 71", "KaiB01 72", "KaiB02 73", "KaiC01 74", "KaiC02 75",
		"Fish01 76", "Fish02 77", "Crown01 80", "Crown02 81" };

	// A prefab with an AudioSource, for the effects that play a sound.
	public static GameObject Sound(string name) {
		GameObject go = P.Prefab(name);
		P.Add<AudioSource>(go);
		return go;
	}

	public static GameObject Item(string name, string tag = null) {
		GameObject go = P.Prefab(name, tag);
		// A sphere collider of radius 0.2 and a default, non-kinematic Rigidbody; the prefab is
		// tagged only when a tag is given.
		P.Add<SphereCollider>(go, c => c.radius = 0.2f);
		P.Add<Rigidbody>(go);
		return go;
	}

	public static GameObject Hat(string name, int number) {
		GameObject go = P.Prefab(name, "Hat");
		// The collider starts disabled and the body kinematic, so a fresh hat neither collides nor
		// falls; the number given ends up in Hat.myNumber.
		P.Add<BoxCollider>(go, c => { c.size = new Vector3(0.4f, 0.2f, 0.4f); c.enabled = false; });
		P.Add<Rigidbody>(go, r => r.isKinematic = true);
		P.Add<AudioSource>(go);
		P.Add<Hat>(go, h => h.myNumber = number);
		return go;
	}

	// myType: reimu 0, marisa 1, alice 2, pachu 3, myon 4, sakuya 5, chirno 10, remi 20, fran 21.
	public static GameObject Creature(string name, int type, Dictionary<string, GameObject> effects) {
		// The tagged root carries the physics and YukkuriMove2, while the model hierarchy hangs
		// under its Yukkuri child as Root/Onaka/Spine with the bones.
		GameObject root = P.Prefab(name, "Yukkuri");
		GameObject body = P.Obj("Yukkuri", root);
		P.Add<Animator>(body);
		GameObject onaka = P.Obj("Onaka", P.Obj("Root", body));
		P.Obj("WeePos", onaka);
		GameObject spine = P.Obj("Spine", onaka);
		foreach (string bone in Spine) P.Obj(bone, spine);
		// These lookups need the bones made by the loop above, so they must come after it.
		P.Obj("OnaraPos", Bone(spine, "Hip"));
		P.Obj("Bero1", P.Obj("BeroRoot", Bone(spine, "Jaw")));
		P.Obj("Yodare", Bone(spine, "Jaw"));
		P.Add<MeshRenderer>(P.Obj("HoppeR", Bone(spine, "HoppeRight")));
		P.Add<MeshRenderer>(P.Obj("HoppeL", Bone(spine, "HoppeLeft")));
		foreach (string side in new[] { "RightMabutaDown", "LeftMabutaDown" }) {
			P.Add<MeshRenderer>(P.Obj("Namida", Bone(spine, side)));
			P.Add<MeshRenderer>(P.Obj("NamidaBall", Bone(spine, side)));
		}
		P.Obj("arm2R", P.Obj("arm0R", Bone(spine, "MomiageBone01R")));
		GameObject arm2L = P.Obj("arm2L", P.Obj("arm0L", Bone(spine, "MomiageBone04L")));
		P.Obj("Weapon", arm2L);
		P.Obj("Weapon02", arm2L);
		foreach (string skin in Skins) P.Add<SkinnedMeshRenderer>(P.Obj(skin, body));

		P.Add<Rigidbody>(root, r => { r.mass = 1f; r.drag = 4f; });
		P.Add<SphereCollider>(root, c => c.radius = 0.5f);
		P.Add<AudioSource>(root);
		YukkuriMove2 y = P.Add<YukkuriMove2>(root, m => {
			m.myType = type;
			m.newType = true;
			m.moveSpeed = 10f;
			m.jumpPower = 6f;
			// reqHatNumber is type + 1, so type 3 gives 4.
			m.reqHatNumber = type + 1;
			m.seichouEiyou = 0.0001f;
		});
		// A private field set by reflection: 1 << 9 gives mask 512, the Ground layer only.
		P.Set(y, "whatGround", (LayerMask)(1 << P.Ground));
		y.ikareVoice = new AudioClip[6];
		// Six separate silent clips, all named ikareVoice. The array is filled before P.Sounds, so
		// that call keeps it instead of putting in a one-clip array.
		for (int i = 0; i < 6; i++) y.ikareVoice[i] = P.Clip("ikareVoice");
		P.Sounds(y);
		// Cleared after P.Sounds, which would otherwise have left a silent clip in this field.
		y.kakegoeClip = null;	// the voice it picks as it goes
		// Every key read here is one that Effects adds; a dictionary missing any of them makes the
		// indexer throw KeyNotFoundException.
		y.kyoufuSphereObj = effects["Sphere"];
		y.punchObj = y.heartObj = y.flowerObj = y.starObj = effects["Sound"];
		y.momiageObj = effects["Momiage"];
		y.onara01Obj = effects["Onara"];
		y.punch02Obj = y.ikiObj = y.namidaObj = y.kokohoreObj = y.weeObj = effects["Empty"];
		y.unko = effects["Unko"];
		return root;
	}

	static GameObject Bone(GameObject spine, string name) {
		// Transform.Find searches only the direct children of spine. A missing name returns null,
		// and .gameObject then throws.
		return spine.transform.Find(name).gameObject;
	}

	public static Dictionary<string, GameObject> Effects() {
		Dictionary<string, GameObject> e = new Dictionary<string, GameObject>();
		// Empty and Sound are also assigned to several unrelated fields in Creature and Fill.
		e["Empty"] = P.Prefab("Effect");
		e["Sound"] = Sound("SoundEffect");
		e["Sphere"] = P.Prefab("Sphere");
		e["Sphere"].layer = 2; // Ignore Raycast: the signal spheres are not under the pointer
		P.Add<SphereCollider>(e["Sphere"], c => c.isTrigger = true);
		P.Add<DestroySphere>(e["Sphere"]);
		e["Momiage"] = Sound("Momiage");
		// The Momiage effect gets a three-link chain starting at a child named MomiageBone04L, the
		// same name as the creature bone.
		P.Obj("MomiageEnd", P.Obj("MomiageMid", P.Obj("MomiageBone04L", e["Momiage"])));
		e["Unko"] = Item("Unko", "Unko");
		// Item already gave Unko its collider and Rigidbody; these add its sound and behaviour.
		P.Add<AudioSource>(e["Unko"]);
		P.Add<Unko>(e["Unko"]);
		P.Add<MoveLimitter>(e["Unko"], m => m.food = true);
		e["Onara"] = P.Prefab("Onara", "Onara");
		P.Add<SphereCollider>(e["Onara"], c => c.isTrigger = true);
		P.Add<Onara>(e["Onara"]);
		return e;
	}

	// The prefabs and placeholders that YukkuriSpawn hands to the creatures and the stage.
	public static void Fill(YukkuriSpawn s) {
		// One effects dictionary shared by all nine creatures below.
		Dictionary<string, GameObject> effects = Effects();
		s.reimu = Creature("Reimu", 0, effects);
		s.marisa = Creature("Marisa", 1, effects);
		s.alice = Creature("Alice", 2, effects);
		s.pachu = Creature("Pachu", 3, effects);
		s.myon = Creature("Myon", 4, effects);
		s.sakuya = Creature("Sakuya", 5, effects);
		s.chirno = Creature("Chirno", 10, effects);
		s.remi = Creature("Remi", 20, effects);
		s.fran = Creature("Fran", 21, effects);
		foreach (string hat in Hats) {
			string[] h = hat.Split(' ');
			// Looks up the public field "hat" + name on YukkuriSpawn; a name with no such field
			// makes GetField return null and SetValue throw.
			typeof(YukkuriSpawn).GetField("hat" + h[0]).SetValue(s, Hat("Hat" + h[0], int.Parse(h[1])));
		}
		s.donguriObj = Item("Donguri", "Food");
		s.kinokoObj = Item("Kinoko", "Food");
		s.orangeObj = Item("Orange", "Food");
		s.bananaObj = Item("Banana", "Food");
		s.rockBallObj = Item("RockBall", "Ball");
		s.ballObj = Item("Ball", "Ball");
		s.nutObj = Item("Nut", "Ball");
		s.shoeObj = Item("Shoe", "Ball");
		s.ringObj = Item("Ring", "Ball");
		// A chained assignment: all six fields point at the one Empty prefab.
		s.house01Obj = s.house02Obj = s.starGold = s.starSilber = s.donut01 = s.DeathSound01 = effects["Empty"];
		s.DeathSound02 = effects["Sound"];
		s.babyPlant = P.Prefab("BabyPlant");
		P.Obj("Stem", s.babyPlant);
		s.yukkuriFlower = P.Prefab("YukkuriFlower", "Flower");
		P.Add<YukkuriFlower>(s.yukkuriFlower);
		P.Obj("Bud", s.yukkuriFlower);
		s.deadMusic = P.Clip("deadMusic");
		foreach (string m in new[] { "Pink", "Mizu", "Yellow", "Green", "Orange", "Perple", "Binbou" }) {
			// Each colour gives a field and a material with the same name, e.g. Pink gives
			// okurumiPink.
			typeof(YukkuriSpawn).GetField("okurumi" + m).SetValue(s, P.Mat("okurumi" + m));
		}
		// Runs last, so it fills only the Material fields still null and keeps the okurumi
		// materials set above.
		P.Materials(s);
	}
}
