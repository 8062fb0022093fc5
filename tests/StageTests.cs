// Stage set-up, calendar and saved creatures, on the example's stage (level 2).
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StageTests : Scene {
	// Records as a previous session leaves them: a 45-character Stat (alice, health 80, seikaku 42,
	// hat 3, koukando 55, ...) and the 52-character Id (myId 1234, koibito 56, mama 78, imo2 91).
	const string Stat = " 2 8001  0 06000300042 2 3 021234551111 0 510";
	/// <summary>
	/// Each id is a four-character field padded on the left with spaces, and the tests read them
	/// back padded, as "  78" and "  91".
	/// </summary>
	const string Ids = "1234  56  78   0   0   0   0   0   0   0   0  91   0";

	/// <summary>
	/// Looked up on each use, so after a Load it returns the new scene's component.
	/// </summary>
	static YukkuriSpawn Spawn { get { return Camera.main.GetComponent<YukkuriSpawn>(); } }

	// The stage with its spawn area off, so only the test's own creatures live there.
	static void QuietStage() {
		Load(2);
		// The area is switched off right after Load and before any step, so it spawns nothing at
		// all.
		GameObject.Find("YukkuriArea").SetActive(false);
	}

	static YukkuriMove2 Creature(GameObject prefab, float x, float z) {
		return Object.Instantiate(prefab, new Vector3(x, 0.5f, z), Quaternion.identity).GetComponent<YukkuriMove2>();
	}

	static YukkuriMove2 WithId(string id) {
		YukkuriMove2 found = null;
		foreach (GameObject go in GameObject.FindGameObjectsWithTag("Yukkuri")) {
			if (go.GetComponent<YukkuriMove2>().myId == id) {
				// A second creature with the same id fails the test here, so every lookup also
				// checks that a reload did not duplicate it; no match returns null.
				Assert.Null(found);
				found = go.GetComponent<YukkuriMove2>();
			}
		}
		return found;
	}

	// Save keys as the game pads them: kind, stage 0 in two places, number in three.
	static string Slot(string kind, int number) {
		// Slot("yukkuri", 3) gives "yukkuri" + " 0" + "  3", that is "yukkuri 0  3".
		return kind + string.Format("{0, 2}", 0) + string.Format("{0, 3}", number);
	}

	static void Saved(string title, string ids) {
		// The flag 1 marks the slot as used; the four records below are stored under the same
		// title as a prefix.
		PlayerPrefs.SetInt(title, 1);
		PlayerPrefs.SetString(title + "Stat", Stat);
		PlayerPrefs.SetString(title + "Name", "Ari");
		PlayerPrefs.SetString(title + "Id", ids);
		PlayerPrefs.SetFloat(title + "Taichou", 0.5f);
	}

	// A click on a world object, as the player touches it (in pick mode it is picked up).
	static void Touch(GameObject go) {
		Host.MovePointer(Camera.main.WorldToScreenPoint(go.transform.position));
		// The click lands on the object's screen point, so the object must be in front of the
		// camera to be hit.
		Host.Click(0);
	}

	// A spawn area of the test's own, with one spawn point, as a stage holds them.
	static CreateYukkuri Area(System.Action<CreateYukkuri> set) {
		GameObject area = P.Obj("Area");
		area.transform.position = new Vector3(0f, 0.5f, 4f);
		// The spawn point is a child of the area, scaled 2 by 2 across the floor.
		P.Obj("Point", area).transform.localScale = new Vector3(2f, 1f, 2f);
		return P.Add<CreateYukkuri>(area, set);
	}

	[Fact]
	public void SavedCreaturesComeBackWithTypeTraitsNameAndFamily() {
		QuietStage();
		YukkuriMove2 mama = Creature(Spawn.marisa, -1f, 5f);
		YukkuriMove2 child = Creature(Spawn.alice, 1f, 5f);
		mama.myName = "Mama";
		// 42.5 comes back as 42 after the reload, so the saved trait loses its fraction.
		mama.seikaku00 = 42.5f;
		mama.reqHatNumber = 57;
		mama.child1Id = child.myId;
		child.mamaId = mama.myId;
		// The second of running lets the stage write the creatures out before the scene is loaded
		// again.
		Host.Run(1f);
		string mamaId = mama.myId, childId = child.myId;
		// Read after the run, so it is the value the creature had when it was saved.
		int momi = mama.orijinalMomiStyleL;

		// The reloaded stage has its spawn area active again; looking the two up by id keeps wild
		// creatures out of the checks.
		Load(2);
		Host.Step();
		YukkuriMove2 back = WithId(mamaId);
		Assert.Equal(1, back.myType);
		Assert.Equal("Mama", back.myName);
		Assert.Equal(42f, back.seikaku00);
		Assert.Equal(57, back.reqHatNumber);
		Assert.Equal(momi, back.orijinalMomiStyleL);
		Assert.Equal(childId, back.child1Id);
		Assert.Equal(mamaId, WithId(childId).mamaId);
		Assert.Equal(2, WithId(childId).myType);
		NoExceptions();
	}

	[Fact]
	public void ASavedCreatureMovesDownToTheFirstFreeSlot() {
		Saved(Slot("yukkuri", 3), Ids);
		Load(2);
		Host.Step();
		YukkuriMove2 y = WithId("1234");
		Assert.Equal(1, y.myNumber);
		Assert.Equal(42f, y.seikaku00);
		Assert.Equal("  91", y.imo2Id);
		// Slots 1 and 2 were empty, so the record moves from slot 3 to slot 1 with the same Stat
		// text, and slot 3's flag drops to 0.
		Assert.Equal(1, PlayerPrefs.GetInt(Slot("yukkuri", 1)));
		Assert.Equal(Stat, PlayerPrefs.GetString(Slot("yukkuri", 1) + "Stat"));
		Assert.Equal(0, PlayerPrefs.GetInt(Slot("yukkuri", 3)));
		NoExceptions();
	}

	// The scene's exit button to the stage (GUIs with a scene name), ready once the press is over.
	static GameObject Exit() {
		GameObject exit = P.Obj("Exit", GameObject.Find("Canvas"));
		P.Add<GUIs>(exit, g => g.sceneName = "Stage");
		return exit;
	}

	[Fact]
	public void ACarriedCreatureArrivesOnTheNextStageNearThePlayer() {
		QuietStage();
		YukkuriMove2 y = Creature(Spawn.remi, 0f, 2.5f);
		y.myName = "Remi";
		GameObject exit = Exit();
		Host.Run(1f);
		// The sister ids are set after the run, so they must travel with the carried creature
		// rather than come from an earlier save.
		y.imo1Id = "  11";
		y.imo2Id = "  12";
		y.imo3Id = "  13";
		Touch(y.gameObject);
		Assert.Equal(y.gameObject, Find<MoveRoom>("Player").carryObj);
		string id = y.myId;
		// The exit is pressed while the creature is still carried; two steps later it is on the
		// new stage within 3 units of the camera.
		exit.SendMessage("OnClick");
		Host.Step(2);
		YukkuriMove2 back = WithId(id);
		Assert.Equal(20, back.myType);
		Assert.Equal("Remi", back.myName);
		Assert.Equal(new[] { "  11", "  12", "  13" }, new[] { back.imo1Id, back.imo2Id, back.imo3Id });
		Assert.True(Vector3.Distance(back.transform.position, Camera.main.transform.position) < 3f);
		NoExceptions();
	}

	[Fact]
	public void ACarryRecordArrivesAfterTheSavedOnesOnceAndItsSlotIsEmptied() {
		// Slots 1 and 2 hold ids 4321 and 4322, taking everything but the first four characters
		// from Ids.
		Saved(Slot("yukkuri", 1), "4321" + Ids.Substring(4));
		Saved(Slot("yukkuri", 2), "4322" + Ids.Substring(4));
		Saved("Carry  1", Ids);
		Load(2);
		Host.Step();
		// The carried creature takes number 3, after the two saved ones, and its Carry slot is
		// cleared to 0.
		Assert.Equal(3, WithId("1234").myNumber);
		Assert.Equal(0, PlayerPrefs.GetInt("Carry  1"));
		Host.Run(1f);
		Load(2);
		Host.Step();
		// After another run and reload it is still number 3, and WithId would fail on a second
		// copy, so the carry record was used only once.
		Assert.Equal(3, WithId("1234").myNumber);
		NoExceptions();
	}

	[Fact]
	public void OnAFullLaterStageTheCarriedCreatureTakesItsLastSlot() {
		// Twenty keys in Slot's layout with stage 2 and numbers 201 to 220; "yukkuri 2" + 201
		// gives "yukkuri 2201", holding ids 4201 to 4220.
		for (int i = 201; i <= 220; i++) Saved("yukkuri 2" + i, (4000 + i) + Ids.Substring(4));
		Saved("Carry  1", Ids);
		Host.RegisterScene(4, "Stage4", StageScene.Build);
		Load(4);
		Host.Step();
		// The carried creature takes number 220 and the creature saved there (4220) does not come
		// back.
		Assert.Equal(220, WithId("1234").myNumber);
		Assert.Null(WithId("4220"));
		NoExceptions();
	}

	[Fact]
	public void NameField_KeepsTheTypedNameUnderTheCreaturesSlot() {
		QuietStage();
		GameObject field = P.Obj("NameField", GameObject.Find("Canvas"));
		P.Add<Text>(P.Obj("Placeholder", field));
		InputField input = P.Add<InputField>(field);
		P.Add<NameField>(field);
		YukkuriMove2 y = Creature(Spawn.reimu, 0f, 2.5f);
		Host.Run(1f);
		Touch(y.gameObject);
		// The name is typed after the touch, which makes this creature the one the field writes
		// to; 0.2 seconds later it is kept.
		input.text = "Tama";
		Host.Run(0.2f);
		string id = y.myId;
		Load(2);
		Host.Step();
		Assert.Equal("Tama", WithId(id).myName);
		NoExceptions();
	}

	[Fact]
	public void ABabyPlantComesBackOnItsFlowerWithItsKinAndIsPlucked() {
		PlayerPrefs.SetInt("yukkuriPlusNumber", 1);
		Saved(Slot("Plant", 2), Ids);
		Load(2);
		GameObject.Find("YukkuriArea").SetActive(false);
		// The area is created after the stage's own one is switched off and before the first step,
		// so this is the only area that runs.
		Area(c => c.plant = true);
		Host.Step();
		YukkuriMove2 baby = GameObject.FindWithTag("YukkuriBaby").GetComponent<YukkuriMove2>();
		Assert.Equal(2, baby.myType);
		Assert.Equal("Ari", baby.myName);
		Assert.True(baby.iamBaby);
		// The baby sits on the position of its plant's first child.
		Assert.Equal(baby.myPlant.transform.GetChild(0).position, baby.transform.position);
		Assert.Equal(new[] { "1234", "  78", "  91" }, new[] { baby.myId, baby.mamaId, baby.imo2Id });
		// Saved in slot 2 with slot 1 free, it moves down to slot 1; plucking it clears that slot
		// and retags it Yukkuri.
		Assert.Equal(1, PlayerPrefs.GetInt(Slot("Plant", 1)));
		Touch(baby.gameObject);
		Assert.Equal(0, PlayerPrefs.GetInt(Slot("Plant", 1)));
		Assert.Equal("Yukkuri", baby.gameObject.tag);
		NoExceptions();
	}

	// A vending machine in reach of the player: a CreateYukkuri with vend, its collider and sound.
	static GameObject Vend() {
		CreateYukkuri vend = Area(c => c.vend = true);
		P.Add<BoxCollider>(vend.gameObject);
		P.Add<AudioSource>(vend.gameObject).clip = P.Clip("vend");
		return vend.gameObject;
	}

	[Fact]
	public void TheVendingMachineSellsACreatureFor100() {
		PlayerPrefs.SetFloat("money", 150f);
		QuietStage();
		GameObject vend = Vend();
		Host.Step();
		// With 150, the sale leaves 50, one creature and the machine's sound.
		Touch(vend);
		Assert.Equal(50f, PlayerPrefs.GetFloat("money"));
		Assert.Single(GameObject.FindGameObjectsWithTag("Yukkuri"));
		Assert.True(vend.GetComponent<AudioSource>().isPlaying);
		NoExceptions();
	}

	[Fact]
	public void WithTooLittleMoneyTheMoneyIconPulsesInstead() {
		PlayerPrefs.SetFloat("money", 99f);
		QuietStage();
		GameObject vend = Vend();
		// The icon gets a clip so that isPlaying can show the warning sound was played.
		GameObject.Find("MoneyIcon").GetComponent<AudioSource>().clip = P.Clip("short");
		Host.Step();
		Touch(vend);
		Assert.True(GameObject.Find("MoneyIcon").transform.localScale.x > 2f);
		Assert.True(GameObject.Find("MoneyIcon").GetComponent<AudioSource>().isPlaying);
		// With 99, one under the price, nothing is sold and the money is untouched.
		Assert.Equal(99f, PlayerPrefs.GetFloat("money"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("Yukkuri"));
		NoExceptions();
	}

	static GameObject[] Yukkuri { get { return GameObject.FindGameObjectsWithTag("Yukkuri"); } }

	static void Date(int month, float hour) {
		PlayerPrefs.SetInt("month", month);
		// Every Date call puts the day on the 28th.
		PlayerPrefs.SetInt("day", 28);
		PlayerPrefs.SetFloat("hour", hour);
	}

	[Fact]
	public void TheStageTakesItsNumberControlsLanguageSavedDateAndShaders() {
		PlayerPrefs.SetInt("language", 1);
		PlayerPrefs.SetInt("yukkuriPlusNumber", 5);
		PlayerPrefs.SetInt("year", 2003);
		Date(7, 15.5f);
		PlayerPrefs.SetInt("shadow", 1);
		QuietStage();
		YukkuriSpawn s = Spawn;
		// Set before the first step, so the stage applies it to yogore01Old's colour in that step.
		s.lightedColor = Color.gray;
		Host.Step();
		// No "controll" pref is set, and the type comes out as 2; with yukkuriPlusNumber 5 the cap
		// is 25.
		Assert.Equal(new[] { 0, 2, 1, 25 }, new[] { s.stageNum, s.controllType, s.language, s.maxYukkuriNum });
		TOD_Cycle c = s.todSky.Cycle;
		Assert.Equal(new[] { 2003, 7, 28 }, new[] { c.Year, c.Month, c.Day });
		// One step has passed, so the hour is just above the saved 15.5.
		Assert.InRange(c.Hour, 15.5f, 15.6f);
		Assert.NotNull(s.lighted);
		Assert.Equal(s.lighted, s.normal01.shader);
		Assert.Equal(Color.gray, s.yogore01Old.color);
		NoExceptions();
	}

	[Fact]
	public void OnAndroidTouchControlsDropTheTutorialAndBringTheJoystick() {
		Host.SetPlatform(RuntimePlatform.Android);
		// On Android with "controll" 1 the type is 1, the object tagged Tutorial is destroyed and
		// a Joystick instance appears.
		PlayerPrefs.SetInt("controll", 1);
		QuietStage();
		GameObject tutorial = P.Obj("Tutorial", null, "Tutorial");
		Host.Step();
		Assert.Equal(1, Spawn.controllType);
		Assert.True(tutorial == null);
		Assert.NotNull(GameObject.Find("Joystick(Clone)"));
		NoExceptions();
	}

	[Fact]
	public void TheStageSavesDateAndDirtAndTakesTheTemperatureOfMonthAndHour() {
		Date(2, 10f);
		PlayerPrefs.SetFloat("Yogore0101", 0.5f);
		QuietStage();
		YukkuriSpawn s = Spawn;
		// The saved dirt is read during Load, before any step.
		Assert.Equal(0.5f, s.yogoreLevel);
		GameObject wall = P.Obj("Wall");
		P.Add<MeshRenderer>(wall).material = P.Mat("wall");
		P.Add<Yogore>(wall);
		s.yogoreLevel = 1.5f;
		Host.Run(6f);
		// In February at 10 o'clock the outside temperature is 2 and the room addition 15.
		Assert.Equal(new[] { 2f, 15f }, new[] { s.temp, s.roomTempPlus });
		Assert.Equal(2, PlayerPrefs.GetInt("month"));
		Assert.True(PlayerPrefs.GetFloat("hour") > 10f);
		// The level was raised to 1.5, yet after 6 seconds the saved value is 1.
		Assert.Equal(1f, PlayerPrefs.GetFloat("Yogore0101"));
		// The dirt colour has a green of 0.2 and is applied to the wall's material.
		Assert.Equal(0.2f, s.yogoreColor.g, 4);
		Assert.Equal(s.yogoreColor, wall.GetComponent<MeshRenderer>().material.color);
		NoExceptions();
	}

	[Fact]
	public void TheSkysClockRollsIntoTheNextMonthAndItsTemperature() {
		PlayerPrefs.SetInt("year", 2001);
		// 2001 is not a leap year, so 23.99 on 28 February is minutes from the month's end.
		Date(2, 23.99f);
		QuietStage();
		Host.Run(1f);
		// One second of run rolls the sky to 1 March, and the temperature follows the new month (1
		// and 15).
		Assert.Equal(new[] { 3, 1 }, new[] { Spawn.todSky.Cycle.Month, Spawn.todSky.Cycle.Day });
		Assert.Equal(new[] { 1f, 15f }, new[] { Spawn.temp, Spawn.roomTempPlus });
		NoExceptions();
	}

	[Fact]
	public void StageTenKeepsItsSummerTemperatureInWinter() {
		Date(1, 12f);
		Host.RegisterScene(12, "Summer", StageScene.Build);
		Load(12);
		GameObject.Find("YukkuriArea").SetActive(false);
		Host.Run(1f);
		// In January this stage reports 20 for both values.
		Assert.Equal(new[] { 20f, 20f }, new[] { Spawn.temp, Spawn.roomTempPlus });
		NoExceptions();
	}

	static TempChanger Zone(float x, System.Action<TempChanger> set) {
		GameObject zone = P.Obj("Zone");
		zone.transform.position = new Vector3(x, 1f, 6f);
		// A 4 by 2 by 4 trigger at (x, 1, 6), so the zones at x -3, 3 and 9 do not overlap.
		P.Add<BoxCollider>(zone, c => { c.isTrigger = true; c.size = new Vector3(4f, 2f, 4f); });
		return P.Add<TempChanger>(zone, set);
	}

	[Fact]
	public void TempChanger_AFridgeHoldsMinus50ARoomGivesTheRoomTemperatureAndAirConItsMonths() {
		Date(5, 12f);
		QuietStage();
		Zone(-3f, z => z.fridge = true);
		Zone(3f, null);
		TempChanger airCon = Zone(9f, z => z.airCon = true);
		YukkuriMove2 cold = Creature(Spawn.reimu, -3f, 6f);
		YukkuriMove2 warm = Creature(Spawn.marisa, 3f, 6f);
		Host.Run(0.5f);
		// In May the fridge holds -50, the plain room gives 15 and the air-con's own temperature
		// is 10.
		Assert.Equal(new[] { -50f, 15f, 10f }, new[] { cold.temp, warm.temp, airCon.myTemp });
		Assert.True(cold.fridgeFlag && cold.inRoom && warm.inRoom);
		// x -10 is outside all three zones (the fridge spans -5 to -1), and 0.2 seconds later the
		// flag is off and the temperature back to 15.
		cold.transform.position = new Vector3(-10f, 0.5f, 6f);
		Host.Run(0.2f);
		Assert.False(cold.fridgeFlag);
		Assert.Equal(15f, cold.temp);
		NoExceptions();
	}

	[Fact]
	public void WildCreaturesComeWithTheSeasonsHats() {
		Date(6, 12f);
		Load(2);
		CreateYukkuri area = Find<CreateYukkuri>("YukkuriArea");
		// Setting both bounds to 100 forces exactly 100 creatures in the first step, enough that a
		// seasonal hat is sure to appear.
		area.minYukkuri = area.maxYukkuri = 100;
		Host.Step();
		YukkuriMove2[] all = Yukkuri.Select(g => g.GetComponent<YukkuriMove2>()).ToArray();
		Assert.Equal(100, all.Length);
		Assert.Contains(all, y => y.reqHatNumber == 52 || y.reqHatNumber == 61 || y.reqHatNumber == 53);
		// Every hat is either the creature's type plus one or one of the listed numbers.
		Assert.All(all, y => Assert.Contains(y.reqHatNumber, new[] { y.myType + 1, 53, 52, 61, 50, 62 }));
		NoExceptions();
	}

	[Fact]
	public void ASummerDayBringsOnlyItsBugs() {
		PlayerPrefs.SetInt("animal", 2);
		Date(7, 10f);
		QuietStage();
		foreach (string a in new[] { "ant", "bee", "butterfly", "dragonfly", "frog", "ghost", "ladybug", "quail", "spider" }) {
			// The nine prefabs are set through reflection on the public fields named
			// "<animal>Obj", each tagged Enemy.
			typeof(YukkuriSpawn).GetField(a + "Obj").SetValue(Spawn, P.Prefab(a, "Enemy"));
		}
		Area(c => c.animals = true);
		Host.Step();
		string[] names = GameObject.FindGameObjectsWithTag("Enemy").Select(g => g.name).Distinct().ToArray();
		Assert.NotEmpty(names);
		// Assert.Subset checks that the spawned names fall within these four, so on this summer
		// morning no other animal appears.
		Assert.Subset(new[] { "ant(Clone)", "butterfly(Clone)", "spider(Clone)", "bee(Clone)" }.ToHashSet(), names.ToHashSet());
		NoExceptions();
	}

	[Fact]
	public void CreaturesDropIntoTheRiverWithRiverHats() {
		Host.RegisterScene(5, "River", StageScene.Build);
		Load(5);
		CreateYukkuri area = Find<CreateYukkuri>("YukkuriArea");
		area.sea = true;
		area.dontCreate = true;
		// ground is private on the area, so the mask is written with P.Set, holding only the
		// ground layer's bit.
		P.Set(area, "ground", (LayerMask)(1 << P.Ground));
		Host.Run(5f);
		// After 5 seconds there are between 1 and 10 creatures, each with swimLevel 4 and a hat of
		// 63 or 70 to 77.
		Assert.InRange(Yukkuri.Length, 1, 10);
		Assert.All(Yukkuri.Select(g => g.GetComponent<YukkuriMove2>()), y => {
			Assert.Equal(4f, y.swimLevel);
			Assert.True(y.reqHatNumber == 63 || y.reqHatNumber >= 70 && y.reqHatNumber <= 77);
		});
		NoExceptions();
	}

	[Fact]
	public void ResetWipesTheSavesTheMiddleButtonDropsATestCreatureAndAndroidShowsItsCap() {
		Host.SetPlatform(RuntimePlatform.Android);
		Saved(Slot("yukkuri", 1), Ids);
		Load(2);
		Find<CreateYukkuri>("YukkuriArea").reset = true;
		Spawn.test = true;
		Text cap = P.Add<Text>(P.Obj("Cap", GameObject.Find("Canvas")));
		P.Add<YukkuriLimiter>(cap.gameObject);
		Host.Step();
		// The reset clears slot 1's flag so the saved creature does not come back.
		Assert.Equal(0, PlayerPrefs.GetInt(Slot("yukkuri", 1)));
		Assert.Null(WithId("1234"));
		// On Android the limiter shows a cap of 60.
		Assert.Equal("x60", cap.text);
		int before = Yukkuri.Length;
		// The middle mouse button (2) adds one test creature in one step.
		Host.MouseDown(2);
		Host.Step();
		Assert.Equal(before + 1, Yukkuri.Length);
		NoExceptions();
	}

	static SpeedUpMode SpeedButton(string name, bool nextMonth) {
		GameObject button = P.Obj(name, GameObject.Find("Canvas"));
		P.Add<Text>(P.Obj("Label", button));
		P.Add<AudioSource>(button).clip = P.Clip(name);
		return P.Add<SpeedUpMode>(button, m => m.nextMonth = nextMonth);
	}

	[Fact]
	public void TheFastDayToggleAndTheNextMonthFor500() {
		PlayerPrefs.SetFloat("money", 600f);
		Date(3, 12f);
		QuietStage();
		SpeedUpMode fast = SpeedButton("Fast", false), next = SpeedButton("Next", true);
		Host.Step();
		// Both buttons are pressed before the next step; money goes from 600 to 100, paying 500
		// for the next month.
		fast.SendMessage("OnClick");
		next.SendMessage("OnClick");
		Host.Step();
		// Fast mode turns a day into one minute, colours the label white and saves speedUpFlag as
		// 1.
		Assert.Equal(1f, GameObject.FindWithTag("Sky").GetComponent<TOD_Time>().DayLengthInMinutes);
		Assert.Equal(Color.white, fast.GetComponentInChildren<Text>().color);
		Assert.Equal(1, PlayerPrefs.GetInt("speedUpFlag"));
		Assert.Equal(new[] { 4, 1 }, new[] { Spawn.todSky.Cycle.Month, Spawn.todSky.Cycle.Day });
		Assert.Equal(4, PlayerPrefs.GetInt("month"));
		Assert.Equal(100f, PlayerPrefs.GetFloat("money"));
		NoExceptions();
	}

	[Fact]
	public void TheMonthAfterDecemberIsJanuary() {
		PlayerPrefs.SetFloat("money", 500f);
		Date(12, 12f);
		QuietStage();
		SpeedUpMode next = SpeedButton("Next", true);
		Host.Step();
		next.SendMessage("OnClick");
		// The month changes on the click itself, with no step, in the sky, in the prefs and on the
		// spawner.
		Assert.Equal(1, Spawn.todSky.Cycle.Month);
		Assert.Equal(1, PlayerPrefs.GetInt("month"));
		Assert.Equal(1, Spawn.month);
		NoExceptions();
	}

	[Fact]
	public void AFloorSetsTheFootstepsAndACreaturesHomeWhereItComesBack() {
		QuietStage();
		YukkuriMove2 y = Creature(Spawn.reimu, 3f, 3f);
		Host.Run(1f);
		GameObject floor = P.Obj("Floor");
		floor.transform.position = new Vector3(0f, 1f, 2f);
		// A 10 by 3 by 10 trigger at (0, 1, 2) spans x -5 to 5 and z -3 to 7, covering both the
		// player and the creature.
		P.Add<BoxCollider>(floor, c => { c.isTrigger = true; c.size = new Vector3(10f, 3f, 10f); });
		P.Add<FootSoundChanger>(floor, f => f.myNumber = 1);
		GameObject home = P.Obj("Home", floor);
		// The home is a child of the floor; after the reload the creature must stand within 0.8 of
		// (-3, 5) across the ground.
		home.transform.position = new Vector3(-3f, 0.5f, 5f);
		home.transform.localScale = Vector3.one * 0.5f;
		Host.Run(0.2f);
		MoveRoom player = Find<MoveRoom>("Player");
		Assert.Equal(1, player.footSoundNumber);
		// Floor number 1 gives the player footstep sound 1 and a maximum pitch of 0.5.
		Assert.Equal(0.5f, player.maxPitch);
		string id = y.myId;
		Load(2);
		Host.Step();
		Vector3 back = WithId(id).transform.position;
		Assert.True(new Vector2(back.x + 3f, back.z - 5f).magnitude < 0.8f);
		NoExceptions();
	}
}
