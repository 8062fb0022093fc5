// The world's clock, weather, light, seasonal effects, scenery, animals, the soil sandbox, the
// spheres and timers, and things that turn towards a target or a heading.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Tests run on level 2 through Stage, or on a registered level 3, add scripts to bare objects made
/// with P.Obj, then advance frames with Host.Step and game time with Host.Run.
/// </summary>
public class WorldTests : Scene {
	// The stage at a saved date and hour, with the creature spawner kept out of the way.
	static TOD_Sky Stage(int month, float hour) {
		// The date and hour are saved before Load(2), so the sky starts from them; tests change
		// sky.Cycle directly afterwards.
		PlayerPrefs.SetInt("year", 2020);
		PlayerPrefs.SetInt("month", month);
		PlayerPrefs.SetInt("day", 1);
		PlayerPrefs.SetFloat("hour", hour);
		Load(2);
		// Find sees only active objects, so YukkuriArea is looked up before being turned off.
		GameObject.Find("YukkuriArea").SetActive(false);
		return GameObject.FindWithTag("Sky").GetComponent<TOD_Sky>();
	}

	static GameObject Obj(string name, Vector3 position) {
		GameObject go = P.Obj(name);
		go.transform.position = position;
		return go;
	}

	[Fact]
	public void ClockRunsFasterWhenSpedUpAndTheMonthBringsJuneRainOrWinterSnow() {
		TOD_Sky sky = Stage(6, 12f);
		GameObject weather = P.Obj("Weather"), snow = P.Obj("SnowObj", weather), rain = P.Obj("RainObj", weather);
		P.Add<WetherObj>(weather);
		GameObject button = P.Obj("SpeedUp");
		P.Add<AudioSource>(button);
		P.Add<Text>(P.Obj("Label", button));
		P.Add<SpeedUpMode>(button);
		Host.Run(1f);
		// One second adds about 0.08 hours, close to five game minutes.
		Assert.InRange(sky.Cycle.Hour, 12.075f, 12.09f);
		// June brings rain: the rain object is on, snow off, the weather Storm, the sun object
		// hidden and fog ending at 150.
		Assert.True(rain.activeSelf && !snow.activeSelf);
		Assert.Equal(TOD_WeatherType.Storm, sky.GetComponent<TOD_Weather>().Weather);
		Assert.False(sky.transform.Find("Sun").gameObject.activeSelf);
		Assert.Equal(150f, RenderSettings.fogEndDistance);
		// After the speed-up press one more second moves the hour from about 12.08 to 12.47–12.5,
		// roughly five times as fast.
		button.SendMessage("OnClick");
		// Month 12 turns this round to snow, clear weather, the sun back on and fog to 300.
		sky.Cycle.Month = 12;
		Host.Run(1f);
		Assert.InRange(sky.Cycle.Hour, 12.47f, 12.5f);
		Assert.True(snow.activeSelf && !rain.activeSelf);
		Assert.Equal(TOD_WeatherType.Clear, sky.GetComponent<TOD_Weather>().Weather);
		Assert.True(sky.transform.Find("Sun").gameObject.activeSelf);
		Assert.Equal(300f, RenderSettings.fogEndDistance);
		NoExceptions();
	}

	[Fact]
	public void LightsFollowTheHourAndTheSkyAndFogColours() {
		// At hour 20 the lamp's light and its Ray child are on and the sky light's soft shadows
		// are turned off.
		TOD_Sky sky = Stage(5, 20f);
		GameObject lamp = Obj("Lamp", new Vector3(0f, 3f, 3f)), ray = P.Obj("Ray", lamp);
		Light bulb = P.Add<Light>(P.Obj("Bulb", lamp));
		P.Add<LightOnOff>(bulb.gameObject);
		Light skyLight = sky.transform.Find("Light").GetComponent<Light>();
		skyLight.shadows = LightShadows.Soft;
		P.Add<SkyLightShadow>(skyLight.gameObject);
		Light sun = P.Add<Light>(P.Obj("SunLight")), room = P.Add<Light>(P.Obj("RoomLight"));
		P.Add<SunLightColor>(sun.gameObject);
		P.Add<LightColor>(room.gameObject);
		MeshRenderer mesh = P.Add<MeshRenderer>(P.Obj("Mountain"), r => r.sharedMaterial = P.Mat("mountain"));
		P.Add<MeshColor>(mesh.gameObject);
		P.Add<SkyColor>(Camera.main.gameObject);
		Camera menu = P.Add<Camera>(P.Obj("MenuCamera"), c => c.backgroundColor = Color.blue);
		P.Add<CameraBgColor>(menu.gameObject);
		ColorPicker picker = P.Add<ColorPicker>(P.Obj("Picker"), c => c.receiver = menu.gameObject);
		// The sky light and fog get distinct colours so the copies below can be told apart.
		Color dusk = new Color(1f, 0.5f, 0.2f, 1f), fog = new Color(0.3f, 0.3f, 0.4f, 1f);
		skyLight.color = dusk;
		RenderSettings.fogColor = fog;
		Host.Step();
		Assert.True(bulb.enabled && ray.activeSelf);
		Assert.Equal(LightShadows.None, skyLight.shadows);
		// SunLightColor and LightColor both copy the sky light's colour; MeshColor and SkyColor
		// copy the fog colour to the mountain's material and the main camera background.
		Assert.Equal(dusk, sun.color);
		Assert.Equal(dusk, room.color);
		Assert.Equal(fog, mesh.material.color);
		Assert.Equal(fog, Camera.main.backgroundColor);
		// The picker starts with the receiver camera's blue, and picking red writes it straight to
		// that camera's background.
		Assert.Equal(Color.blue, Host.PickerColor(picker));
		Host.PickColor(picker, Color.red);
		Assert.Equal(Color.red, menu.backgroundColor);
		// At noon the lamp and ray go off and the sky light gets hard shadows.
		sky.Cycle.Hour = 12f;
		Host.Step();
		Assert.False(bulb.enabled || ray.activeSelf);
		Assert.Equal(LightShadows.Hard, skyLight.shadows);
		NoExceptions();
	}

