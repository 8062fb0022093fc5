// Level 14, the hand scene: the player (MoveRoom2, OrbitMe2) with the main camera, YukkuriSub on it
// (the creatures' shared prefabs and the weather) and a first-person hand rig per HandAction; a pool,
// a gacha machine, items scattered by ItemSpawn, and the hands' UI (drop and bag buttons, the bag,
// the thrown-creature button). The YukkuriMain prefab holds the child hierarchy that YukkuriMain and
// HandAction look up.
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public static class HandScene {
	public const int Parts = 10;	// the layer of the parts a hand stretches (HandAction's touchLayer2)
	static readonly string[] Arm = { "Armature", "Shoulder", "UpperArm", "Forearm", "Wrist", "Hand", "Palm" };

	public static void Build() {
		GameObject ground = P.Obj("Ground", null, null, P.Ground);
		P.Add<BoxCollider>(ground, c => { c.center = new Vector3(0f, -0.5f, 0f); c.size = new Vector3(100f, 1f, 100f); });
		GameObject sky = P.Obj("Sky", null, "Sky");
		P.Add<TOD_Sky>(sky);
		P.Add<TOD_Weather>(sky);
		P.Obj("Sun", sky);
		GameObject[] weather = new GameObject[7];
		for (int i = 0; i < 7; i++) weather[i] = P.Obj("Weather" + i);
		GameObject pool = P.Obj("Pool", null, "Water", P.Water);
		pool.transform.position = new Vector3(-6f, 0f, 6f);
		P.Add<BoxCollider>(pool, c => { c.isTrigger = true; c.center = new Vector3(0f, 0.5f, 0f); c.size = new Vector3(4f, 1f, 4f); });
		P.Obj("WaterPlane", pool).transform.localPosition = Vector3.up;

		GameObject player = P.Obj("Player", null, "Player", P.Player);
		player.transform.position = new Vector3(0f, 0.8f, 0f);
		P.Add<Rigidbody>(player, r => { r.useGravity = false; r.constraints = RigidbodyConstraints.FreezeRotation; });
		P.Add<CapsuleCollider>(player, c => { c.radius = 0.25f; c.height = 1.6f; });
		P.Add<AudioSource>(player);
		P.Obj("LookMe", player, "LookMe").transform.localPosition = Vector3.forward;
		MoveRoom2 move = P.Add<MoveRoom2>(player);
		P.Set(move, "touchLayer", (LayerMask)(1 << P.Default));
		P.Set(move, "handCollLayer", (LayerMask)(1 << P.Ground));
		P.Set(move, "whatIsGround", (LayerMask)(1 << P.Ground));
		P.Set(move, "whatIsGround02", (LayerMask)(1 << P.Ground | 1 << P.Water));
		P.Add<OrbitMe2>(player, o => { o.minimumTilt = -70f; o.maximumTilt = 70f; });
		GameObject cam = P.Obj("Main Camera", player, "MainCamera", P.Player);
		cam.transform.localPosition = new Vector3(0f, 0.6f, 0f);
		P.Add<Camera>(cam);
		P.Add<AudioSource>(cam, a => a.clip = P.Clip("thunder"));
		P.Add<DepthOfField>(cam);
		GameObject yukkuri = Yukkuri();
		P.Add<YukkuriSub>(cam, s => { Fill(s); s.weatherObj = weather; });
		Hand("HandL", cam, -0.2f, false);
		Hand("HandR", cam, 0.2f, true);

		GameObject gacha = P.Obj("GachaMachine");
		gacha.transform.position = new Vector3(2.5f, 0.75f, 4f);
		P.Add<BoxCollider>(gacha, c => c.size = new Vector3(1f, 1.5f, 1f));
		P.Add<AudioSource>(gacha, a => a.clip = P.Clip("gacha"));
		GameObject outlet = P.Obj("Outlet", gacha);
		outlet.transform.localPosition = new Vector3(0f, -0.7f, -1f);
		P.Add<GachaMachine>(gacha, g => { g.yukkuriBody = new[] { yukkuri }; g.thisPosition = outlet.transform; g.maxSize = 0.6f; });
		GameObject area = P.Obj("ItemArea");
		area.transform.position = new Vector3(0f, 2f, 20f);
		area.transform.localScale = new Vector3(10f, 1f, 10f);
		GameObject shot = Item("WaterShot", "Water", 0.05f);
		shot.GetComponent<Collider>().isTrigger = true;
		P.Add<DestroyTime>(shot, d => d.desTime = 2f);
		GameObject shovel = Item("Shovel", "Ball", 0.15f, i => { i.itemType = 1; i.maxAmmoNum = i.ammoNum = 10; });
		GameObject blade = P.Obj("Blade", shovel);
		blade.transform.localPosition = new Vector3(0f, 0f, 0.25f);
		P.Add<SphereCollider>(P.Obj("Sand", blade, "SandAmmo"), c => { c.isTrigger = true; c.radius = 0.1f; });
		GameObject stick = Item("Stick", "Tree", 0f);	// its body hangs below its tip, tagged Ball for the hands
		P.Add<AudioSource>(stick);
		P.Add<BoxCollider>(P.Obj("StickBody", stick, "Ball"), c => { c.center = new Vector3(0f, -0.35f, 0f); c.size = new Vector3(0.06f, 0.6f, 0.06f); });
		P.Add<ItemSpawn>(area, s => {
			s.items = new[] { Item("Ball", "Ball", 0.15f, i => i.GetComponent<Rigidbody>().mass = 1f), Item("Ribbon", "Ball", 0.1f, i => i.akusesari = true), Hat("Hat", false), stick, shovel,
				Item("WaterGun", "Ball", 0.15f, i => { i.itemType = 1; i.ammoObj = shot; i.maxAmmoNum = i.ammoNum = 20; i.maxFireTime = 0.1f; }), yukkuri };
			s.maxItems = 8;
			s.kakuritsu = 1;
		});

		GameObject canvas = P.Obj("Canvas");
		P.Add<Canvas>(canvas);
		GameObject bag = P.Obj("Bag", canvas);
		P.Add<Image>(bag);
		P.Add<AudioSource>(bag);
		ItemDrop drop = P.Add<ItemDrop>(bag, d => d.meter = P.Add<RectTransform>(P.Obj("Meter", bag)));
		Image joystick = P.Add<Image>(P.Obj("Joystick", canvas));
		foreach (bool right in new[] { false, true }) {
			string side = right ? "R" : "L";
			GameObject upload = TitleScenes.Button("Upload" + side, canvas);
			HandAction hand = P.Add<HandAction>(TitleScenes.Button("Drop" + side, canvas), h => {
				h.thiIsHandR = right;
				h.tagName = "Hand" + side;
				h.iDrop = drop;
				h.upload = upload;
				h.action00ComboTime = 0.5f;
				if (right) h.joyStickImage = joystick;
			});
			P.Materials(hand);
			P.Set(hand, "touchLayer", (LayerMask)(1 << P.Default));
			P.Set(hand, "touchLayer2", (LayerMask)(1 << Parts));
			P.Add<ItemUpload>(upload, u => { u.hAction = hand; u.iDrop = drop; });
		}
		GameObject thrower = TitleScenes.Button("ThrowYukkuri", canvas);
		P.Add<AudioSource>(thrower);
		P.Add<YukkuriSpawn02>(thrower, s => { s.audioclips = new[] { P.Clip("throwVoice") }; s.yukkuriBody = new[] { yukkuri }; });
	}

	// A hand under the camera: its Animator, the skin HandAction shows, the bone chain down to the
	// palm and the hold point index_bone/_holdPosition (a kinematic body for the spring of a creature
	// dangling from the hand). The palm's collider, made solid by HandAction while the hand holds
	// something, lies high above what the hand holds, lets dangle or takes out of the bag; HandCatch
	// catches a creature that lands on it.
	static void Hand(string name, GameObject cam, float side, bool right) {
		GameObject hand = P.Obj(name, cam, null, P.Player);
		hand.transform.localPosition = new Vector3(side, -0.2f, 0.7f);
		P.Add<Animator>(hand);
		GameObject bone = hand;
		foreach (string b in Arm) bone = P.Obj(b, bone, null, P.Player);
		P.Add<SkinnedMeshRenderer>(P.Obj("fp_male_hand", hand));
		P.Add<Rigidbody>(bone, r => r.isKinematic = true);
		P.Add<BoxCollider>(bone, c => { c.center = new Vector3(0f, 1f, 0f); c.size = new Vector3(0.3f, 0.05f, 0.3f); });
		P.Add<HandCatch>(bone, h => h.thiIsHandR = right);
		P.Add<Rigidbody>(P.Obj("_holdPosition", P.Obj("index_bone", bone, null, P.Player), null, P.Player), r => r.isKinematic = true);
	}

	// An item the hands hold (CatchItem), with a sphere collider of the radius given (none if 0).
	static GameObject Item(string name, string tag, float radius, System.Action<CatchItem> set = null) {
		GameObject go = P.Prefab(name, tag);
		if (radius > 0f) P.Add<SphereCollider>(go, c => c.radius = radius);
		P.Add<Rigidbody>(go, r => r.mass = 0.2f);
		P.Add<CatchItem>(go, set);
		return go;
	}

	// A hat: loose (a solid body), or worn as YukkuriMain wears one (collider off, kinematic).
	static GameObject Hat(string name, bool worn) {
		GameObject go = P.Prefab(name, "Ball");
		P.Add<BoxCollider>(go, c => { c.size = new Vector3(0.6f, 0.3f, 0.6f); c.isTrigger = worn; c.enabled = !worn; });
		P.Add<Rigidbody>(go, r => { r.mass = 0.2f; r.isKinematic = worn; r.useGravity = !worn; });
		P.Add<CatchItem>(go, i => i.thiIsHat = true);
		return go;
	}

	// A collider of a part that the right hand stretches: a trigger on the Parts layer.
	static GameObject Part(string name, GameObject parent, float x, float y, float z, float radius) {
		GameObject go = P.Obj(name, parent, null, Parts);
		go.transform.localPosition = new Vector3(x, y, z);
		P.Add<SphereCollider>(go, c => { c.isTrigger = true; c.radius = radius; });
		return go;
	}

	static GameObject[] Skins(string name, GameObject parent, int count) {
		GameObject[] list = new GameObject[count];
		for (int i = 0; i < count; i++) {
			list[i] = P.Obj(name + (i + 1), parent);
			P.Add<SkinnedMeshRenderer>(list[i]);
			list[i].SetActive(false);
		}
		return list;
	}

	static Material[] Mats(string name, int count) {
		Material[] list = new Material[count];
		for (int i = 0; i < count; i++) list[i] = P.Mat(name + i);
		return list;
	}

	// The creature, in its gacha capsule (Gacha, with the lid GachaFuta), its pivot at its centre. The
	// face turns its front (local -z) to the body's forward; the hip socket (Root/Hara/HipSocket, with
	// YukkuriHip) is at its bottom.
	static GameObject Yukkuri() {
		GameObject root = P.Prefab("Yukkuri", "Yukkuri");
		P.Add<Animator>(root);
		P.Add<AudioSource>(root);
		P.Add<Rigidbody>(root, r => r.drag = 1f);
		P.Add<SphereCollider>(root);
		P.Add<BoxCollider>(root, c => { c.center = new Vector3(0f, -0.25f, 0f); c.size = new Vector3(0.8f, 0.5f, 0.8f); });
		GameObject body = P.Obj("Root", root);
		P.Obj("SandSphere", body);
		GameObject hara = Part("Hara", body, 0f, 0.0287f, -0.006f, 0.12f);
		hara.GetComponent<SphereCollider>().center = new Vector3(0f, -0.45f, 0f);
		P.Add<Rigidbody>(hara, r => r.isKinematic = true);
		P.Add<YukkuriHip>(hara);
		P.Obj("HipSocket", hara).transform.localPosition = new Vector3(0f, -0.5f, 0f);
		GameObject face = P.Obj("Face", body, null, Parts);
		face.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
		P.Add<SphereCollider>(face, c => { c.isTrigger = true; c.center = new Vector3(0f, -0.05f, -0.48f); c.radius = 0.06f; });
		Part("HoppeLeft", face, -0.1478788f, -0.2381607f, -0.1278766f, 0.1f);
		Part("HoppeRight", face, 0.1478788f, -0.2381607f, -0.1278766f, 0.1f);
		Part("Bero1", P.Obj("BeroRoot", Part("Jaw", face, 0f, -0.3f, -0.3f, 0.1f)), 0f, 0f, -0.15f, 0.05f);
		Part("JawUp", face, 0f, -0.15f, -0.42f, 0.06f);
		foreach (string side in new[] { "Left", "Right" }) {
			GameObject eyes = Part(side + "EyeParent", face, side == "Left" ? -0.15f : 0.15f, 0.05f, -0.4f, 0.07f);
			P.Obj(side + "Eye", eyes);
			P.Obj(side + "MabutaUp", eyes);
			P.Obj("Namida", P.Obj(side + "MabutaDown", eyes));
		}
		GameObject hairs = P.Obj("HairHatRoot", face);
		GameObject[] front = Skins("FrontHair", P.Obj("HairFrontPos", hairs), 3), back = Skins("BackHair", P.Obj("HairBackPos", hairs), 3);
		HatPos hatPos = P.Add<HatPos>(Part("HatPos", hairs, 0f, 0.45f, 0f, 0.15f));
		P.Add<AudioSource>(P.Obj("MomiPosL", hairs)).transform.localPosition = new Vector3(-0.42f, 0.05f, 0f);
		P.Add<AudioSource>(P.Obj("MomiPosR", hairs)).transform.localPosition = new Vector3(0.42f, 0.05f, 0f);
		Part("AkuseL", hairs, -0.3f, 0.35f, -0.1f, 0.08f);
		Part("AkuseR", hairs, 0.3f, 0.35f, -0.1f, 0.08f);
		GameObject[] outfits = Skins("Outfit", body, 2);
		P.Obj("xxNure", root);
		P.Obj("FloorCheck", root).transform.localPosition = new Vector3(0f, -0.35f, 0f);
		Part("GachaFuta", P.Obj("Gacha", root), 0f, 0.3f, 0.55f, 0.2f);
		P.Add<SkinnedMeshRenderer>(P.Obj("Skin", root), r => r.sharedMaterials = Mats("skin", 3));
		hatPos.myYmain = P.Add<YukkuriMain>(root, y => { y.frontHairs = front; y.backHairs = back; y.outfits = outfits; });
		P.Set(hatPos.myYmain, "searchYukkuri", (LayerMask)(1 << P.Default));
		return root;
	}

	// A sidelock (Momis): CatchItem on a kinematic body, its mesh first, and the tip that a hand pulls.
	static GameObject Momi(string name) {
		GameObject go = P.Prefab(name);
		P.Add<SkinnedMeshRenderer>(P.Obj("MomiMesh", go));
		GameObject child = P.Obj("Momi_Child1", P.Obj("Momi_Root", go));
		child.transform.localPosition = new Vector3(0f, -0.15f, 0f);
		Part("Momi_Child2", child, 0f, -0.15f, 0f, 0.08f);
		P.Add<Animator>(go);
		P.Add<Rigidbody>(go, r => { r.mass = 0.1f; r.isKinematic = true; });
		P.Add<CatchItem>(go);
		return go;
	}

	static void Fill(YukkuriSub s) {
		s.searchSphere = P.Prefab("SearchSphere", "Search");
		s.searchSphere.layer = 2;
		P.Add<SphereCollider>(s.searchSphere, c => c.isTrigger = true);
		P.Add<DestroySphere2>(s.searchSphere);
		s.soundFall = Creatures.Sound("SoundFall");
		s.soundFall.GetComponent<AudioSource>().clip = P.Clip("fall");
		P.Add<DestroySound>(s.soundFall);
		s.anims = new[] { new RuntimeAnimatorController() };
		s.hairColors = Mats("hair", 2);
		s.wetHairColors = Mats("wetHair", 2);
		s.skinColors = Mats("skin", 4);
		s.wetSkinColors = Mats("wetSkin", 4);
		s.eyeColors = Mats("eye", 1);
		s.Momis = new GameObject[12];
		for (int i = 0; i < 12; i++) s.Momis[i] = Momi("Momi" + i);
		s.hats = new[] { Hat("HatReimu", true), Hat("HatMarisa", true) };
		s.voicePacks = new GameObject[2];
		for (int i = 0; i < 2; i++) {
			s.voicePacks[i] = P.Prefab("VoicePack" + i);
			P.Sounds(P.Add<VoicePack>(s.voicePacks[i]));
		}
	}
}
