// Level 2, a stage: the sky, the ground, the player carrying the main camera, a spawn area for the
// creatures, and the UI that the player's scripts look up.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the stage. The ground is a 200 by 200 box whose top sits at y 0. The player carries the
/// camera from SkyAndCamera, and the YukkuriSpawn on that camera is filled by Creatures.Fill.
/// MoveRoom and OrbitMe get their private layer masks by reflection. YukkuriArea holds a
/// CreateYukkuri set to 1 to 3 creatures, with one Spawn0 child. The canvas holds the money icon
/// and text.
/// </summary>
public static class StageScene {
	public static void Build() {
		GameObject ground = P.Obj("Ground", null, null, P.Ground);
		P.Add<BoxCollider>(ground, c => { c.center = new Vector3(0f, -0.5f, 0f); c.size = new Vector3(200f, 1f, 200f); });

		GameObject player = P.Obj("Player", null, "Player", P.Player);
		player.transform.position = new Vector3(0f, 1f, 0f);
		P.Add<Rigidbody>(player, r => { r.useGravity = false; r.constraints = RigidbodyConstraints.FreezeRotation; });
		P.Add<CapsuleCollider>(player, c => c.height = 2f);
		P.Add<AudioSource>(player);
		P.Add<AudioSource>(player);
		// Makes the sky and a Main Camera child of the player on the Player layer; the sky is then
		// found again by its tag.
		GameObject cam = TitleScenes.SkyAndCamera(player);
		GameObject sky = GameObject.FindWithTag("Sky");
		P.Obj("Sun", sky);
		P.Add<Light>(P.Obj("Light", sky));
		P.Add<SphereCollider>(cam, c => c.isTrigger = true);
		P.Add<OLDTVScreen>(cam);
		P.Add<OLDTVTube>(cam);
		// The YukkuriSpawn that SkyAndCamera added with stageNum -1 receives its prefabs and
		// shaders here.
		YukkuriSpawn spawner = cam.GetComponent<YukkuriSpawn>();
		Creatures.Fill(spawner);
		spawner.joystick = P.Prefab("Joystick");
		spawner.basic = Shader.Find("Basic");
		spawner.lighted = Shader.Find("Lighted");
		spawner.lighted00 = Shader.Find("Lighted00");
		P.Obj("LookMe", player, "LookMe").transform.localPosition = Vector3.forward;
		foreach (string hand in new[] { "HandRParent", "HandRParent02", "ToyGun", "HandPower", "Binta" }) P.Obj(hand, player);

		GameObject handL = P.Prefab("HandL");
		P.Obj("Hand", handL);
		GameObject gameOver = P.Prefab("GameOver");
		P.Add<GUIs>(P.Obj("Button", P.Obj("Panel", gameOver)), g => g.gameOver = true);
		MoveRoom move = P.Add<MoveRoom>(player, m => {
			m.playerMove = true;
			m.handLObj = handL;
			m.gameOverObj = gameOver;
			m.waterEffectObj = P.Prefab("WaterEffect");
		});
		// Runs after the initializer, so only the clip fields left empty get silent clips.
		P.Sounds(move);
		P.Set(move, "touchLayer", (LayerMask)(1 << P.Default));
		P.Set(move, "whatIsGround", (LayerMask)(1 << P.Ground));
		// Ground plus Water: 1 << 9 | 1 << 4 is 512 + 16 = 528.
		P.Set(move, "whatIsGround02", (LayerMask)(1 << P.Ground | 1 << P.Water));
		OrbitMe orbit = P.Add<OrbitMe>(player, o => { o.rotationSpeed = 4f; o.lerpSpeed = 5f; });
		P.Set(orbit, "whatIsGround", (LayerMask)(1 << P.Ground));

		GameObject area = P.Obj("YukkuriArea");
		P.Add<CreateYukkuri>(area, c => { c.minYukkuri = 1; c.maxYukkuri = 3; });
		GameObject spawn = P.Obj("Spawn0", area);
		spawn.transform.position = new Vector3(0f, 0.5f, 6f);
		spawn.transform.localScale = new Vector3(4f, 1f, 4f);

		GameObject canvas = P.Obj("Canvas");
		P.Add<Canvas>(canvas);
		P.Obj("ControllMaster", canvas, "ControllMaster");
		GameObject icon = P.Obj("MoneyIcon", canvas, "MoneyIcon");
		P.Add<RectTransform>(icon);
		P.Add<AudioSource>(icon);
		P.Add<Image>(P.Obj("Image", icon));
		GameObject money = P.Obj("Money", icon);
		P.Add<Text>(money);
		P.Add<Money>(money);
		P.Add<MoneyIcon>(icon);
	}
}