	[Fact]
	public void LampIsOnAtNightOffByDayAndOffFarFromTheCamera() {
		TOD_Sky sky = Stage(5, 12f);
		GameObject lamp = Obj("Lamp", new Vector3(0f, 3f, 3f)), room = Obj("Room", new Vector3(0f, 3f, 3f));
		Light outdoor = P.Add<Light>(P.Obj("Outdoor", lamp)), indoor = P.Add<Light>(P.Obj("Indoor", room));
		P.Add<LightOnOff>(outdoor.gameObject);
		// The outdoor and the interiorLight lights share a position; only their evening threshold
		// differs.
		P.Add<LightOnOff>(indoor.gameObject, l => l.interiorLight = true);
		foreach (float hour in new[] { 5.4f, 5.6f, 18.4f, 18.6f, 18.9f, 19.1f }) {
			sky.Cycle.Hour = hour;
			Host.Step();
			// The hours straddle each threshold: both are on up to 5.5 in the morning, the indoor
			// one from 18.5 and the outdoor one from 19, so 18.6 and 18.9 have indoor on and
			// outdoor off.
			Assert.Equal(hour <= 5.5f || hour >= 19f, outdoor.enabled);
			Assert.Equal(hour <= 5.5f || hour >= 18.5f, indoor.enabled);
		}
		// Moving both 9 units further along z turns them off whatever the hour.
		lamp.transform.position = room.transform.position = new Vector3(0f, 3f, 12f);
		Host.Step();
		Assert.False(outdoor.enabled || indoor.enabled);
		NoExceptions();
	}

	static Texture2D[] Textures(int count) {
		Texture2D[] t = new Texture2D[count];
		// Each texture is a separate object so the assertions can compare by reference.
		for (int i = 0; i < count; i++) t[i] = new Texture2D(4, 4);
		return t;
	}

	// A terrain with the given number of splat layers, each tiled 3 by 3.
	static Terrain Ground(int layers) {
		Terrain terrain = P.Add<Terrain>(P.Obj("Terrain"));
		SplatPrototype[] spl = new SplatPrototype[layers];
		for (int i = 0; i < layers; i++) spl[i] = new SplatPrototype { texture = new Texture2D(4, 4), tileSize = new Vector2(3f, 3f) };
		terrain.terrainData.splatPrototypes = spl;
		return terrain;
	}

	[Fact]
	public void SummerNightsBringFireworksFirefliesChimeAndSummerTexturesAndStormsRainOnTheHouse() {
		TOD_Sky sky = Stage(7, 20f);
		Terrain terrain = Ground(2);
		GameObject show = Obj("FireWorks", new Vector3(0f, 10f, 40f)), flies = P.Obj("FireFlies"), house = Obj("MyHouse", new Vector3(5f, 0f, 5f));
		P.Add<FireWorks>(show, f => f.fireWorksObj = P.Prefab("FireWorksFx"));
		P.Add<FireFlyCreator>(flies, f => f.fireWorksObj = P.Prefab("FireFlyFx"));
		P.Add<MyHouse>(house, h => h.rainObj = P.Prefab("HouseRain"));
		AudioSource chime = P.Add<AudioSource>(P.Obj("Furin"));
		P.Add<Furin>(chime.gameObject);
		Material wall = P.Mat("wall");
		Texture2D[] summer = Textures(2), wallSummer = Textures(1);
		SeaSonTexture season = P.Add<SeaSonTexture>(P.Obj("Season"), t => {
			t.spring = Textures(2);
			t.summer = summer;
			t.mat = new[] { wall };
			t.matSummer = wallSummer;
		});
		Host.Step();
		// The fireworks effect appears at the FireWorks object, one firefly is made and the chime
		// plays at full volume.
		Assert.Equal(show.transform.position, GameObject.Find("FireWorksFx(Clone)").transform.position);
		Assert.Equal(1, flies.transform.childCount);
		Assert.Equal(1f, chime.volume);
		// SeaSonTexture is gone after its first frame, having swapped in the summer set: both
		// terrain layers take the summer textures while keeping their 3 by 3 tiling, and the wall
		// material takes the summer wall texture.
		Assert.True(season == null);
		SplatPrototype[] spl = terrain.terrainData.splatPrototypes;
		Assert.Equal(summer, new[] { spl[0].texture, spl[1].texture });
		Assert.Equal(new Vector2(3f, 3f), spl[1].tileSize);
		Assert.Equal(wallSummer[0], wall.mainTexture);
		Assert.Null(GameObject.Find("HouseRain(Clone)"));
		// A storm in September brings the house rain at the house's position, clears the fireflies
		// and fireworks and halves the chime to about 0.5.
		sky.GetComponent<TOD_Weather>().Weather = TOD_WeatherType.Storm;
		sky.Cycle.Month = 9;
		Host.Run(0.5f);
		Assert.Equal(house.transform.position, GameObject.Find("HouseRain(Clone)").transform.position);
		Assert.Equal(0, flies.transform.childCount);
		Assert.Null(GameObject.Find("FireWorksFx(Clone)"));
		Assert.InRange(chime.volume, 0.4f, 0.6f);
		// Clear weather removes the house rain within a frame.
		sky.GetComponent<TOD_Weather>().Weather = TOD_WeatherType.Clear;
		Host.Step();
		Assert.Null(GameObject.Find("HouseRain(Clone)"));
		NoExceptions();
	}

	[Fact]
	public void FireworksOnlyOnJulyAndAugustEvenings() {
		TOD_Sky sky = Stage(6, 12f);
		P.Add<FireWorks>(P.Obj("FireWorks"), f => f.fireWorksObj = P.Prefab("FireWorksFx"));
		foreach (int month in new[] { 6, 7, 8, 9 }) {
			// Each hour lies just inside or outside 19 or 22, and months 6 and 9 lie outside July
			// and August, so only 19.1 and 21.9 in months 7 and 8 show the effect; each step also
			// checks the previous step's effect is gone.
			foreach (float hour in new[] { 18.9f, 19.1f, 21.9f, 22.1f }) {
				sky.Cycle.Month = month;
				sky.Cycle.Hour = hour;
				Host.Step();
				Assert.Equal((month == 7 || month == 8) && hour > 19f && hour < 22f, GameObject.Find("FireWorksFx(Clone)") != null);
			}
		}
		NoExceptions();
	}

	static Transform[] Named(string name) {
		// FindObjectsOfType returns only active objects, and names are compared exactly, so clones
		// are matched with their "(Clone)" suffix.
		return Object.FindObjectsOfType<Transform>().Where(t => t.name == name).ToArray();
	}

	static float FlatDistance(Vector3 a, Vector3 b) {
		// Heights are zeroed on the copies, so for (3, 5, 4) and the origin the result is 5.
		a.y = b.y = 0f;
		return Vector3.Distance(a, b);
	}

	[Fact]
	public void SceneryIsMadeAroundTheCameraAndRemovedBehindIt() {
		Stage(5, 12f);
		// The layer index becomes a mask bit for each creator's ground field, which P.Set assigns
		// by name.
		LayerMask ground = 1 << P.Ground;
		GameObject trees = P.Obj("Trees"), grass = P.Obj("Grass"), plant = Obj("Plant", new Vector3(3f, 0f, 3f));
		P.Set(P.Add<CreateTrees>(trees, c => c.tree01 = P.Prefab("Tree")), "ground", ground);
		P.Set(P.Add<CreateGrassRock>(grass, c => { c.trees = new[] { P.Prefab("Rock") }; c.limiter = 5; }), "ground", ground);
		plant.transform.localScale = new Vector3(2f, 1f, 2f);
		P.Set(P.Add<Plant>(plant, c => c.plantObj = new[] { P.Prefab("Flower") }), "ground", ground);
		GameObject items = Obj("ItemSpawn", new Vector3(-5f, 0.5f, 5f));
		items.transform.localScale = new Vector3(4f, 1f, 4f);
		// kakuritsu 1 with maxItems 4 gives four nuts within one second, copies of the spawner's
		// donguriObj.
		P.Add<ItemSpawn>(items, c => { c.items = new[] { Camera.main.GetComponent<YukkuriSpawn>().donguriObj }; c.maxItems = 4; c.kakuritsu = 1; });
		Host.Run(1f);
		Vector3 cam = Camera.main.transform.position;
		// Ten trees, each 6.9 to 30 units from the camera on the ground plane, 0.1 below zero
		// height and carrying DestroyTree.
		Assert.Equal(10, trees.transform.childCount);
		foreach (Transform t in trees.transform) {
			Assert.InRange(FlatDistance(t.position, cam), 6.9f, 30f);
			Assert.Equal(-0.1f, t.position.y, 3);
			Assert.NotNull(t.GetComponent<DestroyTree>());
		}
		// The limiter of 5 yields five rocks, all between z -7 and -5.
		Assert.Equal(5, grass.transform.childCount);
		foreach (Transform t in grass.transform) Assert.InRange(t.position.z, -7f, -5f);
		// The plant's object is gone after making five flowers; 1.42 is just above √2, the
		// centre-to-corner distance of its 2 by 2 x-z scale.
		Assert.True(plant == null);
		Transform[] flowers = Named("Flower(Clone)");
		Assert.Equal(5, flowers.Length);
		foreach (Transform t in flowers) Assert.True(FlatDistance(t.position, new Vector3(3f, 0f, 3f)) <= 1.42f && t.position.y == -0.2f);
		Transform[] nuts = Named("Donguri(Clone)");
		Assert.Equal(4, nuts.Length);
		// The item spawner's 4 by 4 scale puts its corners 2√2, about 2.83, from its centre,
		// inside the 2.9 limit; the nuts sit at or above 0.2.
		foreach (Transform t in nuts) Assert.True(FlatDistance(t.position, items.transform.position) <= 2.9f && t.position.y >= 0.2f);
		// Moving the player 65 units along x still leaves ten trees, all within the ring around
		// the camera's new position.
		GameObject.FindWithTag("Player").transform.position = new Vector3(65f, 1f, 0f);
		Host.Run(1f);
		Assert.Equal(10, trees.transform.childCount);
		foreach (Transform t in trees.transform) Assert.InRange(FlatDistance(t.position, Camera.main.transform.position), 6.9f, 30f);
		NoExceptions();
	}

	[Fact]
	public void WildCreatureIsDroppedOnlyFarFromTheCamera() {
		Stage(5, 12f);
		YukkuriSpawn spawn = Camera.main.GetComponent<YukkuriSpawn>();
		foreach (float z in new[] { 50f, -30f }) {
			// One creator sits 50 units ahead and one 30 behind; both use the spawner's reimu and
			// marisa prefabs.
			CreateTrees creator = P.Add<CreateTrees>(Obj("Creator", new Vector3(0f, 0f, z)), c => { c.yukkuriCreator = true; c.reimu = spawn.reimu; c.marisa = spawn.marisa; });
			P.Set(creator, "ground", (LayerMask)(1 << P.Ground));
		}
		Host.Run(2.9f);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Yukkuri"));
		// Nothing appears within 2.9 seconds; after one more second exactly one creature exists,
		// beyond z 45, so only the creator at z 50 dropped it.
		Host.Run(1f);
		GameObject wild = GameObject.FindWithTag("Yukkuri");
		Assert.Single(GameObject.FindGameObjectsWithTag("Yukkuri"));
		Assert.True(wild.transform.position.z > 45f);
		NoExceptions();
	}

	[Fact]
	public void TreeIsRemovedOncePast30MetresFromTheCamera() {
		Stage(5, 12f);
		// 29.9 and 30.1 sit on either side of the 30-metre limit, one along x and one along z.
		GameObject near = Obj("Near", new Vector3(29.9f, 1f, 0f)), far = Obj("Far", new Vector3(0f, 1f, -30.1f));
		P.Add<DestroyTree>(near);
		P.Add<DestroyTree>(far);
		Host.Run(0.2f);
		Assert.True(near != null && far == null);
		NoExceptions();
	}

	[Fact]
	public void StageExtrasFollowTheLevelTheSaveAndTheHour() {
		PlayerPrefs.SetInt("subStageNum", 1);
		PlayerPrefs.SetFloat("skyAlphaTime2", 1500f);
		PlayerPrefs.SetFloat("hour", 1f);
		GameObject[] chance = new GameObject[30];
		// Level 3 is registered with the stage objects under test; each DestroyViolence gets one
		// flag, and Night and Morning each get a child to show or hide.
		Host.RegisterScene(3, "Stage3", () => {
			StageScene.Build();
			P.Add<CreateStage>(P.Obj("StageMaker"), c => { c.hill = P.Prefab("Hill"); c.river = P.Prefab("River"); });
			P.Add<DestroyViolence>(P.Obj("Camp"), d => d.spMode = true);
			P.Add<DestroyViolence>(P.Obj("HardOnly"), d => d.destroyHard = true);
			P.Obj("Lantern", P.Add<DestroyViolence>(P.Obj("Night"), d => d.deatroyNight = true).gameObject);
			P.Obj("Stall", P.Add<DestroyViolence>(P.Obj("Morning"), d => d.deatroyMornig = true).gameObject);
			// Thirty RandomDestroy objects make both outcomes all but certain, so the check only
			// requires that some, not all or none, are removed.
			for (int i = 0; i < chance.Length; i++) chance[i] = P.Add<RandomDestroy>(P.Obj("Chance"), r => r.onStart = true).gameObject;
		});
		Load(3);
		GameObject.Find("YukkuriArea").SetActive(false);
		Host.Step();
		// With subStageNum 1 the maker builds the river but not the hill, then removes itself.
		Assert.NotNull(GameObject.Find("River(Clone)"));
		Assert.Null(GameObject.Find("Hill(Clone)"));
		Assert.Null(GameObject.Find("StageMaker"));
		// Camp, with spMode, is removed, and HardOnly, with destroyHard, stays under the saved
		// skyAlphaTime2 of 1500.
		Assert.Null(GameObject.Find("Camp"));
		Assert.NotNull(GameObject.Find("HardOnly"));
		Assert.InRange(chance.Count(c => c == null), 1, 29);
		Transform lantern = GameObject.Find("Night").transform.GetChild(0), stall = GameObject.Find("Morning").transform.GetChild(0);
		// At hour 1 the lantern under Night is hidden and the stall under Morning shown; at noon
		// they swap.
		Assert.True(!lantern.gameObject.activeSelf && stall.gameObject.activeSelf);
		Camera.main.GetComponent<YukkuriSpawn>().todSky.Cycle.Hour = 12f;
		Host.Step();
		Assert.True(lantern.gameObject.activeSelf && !stall.gameObject.activeSelf);
		NoExceptions();
	}

	static YukkuriMove2 Creature(Vector3 position) {
		// The creature is a copy of the spawner's reimu prefab, placed without rotation.
		return Object.Instantiate(Camera.main.GetComponent<YukkuriSpawn>().reimu, position, Quaternion.identity).GetComponent<YukkuriMove2>();
	}

	// A cow (body box, kick animation) with its eating mouth in front.
	static Cow CowAt(Vector3 position) {
		GameObject go = Obj("Cow", position);
		P.Add<Animator>(go);
		P.Add<Rigidbody>(go, r => { r.mass = 50f; r.constraints = RigidbodyConstraints.FreezeRotation; });
		P.Add<BoxCollider>(go, c => c.size = new Vector3(1f, 1f, 2f));
		GameObject mouth = P.Obj("Mouth", go);
		// The mouth sits 1.8 ahead of the body and 0.3 below its centre, with a trigger sphere of
		// radius 0.5.
		mouth.transform.localPosition = new Vector3(0f, -0.3f, 1.8f);
		P.Add<SphereCollider>(mouth, c => { c.isTrigger = true; c.radius = 0.5f; });
		P.Add<CowEat>(mouth);
		return P.Add<Cow>(go, c => c.actionTime = 100f);
	}

	// A ghost (tag Enemy) that turns into food when beaten, with the scare sphere of the creatures.
	static Ghost GhostAt(Vector3 position) {
		GameObject go = Obj("Ghost", position);
		go.tag = "Enemy";
		P.Add<Rigidbody>(go);
		P.Add<SphereCollider>(go, c => c.radius = 0.3f);
		P.Add<AudioSource>(go);
		P.Add<MoveLimitter>(go, m => m.animal = true);
		// The scare sphere is taken from the creature prefab, so the ghost spawns the same object
		// the creatures use.
		return P.Add<Ghost>(go, g => { g.kyoufuObj = Camera.main.GetComponent<YukkuriSpawn>().reimu.GetComponent<YukkuriMove2>().kyoufuSphereObj; g.animalEat = P.Clip("animalEat"); });
	}

	[Fact]
	public void CreatureTouchingACowGetsKickedAndOneInItsMouthGetsEaten() {
		Stage(5, 12f);
		Cow cow = CowAt(new Vector3(0f, 0.5f, 8f)), hungry = CowAt(new Vector3(-10f, 0.5f, 8f));
		// The kicked creature starts a unit beside the first cow, the eaten one inside the hungry
		// cow's mouth trigger.
		YukkuriMove2 kicked = Creature(new Vector3(1f, 0.25f, 8f)), eaten = Creature(hungry.transform.Find("Mouth").position);
		float health = eaten.healthTime;
		Host.Step();
		// Before contact the cow's action is 0; a push of 3 per second towards it brings action 2
		// on both the cow and its animator's AnimInt.
		Assert.Equal(0, cow.nowAction);
		kicked.GetComponent<Rigidbody>().velocity = new Vector3(-3f, 0f, 0f);
		Host.Run(0.2f);
		Assert.Equal(2, cow.nowAction);
		Assert.Equal(2, cow.animator.GetInteger("AnimInt"));
		// The creature in the mouth records the Mouth object as uramiObj and loses health, and the
		// hungry cow's actionTime drops from 100 to 9.5–10.
		Assert.Equal("Mouth", eaten.uramiObj.name);
		Assert.True(eaten.healthTime < health);
		Assert.InRange(hungry.actionTime, 9.5f, 10f);
		Host.Run(1f);
		// A second later the kicking cow faces the +x side the creature came from.
		Assert.True(cow.transform.forward.x > 0.2f);
		NoExceptions();
	}

	[Fact]
	public void GhostRoamsScaresFightsAndBecomesFood() {
		Stage(5, 12f);
		Ghost ghost = GhostAt(new Vector3(-3f, 0.3f, 5f));
		// Equal minTime and maxTime fix the ghost's timer at 20.
		ghost.minTime = ghost.maxTime = 20f;
		YukkuriMove2 creature = Creature(new Vector3(3f, 0.25f, 3f));
		Host.Step(2);
		// Within two frames the ghost rises faster than 1 per second and has spawned a Kyoufu
		// sphere owned by it with limitSize 4.
		Assert.True(ghost.GetComponent<Rigidbody>().velocity.y > 1f);
		GameObject scare = GameObject.FindWithTag("Kyoufu");
		Assert.True(scare.GetComponent<DestroySphere>().myMaster == ghost.gameObject && scare.GetComponent<DestroySphere>().limitSize == 4f);
		Host.Run(1.5f);
		ghost.myHealth = 0.1f;
		// The loop pushes the creature at the ghost for up to 30 tenths of a second, stopping as
		// soon as the tag changes.
		for (int i = 0; i < 30 && ghost.tag == "Enemy"; i++) {
			creature.GetComponent<Rigidbody>().velocity = (ghost.transform.position - creature.transform.position) * 5f;
			Host.Run(0.1f);
		}
		// A beaten ghost is retagged Food, its MoveLimitter switches from animal to food and its
		// sound becomes animalEat.
		Assert.Equal("Food", ghost.tag);
		MoveLimitter food = ghost.GetComponent<MoveLimitter>();
		Assert.True(food.food && !food.animal);
		Assert.Equal(ghost.animalEat, ghost.GetComponent<AudioSource>().clip);
		NoExceptions();
	}

	static Mushi Bug(string name, Vector3 position, bool frog) {
		GameObject go = Obj(name, position);
		P.Add<Animator>(P.Obj("Model", go));
		P.Add<Rigidbody>(go);
		P.Add<SphereCollider>(go, c => c.radius = 0.1f);
		return P.Add<Mushi>(go, m => { m.iAmFrog = frog; m.bodySize = 1f; });
	}

	// A bug or frog turns towards its target (the origin until it picks one), not along the
	// target's position.
	[Fact]
	public void BugAndFrogHopTurningTowardsTheirTarget() {
		Stage(5, 12f);
		Mushi bug = Bug("Bug", new Vector3(8f, 0.1f, 8f), false), frog = Bug("Frog", new Vector3(-8f, 0.1f, 8f), true);
		GameObject pond = Obj("Pond", frog.transform.position);
		pond.tag = "Water";
		// The pond is a Water-tagged trigger around the frog's start.
		P.Add<BoxCollider>(pond, c => { c.isTrigger = true; c.size = new Vector3(3f, 1f, 3f); });
		Host.Run(2f);
		foreach (Mushi m in new[] { bug, frog }) {
			// This is the flat direction to the origin: for the Mushi at (8, 0.1, 8) it is (-8, 0,
			// -8), and the check requires facing within about 25 degrees of it.
			Vector3 home = -m.transform.position;
			home.y = 0f;
			Vector3 facing = m.transform.forward;
			facing.y = 0f;
			Assert.True(Vector3.Dot(facing.normalized, home.normalized) > 0.9f, m.name + " faces " + m.transform.forward);
		}
		// The non-frog Mushi's model plays action 1 and the frog in the pond action 2; once the
		// pond is off the frog leaves action 2.
		Assert.Equal(1, bug.transform.GetChild(0).GetComponent<Animator>().GetInteger("action"));
		Assert.Equal(2, frog.transform.GetChild(0).GetComponent<Animator>().GetInteger("action"));
		pond.SetActive(false);
		Host.Run(1f);
		Assert.NotEqual(2, frog.transform.GetChild(0).GetComponent<Animator>().GetInteger("action"));
		NoExceptions();
	}

	[Fact]
	public void HoldingTheMouseRainsAndRaisesTheSoilTheRainFadesOnReleaseAndTheSoilWearsBackDown() {
		Stage(5, 12f);
		Terrain terrain = Ground(6);
		Texture2D[] soil = Textures(6);
		GameObject water = P.Obj("Water"), rain = P.Prefab("Rain");
		P.Add<AudioSource>(rain, a => a.volume = 0f);
		P.Add<RainSound>(rain);
		TerrainTexture sandbox = P.Add<TerrainTexture>(P.Obj("Sandbox"), t => { t.groundTextures = soil; t.waterObj = water; t.rainObj = rain; });
		Host.Step();
		// After one frame all six layers show the first soil texture; the first five are pushed to
		// offset -100, -100, leaving only the sixth at zero.
		Assert.All(terrain.terrainData.splatPrototypes, l => Assert.True(l.texture == soil[0]));
		Assert.All(terrain.terrainData.splatPrototypes.Take(5), l => Assert.True(l.tileOffset == new Vector2(-100f, -100f)));
		Assert.True(terrain.terrainData.splatPrototypes[5].tileOffset == Vector2.zero);
		Host.MouseDown(0);
		// Holding the button 10.1 seconds brings the rain clone's volume to 1, subLevel to 1 and
		// the sixth layer's texture to soil[1].
		Host.Run(10.1f);
		AudioSource sound = GameObject.Find("Rain(Clone)").GetComponent<AudioSource>();
		Assert.InRange(sound.volume, 1f, 1.01f);
		Assert.Equal(1, sandbox.subLevel);
		Assert.Equal(soil[1], terrain.terrainData.splatPrototypes[5].texture);
		// waterPower reaches 0.1 to 0.11 and is used as the water object's z scale, with x and y
		// at 6.
		Assert.InRange(sandbox.waterPower, 0.1f, 0.11f);
		Assert.Equal(new Vector3(6f, 6f, sandbox.waterPower), water.transform.localScale);
		Host.MouseUp(0);
		Host.Run(2f);
		// After release the rain fades to 0.1–0.3 in 2 seconds and is destroyed a second later.
		Assert.InRange(sound.volume, 0.1f, 0.3f);
		Host.Run(1f);
		Assert.True(sound == null);
		// 21 more seconds wear both levels back to 0 and restore soil[0]; another 21 seconds leave
		// them at 0, not below.
		Host.Run(21f);
		Assert.Equal(new[] { 0, 0 }, new[] { sandbox.groundLevel, sandbox.subLevel });
		Assert.Equal(soil[0], terrain.terrainData.splatPrototypes[5].texture);
		Host.Run(21f);
		Assert.Equal(new[] { 0, 0 }, new[] { sandbox.groundLevel, sandbox.subLevel });
		NoExceptions();
	}

	[Fact]
	public void SpheresGrowAndVanishTimersEndThingsAndJointsFollowTheBodyScale() {
		Stage(5, 12f);
		GameObject sphere = Camera.main.GetComponent<YukkuriSpawn>().reimu.GetComponent<YukkuriMove2>().kyoufuSphereObj;
		GameObject bell = P.Obj("Bell"), help = P.Obj("Help"), bomb = P.Obj("Bomb"), smoke = P.Obj("Smoke"), slice = P.Obj("Slice");
		// The bell's EventSphere spawns a copy of the creature scare sphere tagged Voice, with
		// size 50 and yukkuriSize 0.5, within its 0.5-second cycle.
		P.Add<EventSphere>(bell, e => { e.sphereObj = sphere; e.tagName = "Voice"; e.size = 50f; e.yukkuriSize = 0.5f; e.maxSphereTime = 0.5f; });
		P.Add<HelpSphere>(help, h => h.size = 2f);
		DestroySphere kept = Object.Instantiate(sphere).GetComponent<DestroySphere>();
		// This copy has dontDestroy and limitSize 2; after 0.6 seconds it is inactive and back at
		// scale 0.1 rather than destroyed.
		kept.dontDestroy = true;
		kept.limitSize = 2f;
		bomb.transform.localScale = Vector3.one * 0.1f;
		// The bomb, marked dynamite, is gone by 0.6 seconds despite desTime 1, while the smoke
		// with the same desTime lasts until after 1.6.
		P.Add<DestroyTime>(bomb, d => { d.desTime = 1f; d.dynamite = true; });
		P.Add<DestroyTime>(smoke, d => d.desTime = 1f);
		AudioSource flash = P.Add<AudioSource>(P.Obj("Flash"), a => a.clip = P.Clip("flash"));
		// dontDestroyTime 0.5 leaves the flash playing at first and inactive at 0.6 seconds
		// instead of destroyed.
		P.Add<DestroyTime>(flash.gameObject, d => d.dontDestroyTime = 0.5f);
		AudioSource cry = P.Add<AudioSource>(P.Obj("Cry"), a => a.clip = P.Clip("cry"));
		// pitchChange sets the cry's pitch within 0.5 to 1.2 on its first frame, and the cry is
		// gone by 1.6 seconds.
		P.Add<DestroySound>(cry.gameObject, d => d.pitchChange = true);
		// The slice's Fate lifetime of 0.5 removes it by 0.6 seconds.
		P.Add<DranoRia.TurboSlicer.Examples.Fate>(slice, f => f.lifetime = 0.5f);
		GameObject body = P.Obj("Body"), bone = body;
		// The loop nests seven bones under Body, and only the deepest gets the rigidbody, joint,
		// cloth and hair scripts.
		for (int i = 0; i < 7; i++) bone = P.Obj("Bone" + i, bone);
		P.Add<Rigidbody>(bone, r => r.isKinematic = true);
		CharacterJoint joint = P.Add<CharacterJoint>(bone, j => j.connectedAnchor = Vector3.up);
		P.Add<JointControll>(bone);
		P.Add<Cloth>(bone);
		P.Add<HairPhysics>(bone);
		// LooseHair has no parent and ShortHair sits one level under Body; both must run without
		// errors.
		P.Add<HairPhysics>(P.Obj("LooseHair"));
		P.Add<HairPhysics>(P.Obj("ShortHair", body.transform.GetChild(0).gameObject));
		Host.Step();
		Assert.True(flash.isPlaying);
		Assert.InRange(cry.pitch, 0.5f, 1.2f);
		Host.Run(0.6f);
		DestroySphere voice = GameObject.FindWithTag("Voice").GetComponent<DestroySphere>();
		Assert.True(voice.myMaster == bell && voice.limitSize == 50f && voice.yukkuriSize == 0.5f);
		Assert.True(!kept.gameObject.activeSelf && kept.transform.localScale == Vector3.one * 0.1f);
		Assert.True(slice == null && bomb == null && smoke != null && help != null && cry != null);
		Assert.False(flash.gameObject.activeSelf);
		// Doubling Body's scale doubles the joint's connectedAnchor from up to 2 up within a
		// second.
		body.transform.localScale = Vector3.one * 2f;
		Host.Run(1f);
		Assert.True(smoke == null && help == null && cry == null);
		Assert.Equal(Vector3.up * 2f, joint.connectedAnchor);
		NoExceptions();
	}

	// A hat emits its sphere lying alone or held by the camera, but not worn.
	[Fact]
	public void HatHeldByTheCameraEmitsItsSphereAndAWornOneDoesNot() {
		Stage(5, 12f);
		GameObject sphere = Camera.main.GetComponent<YukkuriSpawn>().reimu.GetComponent<YukkuriMove2>().kyoufuSphereObj;
		GameObject held = P.Obj("Held", Camera.main.gameObject, "Hat"), worn = P.Obj("Worn", P.Obj("Head"), "Hat");
		// Both hats use the same sphere settings; only their parents differ.
		foreach (GameObject hat in new[] { held, worn }) P.Add<EventSphere>(hat, e => { e.sphereObj = sphere; e.tagName = "Voice"; e.size = 50f; e.maxSphereTime = 0.5f; });
		Host.Run(0.6f);
		GameObject[] voices = GameObject.FindGameObjectsWithTag("Voice");
		Assert.Single(voices);
		Assert.True(voices[0].GetComponent<DestroySphere>().myMaster == held);
		NoExceptions();
	}

	// A balloon turns towards its wandering target, and a firework faces forward, wherever
	// they are.
	[Fact]
	public void BalloonTurnsTowardsItsTargetAndAFireworkFacesForward() {
		Stage(5, 12f);
		GameObject balloon = Obj("Balloon", new Vector3(20f, 1f, 0f)), firework = Obj("Firework", new Vector3(-20f, 1f, 0f));
		P.Add<Rigidbody>(balloon, r => r.useGravity = false);
		P.Add<SphereCollider>(balloon, c => c.radius = 0.3f);
		P.Obj("Basket", balloon);
		Hanabi kikyuu = P.Add<Hanabi>(balloon, h => h.kikyuu = true);
		P.Set(kikyuu, "ground", (LayerMask)(1 << P.Ground));
		P.Add<Hanabi>(firework);
		Host.Step();
		// kikyuuRotTime is raised after the first frame, before the target is placed 10 units
		// ahead along z.
		P.Set(kikyuu, "kikyuuRotTime", 100f);
		kikyuu.kikyuuTargetPos = balloon.transform.position + new Vector3(0f, 0f, 10f);
		Host.Run(1f);
		// After one second the balloon faces its target within about 18 degrees, and the plain
		// Hanabi faces +z within about 8.
		Assert.True(Vector3.Dot(balloon.transform.forward, (kikyuu.kikyuuTargetPos - balloon.transform.position).normalized) > 0.95f);
		Assert.True(Vector3.Dot(firework.transform.forward, Vector3.forward) > 0.99f);
		NoExceptions();
	}

	// A rocket stuck in a creature turns it to look the way the camera looks.
	[Fact]
	public void RocketStuckInACreatureTurnsItTheWayTheCameraLooks() {
		Stage(5, 12f);
		Camera.main.GetComponent<YukkuriSpawn>().fogDist = 1500f;
		YukkuriMove2 creature = Creature(new Vector3(60f, 0.25f, 60f));
		GameObject rocket = PlayerStage.Rocket(creature.transform.position + Vector3.up);
		rocket.GetComponent<Rigidbody>().velocity = Vector3.down * 5f;
		// The rocket falls from one unit above the creature; frames run until it is parented, at
		// most 60.
		for (int i = 0; i < 60 && rocket.transform.parent == null; i++) Host.Step();
		// It ends up parented to the creature's onaraPos, and the creature then faces within about
		// 18 degrees of the camera's view direction.
		Assert.True(rocket.transform.parent == creature.onaraPos);
		Assert.True(Vector3.Dot(creature.transform.forward, Camera.main.transform.forward) > 0.95f, creature.transform.forward + " " + Camera.main.transform.forward);
		NoExceptions();
	}

	// The water surface flips over when seen from below and keeps its heading.
	[Fact]
	public void WaterSurfaceFlipsWhenSeenFromBelowAndKeepsItsHeading() {
		Stage(5, 12f);
		GameObject water = Obj("WaterSurface", new Vector3(0f, 3f, 0f));
		// A 90-degree yaw turns forward from +z to +x, which the surface must keep through both
		// flips.
		water.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
		P.Add<WaterRotate>(water);
		Host.Step(3);
		// At height 3 the surface is upside down, up pointing to -y, with forward still +x; at
		// height -1 it is upright again.
		Assert.True(Vector3.Dot(water.transform.forward, Vector3.right) > 0.99f && water.transform.up.y < -0.99f);
		water.transform.position = new Vector3(0f, -1f, 0f);
		Host.Step(3);
		Assert.True(Vector3.Dot(water.transform.forward, Vector3.right) > 0.99f && water.transform.up.y > 0.99f);
		NoExceptions();
	}
}
