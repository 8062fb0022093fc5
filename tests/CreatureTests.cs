// The creature (YukkuriMove2) living on the example's stage, and the rules its life rests on.
using UnityEngine;
using Xunit;

/// <summary>
/// Every test ends with NoExceptions(). A test that needs a PlayerPrefs value such as language or
/// hoshokuOn sets it before Stage calls Load, just as Stage sets month and hour before loading.
/// </summary>
public class CreatureTests : Scene {
	/// <summary>
	/// Looked up again on each use, so after a second Load it gives the component on whatever
	/// Camera.main is at that moment, not the one from the first stage.
	/// </summary>
	static YukkuriSpawn Spawner { get { return Camera.main.GetComponent<YukkuriSpawn>(); } }
	static MoveRoom Player { get { return GameObject.Find("Player").GetComponent<MoveRoom>(); } }

	// The stage on a day of the given month at the given hour, its spawner off, and a reimu 4 m in
	// front of the player, started and just back from the toilet.
	static YukkuriMove2 Stage(float hour, int month = 5) {
		PlayerPrefs.SetInt("month", month);
		PlayerPrefs.SetFloat("hour", hour);
		Load(2);
		// With YukkuriArea off, the stage holds only the creatures a test spawns itself. Counts
		// such as the two babies expected in the hatless-pregnancy test depend on this.
		GameObject.Find("YukkuriArea").SetActive(false);
		YukkuriMove2 reimu = Spawn(Spawner.reimu, 0f, 4f);
		Host.Step();
		// Reset only after the first Step, so whatever value the creature's start gives unkoTime
		// is replaced.
		reimu.unkoTime = 0f;
		return reimu;
	}

	static YukkuriMove2 Spawn(GameObject prefab, float x, float z) {
		// The height is fixed at 0.5 and x and z place the creature on the ground, so
		// Spawn(prefab, 3f, 0f) stands 3 m to the side of the origin and 4 m behind the reimu at
		// (0, 0.5, 4).
		return Object.Instantiate(prefab, new Vector3(x, 0.5f, z), Quaternion.identity).GetComponent<YukkuriMove2>();
	}

	// A box of the scene that the creature meets, tagged as the scene would tag it.
	static GameObject Box(string name, string tag, Vector3 position, float size, bool trigger) {
		GameObject box = P.Obj(name, null, tag);
		box.transform.position = position;
		// size is the edge of a cube centred on position. Every box in these tests is a trigger
		// except the VipBall, which is solid and also gets a Rigidbody.
		P.Add<BoxCollider>(box, collider => { collider.size = Vector3.one * size; collider.isTrigger = trigger; });
		return box;
	}

	// The player's click on what is under the pointer (MoveRoom sends it OnMouseDown2).
	static void Touch(GameObject target) {
		// Projects the target's centre to screen coordinates so that the click lands on it.
		Host.MovePointer(Camera.main.WorldToScreenPoint(target.transform.position));
		Host.Click(0);
	}

	static string Slot(int stage, int number) {
		// Right-aligns stage in two characters and number in three: Slot(0, 1) gives "yukkuri 0
		// 1" and Slot(9, 901) gives "yukkuri 9901". A number above 999 would widen the key.
		return "yukkuri" + string.Format("{0, 2}", stage) + string.Format("{0, 3}", number);
	}

	[Fact]
	public void ABornCreatureTakesItsKindsTraitsAndWakesByTheSkysHour() {
		YukkuriMove2 reimu = Stage(12f);
		YukkuriMove2 sakuya = Spawn(Spawner.sakuya, 1f, 4f), pachu = Spawn(Spawner.pachu, -1f, 4f);
		Assert.InRange(reimu.taichou, 0.2f, 0.8f);
		Assert.Equal(reimu.taichou, reimu.transform.localScale.x);
		Assert.Equal(0, reimu.osu);
		Assert.InRange(reimu.seiyoku, 0f, 4000f);
		Assert.InRange(sakuya.seikaku00, 70f, 99f);
		Assert.InRange(pachu.jumyouTime, 3999f, 6000f);
		Assert.Equal(100f, reimu.healthTime);
		Assert.Equal(4, reimu.myId.Length);
		// With no mother the id is "   0", four characters wide like myId, which is why the saved
		// Id record's first eight characters are checked as myId + "   0".
		Assert.Equal("   0", reimu.mamaId);
		Assert.InRange(reimu.sleepTime, 0f, 100f);
		// A second Stage reloads the scene at 1 o'clock, and the creature born there is expected
		// to start deep in sleepTime.
		YukkuriMove2 night = Stage(1f);
		Assert.InRange(night.sleepTime, 400f, 491f);
		NoExceptions();
	}

	[Fact]
	public void ACreatureThatMustGoIndoorsHopsToTheToiletAndGoesThere() {
		YukkuriMove2 y = Stage(12f);
		y.inRoom = true;
		y.seikaku = y.seikaku00 = 80f;
		y.unkoTime = 550f;
		// A 6 m trigger centred at x 1 spans x from -2 to 4, so the creature at (0, 0.5, 4) is
		// inside it from the start.
		GameObject toilet = Box("Toilet", "Toilet", new Vector3(1f, 0.5f, 4f), 6f, true);
		GameObject bowl = P.Obj("Bowl", toilet);
		bowl.transform.position = new Vector3(1.3f, 0f, 4f);
		Host.Run(1f);
		Assert.Same(bowl, y.targetObj);
		// Steps frame by frame, at most 3600 times, and stops as soon as an object tagged Unko
		// exists. The distance check then holds for where the creature was at that frame.
		for (int i = 0; i < 3600 && GameObject.FindWithTag("Unko") == null; i++) Host.Step();
		Assert.NotNull(GameObject.FindWithTag("Unko"));
		// The allowed distance grows with the creature's size: with taichou 0.4 it must be within
		// 0.9 m of the bowl.
		Assert.True(Vector3.Distance(y.transform.position, bowl.transform.position) < 0.5f + y.taichou);
		NoExceptions();
	}

	// Food as the scene throws it: a small ball that the creature it lands on takes on its tongue.
	static GameObject Food(Vector3 position) {
		GameObject food = P.Obj("Food_Apple", null, "Food");
		food.transform.position = position;
		food.transform.localScale = Vector3.one * 0.3f;
		P.Add<SphereCollider>(food);
		P.Add<Rigidbody>(food);
		P.Add<AudioSource>(food);
		P.Add<MoveLimitter>(food, limitter => limitter.food = true);
		return food;
	}

	[Fact]
	public void AHungryCreatureBegsThenEatsTheFoodOnItsTongue() {
		YukkuriMove2 y = Stage(12f);
		y.taichou = 0.6f;
		y.kuufukuTime = 350f;
		// Lands about 5 m from the creature at (0, 0.5, 4), far enough that the creature is
		// expected only to beg, not to take it.
		GameObject food = Food(new Vector3(3f, 0.2f, 0f));
		Host.Run(1.2f);
		Assert.InRange(y.kanjouTime, -10f, -9.9f);
		// Put just above the creature's centre so the food drops onto it, the way thrown food
		// would.
		food.transform.position = y.transform.position + Vector3.up * 0.2f;
		Host.Run(1f);
		Assert.Same(y.bero, food.transform.parent);
		Assert.True(y.eatTime > 0f);
		// Starting from 350, the check needs kuufukuTime raised by more than 40 within the second
		// after the food is taken.
		Assert.True(y.kuufukuTime > 390f);
		Host.Run(15f);
		// Uses UnityEngine.Object's == operator, which reports a destroyed object as null, where
		// Assert.Null on the reference would not.
		Assert.True(food == null);
		Assert.True(y.taichou > 0.6f);
		NoExceptions();
	}

	[Fact]
	public void ACreatureFallsAsleepAtNightAndWakesRested() {
		YukkuriMove2 y = Stage(1f);
		Host.Run(12f);
		Assert.True(y.sleepTime >= 490f);
		// The animator's Sleep parameter is expected to carry sleepTime itself, not a flag.
		Assert.Equal(y.sleepTime, y.animator.GetFloat("Sleep"));
		y.healthTime = 40f;
		// From healthTime 40 and sleepTime 500, one Step is expected to wake the creature:
		// sleepTime drops to 61 or less and healthTime rises by about 50, to 89..91.
		y.sleepTime = 500f;
		Host.Step();
		Assert.InRange(y.sleepTime, 0f, 61f);
		Assert.InRange(y.healthTime, 89f, 91f);
		NoExceptions();
	}

	[Fact]
	public void AHeldCreatureSaysItsLineInTheChosenLanguage() {
		PlayerPrefs.SetInt("language", 1);
		YukkuriMove2 y = Stage(12f);
		// koukando is set before the touch so the line said on being held is the one checked
		// below.
		y.koukando = 50f;
		Host.Run(1f);
		Touch(y.gameObject);
		Host.Run(2f);
		// A held creature is expected to be parented to the camera's transform.
		Assert.Same(Camera.main.transform, y.transform.parent);
		Assert.Equal("なあに？", y.serifu);
		NoExceptions();
	}

	[Fact]
	public void ACreatureInTheMoodSingsAndDances() {
		YukkuriMove2 y = Stage(12f);
		y.taichou = 0.6f;
		Host.Run(1f);
		// songTime 59.99 is set after the first second, so values the creature sets while settling
		// in don't overwrite it.
		y.songTime = 59.99f;
		AudioSource voice = y.GetComponent<AudioSource>();
		// With &&, the clip name is read only once the voice is playing. The loop gives up after
		// 1200 steps.
		for (int i = 0; i < 1200 && !(voice.isPlaying && voice.clip.name.StartsWith("songVoice")); i++) Host.Step();
		Assert.StartsWith("songVoice", voice.clip.name);
		Assert.InRange(y.animator.GetInteger("DanceNum"), 1, 2);
		NoExceptions();
	}

	[Fact]
	public void ACreatureEyeingACakeCallsForItAndCalmsDown() {
		YukkuriMove2 y = Stage(12f);
		Host.Run(1f);
		GameObject cake = Food(y.transform.position + Vector3.forward);
		// Named as Instantiate would name a cake prefab's copy, since the expected clip name ends
		// in _Cake.
		cake.name = "Food_Cake(Clone)";
		// Calls KakegoeSelect directly, restoring targetObj and korokoroTime before each call, up
		// to 300 times until a clip is chosen, since a single call may choose none.
		for (int i = 0; i < 300 && y.kakegoeClip == null; i++) {
			y.targetObj = cake;
			y.korokoroTime = 0f;
			y.KakegoeSelect();
		}
		Assert.Equal("gohanda_Cake", y.kakegoeClip.name);
		Assert.Equal(999f, y.kanjouTime);
		NoExceptions();
	}

	[Fact]
	public void ACreatureWearsItsHatMissesItWhenLostAndPutsItBackOn() {
		YukkuriMove2 y = Stage(12f);
		y.seikaku = y.seikaku00 = 80f;
		Host.Run(1f);
		GameObject hat = y.hatPos.GetChild(0).gameObject;
		Assert.Equal("HatReimu(Clone)", hat.name);
		// A hit from an object tagged Sword is expected to knock the hat off, leaving it
		// unparented and kept in myHat.
		y.Damage(P.Obj("Katana", null, "Sword"));
		Host.Step();
		Assert.Null(hat.transform.parent);
		Assert.Same(hat, y.myHat);
		Assert.True(y.kanjouTime <= -3f);
		// damageTime is cleared so the creature is free to act, and the hat is laid 0.7 m to its
		// right.
		y.damageTime = 0f;
		hat.transform.position = y.transform.position + Vector3.right * 0.7f;
		for (int i = 0; i < 1800 && hat.transform.parent == null; i++) Host.Step();
		Assert.Same(y.hatPos, hat.transform.parent);
		Assert.Equal(1, y.nowHatNumber);
		// Once the hat is worn again, myHat is expected to be cleared and nowHatNumber set to 1.
		Assert.Null(y.myHat);
		NoExceptions();
	}

	[Fact]
	public void ACreatureInTheColdCriesWithAColdSkin() {
		// Month 1 gives a cold day. The check runs after 4 s so the creature has time to react.
		YukkuriMove2 y = Stage(12f, 1);
		Host.Run(4f);
		Transform spine = y.transform.Find("Yukkuri/Root/Onaka/Spine");
		Assert.StartsWith("cold01", y.transform.Find("Yukkuri/Body").GetComponent<SkinnedMeshRenderer>().sharedMaterial.name);
		Assert.True(y.kanjouTime < 0f);
		Assert.True(spine.Find("RightMabutaDown/NamidaBall").GetComponent<MeshRenderer>().enabled);
		Assert.Equal(Quaternion.Euler(40f, 40f, 0f), spine.Find("MayuRight").localRotation);
		NoExceptions();
	}

	[Fact]
	public void ACreaturePoopsAndFartsAndItsDroppingsDirtyOthers() {
		YukkuriMove2 y = Stage(12f);
		YukkuriMove2 other = Spawn(Spawner.marisa, 3f, 0f);
		y.taichou = 0.6f;
		// Set a hundredth short of 570 and expected back in 0..0.2 after 0.1 s, so the creature
		// must drop its dropping and restart the count within that time. onaraTime 0 sets off the
		// fart in the same run.
		y.unkoTime = 569.99f;
		y.onaraTime = 0f;
		Host.Run(0.1f);
		GameObject unko = GameObject.FindWithTag("Unko");
		Assert.InRange(y.unkoTime, 0f, 0.2f);
		Assert.Same(y.gameObject, y.onara.GetComponent<Onara>().myMaster);
		Host.Run(5.5f);
		// The dropping's size is taken 5.5 s later, so the shrink checked below comes only from
		// touching the other creature.
		float size = unko.transform.localScale.x;
		unko.transform.position = other.transform.position;
		Host.Run(0.1f);
		Assert.True(other.kusaitime > 9f);
		Assert.True(other.yogoreTime >= 2f);
		Assert.True(unko.transform.localScale.x < size);
		NoExceptions();
	}

	[Fact]
	public void APregnantCreatureGrowsABabyOnItsHeadAndBearsItIntoTheFamily() {
		YukkuriMove2 mama = Stage(12f);
		YukkuriMove2 papa = Spawn(Spawner.marisa, 3f, 0f);
		Host.Run(1f);
		// The partner is given both as an object and as an id, since the baby's myPapa and
		// papa.child1Id are each checked.
		mama.ninshinType = 1;
		mama.ninshinTime = 600f;
		mama.myKoibito = papa.gameObject;
		mama.koibitoId = papa.myId;
		Host.Step(2);
		YukkuriMove2 baby = GameObject.FindWithTag("YukkuriBaby").GetComponent<YukkuriMove2>();
		Assert.True(baby.iamBaby);
		Assert.Same(mama.gameObject, baby.myMama);
		Assert.Same(papa.gameObject, baby.myPapa);
		Assert.Equal(mama.myId, baby.mamaId);
		// Brought near the end of the pregnancy so that 0.5 s is enough for the birth.
		mama.ninshinTime = 10.1f;
		Host.Run(0.5f);
		Assert.Equal("Yukkuri", baby.gameObject.tag);
		Assert.False(baby.iamBaby);
		Assert.Same(baby.gameObject, mama.myChild1);
		Assert.Equal(baby.myId, papa.child1Id);
		Assert.Equal(0f, mama.ninshinTime);
		NoExceptions();
	}

	[Fact]
	public void ABellyPregnancySwellsTheMotherAndHidesTheBabyUntilItIsBornBelow() {
		YukkuriMove2 mama = Stage(12f);
		Host.Run(1f);
		mama.ninshinType = 0;
		mama.ninshinTime = 600f;
		Host.Run(5f);
		YukkuriMove2 baby = GameObject.FindWithTag("YukkuriBaby").GetComponent<YukkuriMove2>();
		// The trailing 3 is xUnit's precision in decimal places, so the scale must match to about
		// 0.001. With taichou 0.4 the swollen mother is 0.6 wide.
		Assert.Equal(mama.taichou * 1.5f, mama.transform.localScale.x, 3);
		// A belly baby is expected to be parked above 900 m until birth, then brought down below 2
		// m.
		Assert.True(baby.transform.position.y > 900f);
		mama.ninshinTime = 10.1f;
		Host.Run(0.5f);
		Assert.Equal("Yukkuri", baby.gameObject.tag);
		Assert.True(baby.transform.position.y < 2f);
		Assert.Equal(mama.taichou, mama.transform.localScale.x, 3);
		NoExceptions();
	}

	[Fact]
	public void AHatlessCreaturePregnantWithNoPartnerBearsABabyInItsKindsHat() {
		YukkuriMove2 belly = Stage(12f), head = Spawn(Spawner.reimu, 3f, 4f);
		Host.Run(1f);
		foreach (YukkuriMove2 mama in new[] { belly, head }) {
			// reqHatNumber 0 leaves both mothers hatless, and no partner is set. Both babies are
			// expected to get hat number 1, the reimu's.
			mama.reqHatNumber = 0;
			mama.ninshinType = mama == belly ? 0 : 1;
			mama.ninshinTime = 600f;
		}
		Host.Run(5f);
		foreach (GameObject baby in GameObject.FindGameObjectsWithTag("YukkuriBaby")) {
			Assert.True(baby.GetComponent<YukkuriMove2>().iamBaby);
			Assert.Equal(1, baby.GetComponent<YukkuriMove2>().reqHatNumber);
		}
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("YukkuriBaby").Length);
		NoExceptions();
	}

	[Fact]
	public void AFranMeetingAReimuPreysOnIt() {
		PlayerPrefs.SetInt("hoshokuOn", 1);
		YukkuriMove2 reimu = Stage(12f);
		YukkuriMove2 fran = Spawn(Spawner.fran, 3f, 0f);
		Host.Run(1f);
		fran.seikaku = fran.seikaku00 = 10f;
		fran.kuufukuTime = 1000f;
		// Equal sizes of 0.5, set one Step before the fran is moved 0.4 m beside the reimu, put
		// the two in touch.
		reimu.taichou = fran.taichou = 0.5f;
		Host.Step();
		fran.transform.position = reimu.transform.position + Vector3.right * 0.4f;
		Host.Run(0.1f);
		Assert.True(fran.kuufukuTime > 1010f);
		Assert.True(reimu.taichou < 0.5f);
		Assert.True(reimu.damageTime > 0f);
		Assert.Same(fran.gameObject, reimu.uramiObj);
		NoExceptions();
	}

	[Fact]
	public void ACreatureHurtToDeathPlaysTheDeadMusicDropsItsHatAndScaresOthers() {
		YukkuriMove2 y = Stage(12f);
		YukkuriMove2 other = Spawn(Spawner.marisa, 2f, 4f);
		Host.Run(1f);
		// Health 3 is low enough that one hit from the stone is expected to kill.
		y.healthTime = 3f;
		y.Damage(P.Obj("Stone"));
		Host.Run(0.5f);
		AudioSource music = y.GetComponent<AudioSource>();
		Assert.Same(Spawner.deadMusic, music.clip);
		Assert.True(music.isPlaying && music.loop);
		Assert.Null(y.myHat.transform.parent);
		Assert.NotNull(GameObject.FindWithTag("Kyoufu"));
		// The other creature, 2 m away, is expected to be frightened down to kanjouTime -15 or
		// lower.
		Assert.True(other.kanjouTime <= -15f);
		NoExceptions();
	}

	[Fact]
	public void ADeadCreatureHeldForFiveSecondsLeavesItsSlotAndFloatsAway() {
		YukkuriMove2 y = Stage(12f);
		Host.Run(1f);
		y.healthTime = -1f;
		Host.Run(0.5f);
		// Read after death but before the touch: the slot still reads 1 until the body is held.
		string slot = Slot(0, y.myNumber);
		Assert.Equal(1, PlayerPrefs.GetInt(slot));
		Touch(y.gameObject);
		// 5.5 s is just over the five seconds of holding that the test name describes.
		Host.Run(5.5f);
		Assert.Equal("Untagged", y.gameObject.tag);
		Assert.Equal(0, PlayerPrefs.GetInt(slot));
		// Slot(9, 901), the key "yukkuri 9901", is expected to be set to 1 once the body leaves.
		Assert.Equal(1, PlayerPrefs.GetInt(Slot(9, 901)));
		Assert.Null(y.transform.parent);
		float height = y.transform.position.y;
		Host.Run(1f);
		Assert.True(y.transform.position.y > height);
		NoExceptions();
	}

	[Fact]
	public void PattingACreatureGivesAMoneyAndCheersItUp() {
		YukkuriMove2 y = Stage(12f);
		// With pickMode off, a touch is expected to pat instead of pick the creature up.
		Spawner.pickMode = false;
		Host.Run(1f);
		y.songTime = 0f;
		Touch(y.gameObject);
		Assert.Equal(1f, PlayerPrefs.GetFloat("money"));
		Assert.True(y.kanjouTime > 7f);
		// The pat is expected to put songTime at 5 from 0 while the Touch call is still running.
		Assert.InRange(y.songTime, 5f, 5.1f);
		NoExceptions();
	}

	[Fact]
	public void SlappingAChildHurtsItAndAngersItsMotherAtThePlayer() {
		YukkuriMove2 mama = Stage(12f);
		YukkuriMove2 child = Spawn(Spawner.reimu, 1.5f, 4f);
		child.myMama = mama.gameObject;
		Spawner.pickMode = false;
		// touchMode 2 is the slapping touch this test relies on. The child's myMama is wired by
		// hand, since it was spawned rather than born.
		Player.touchMode = 2;
		Host.Run(1f);
		Touch(child.gameObject);
		Assert.True(child.damageTime > 0f);
		Assert.Same(Camera.main.gameObject, child.uramiObj);
		Assert.Same(Camera.main.gameObject, mama.uramiObj);
		Assert.True(mama.ikariTime > 9f);
		NoExceptions();
	}

	[Fact]
	public void AGrabbedCreatureFollowsThePointerIsHurtByShakingAndThrown() {
		YukkuriMove2 y = Stage(12f);
		y.seikaku = y.seikaku00 = 30f;
		Host.Run(1f);
		Touch(y.gameObject);
		Host.Run(0.5f);
		Vector3 pointer = Camera.main.WorldToScreenPoint(y.transform.position);
		Host.MovePointer(pointer);
		Host.MouseDown(0);
		for (int i = 0; i < 6; i++) {
			// Alternates between the pointer plus 30 on each axis and the pointer itself: three
			// jerks out and back over six steps, each expected to add at least 1 to damageTime.
			Host.MovePointer(pointer + Vector3.one * (i % 2 == 0 ? 30f : 0f));
			Host.Step();
		}
		Assert.True(y.osoraFlag);
		Assert.Null(y.transform.parent);
		Assert.True(y.damageTime >= 6f);
		Assert.Same(Camera.main.gameObject, y.uramiObj);
		Host.MouseUp(0);
		Host.Step(2);
		Assert.False(y.osoraFlag);
		// A positive dot product means the velocity points away from the camera, so the creature
		// is thrown forward.
		Assert.True(Vector3.Dot(y.rigidY.velocity, y.transform.position - Camera.main.transform.position) > 0f);
		NoExceptions();
	}

	[Fact]
	public void ACreatureDroppedInTheBinIsSoldForItsPriceAndFreesItsSlot() {
		YukkuriMove2 y = Stage(12f);
		// Both seikaku values at 60 and koukando at 50 give the 857.5 price worked out below.
		// yogoreTime is cleared beforehand.
		y.seikaku = y.seikaku00 = 60f;
		y.koukando = 50f;
		y.yogoreTime = 0f;
		Host.Run(1f);
		Assert.Equal(1, PlayerPrefs.GetInt(Slot(0, 1)));
		Box("Bin", "GomiBako", y.transform.position, 1f, true);
		Host.Run(0.1f);
		Assert.True(y == null);
		// 5 for a reimu, times 1 + 6 for each of seikaku and seikaku00, times 1 + 2.5 for koukando: 857.5
		Assert.Equal(857f, PlayerPrefs.GetFloat("money"));
		Assert.Equal(0, PlayerPrefs.GetInt(Slot(0, 1)));
		// One killed by the throw that lands it in the bin is sold before its health reads 0: for nothing.
		YukkuriMove2 dead = Spawn(Spawner.reimu, 3f, 0f);
		// Kept 20 m away until the dead creature's health is set, so the bin cannot take it while
		// it still lives.
		GameObject bin = Box("Bin", "GomiBako", Vector3.one * 20f, 1f, true);
		Host.Run(1f);
		Time.fixedDeltaTime = 0.01f; // a physics step in every frame, before its Update
		dead.healthTime = -20f;
		bin.transform.position = dead.transform.position;
		Host.Run(0.1f);
		Assert.True(dead == null);
		// Money is still 857: the dead creature sold for nothing.
		Assert.Equal(857f, PlayerPrefs.GetFloat("money"));
		NoExceptions();
	}

	[Fact]
	public void ACreatureSavesItsRecordAndDeletesIt() {
		YukkuriMove2 y = Stage(12f);
		Host.Run(1f);
		string slot = Slot(0, y.myNumber);
		Assert.Equal(1, y.myNumber);
		Assert.Equal(45, PlayerPrefs.GetString(slot + "Stat").Length);
		// The first four characters are the creature's own id and the next four its mother's, here
		// none.
		Assert.Equal(y.myId + "   0", PlayerPrefs.GetString(slot + "Id").Substring(0, 8));
		Assert.Equal(y.taichou, PlayerPrefs.GetFloat(slot + "Taichou"));
		y.DeleteData(0);
		Assert.Equal(0, PlayerPrefs.GetInt(slot));
		// After DeleteData the slot reads 0 and the creature is retagged YukkuriBaby.
		Assert.Equal("YukkuriBaby", y.gameObject.tag);
		NoExceptions();
	}

	[Fact]
	public void TheStatRecordsWidestFieldsAreReadBackByTheNextStage() {
		Stage(12f);
		YukkuriMove2 fran = Spawn(Spawner.fran, 2f, 4f);
		Host.Run(1f);
		fran.inRoom = true;
		fran.ninshinType = 1; fran.ninshinTime = 600f; fran.babyModelNum = 22; fran.babyHatModelNum = 81;
		fran.jumyouTime = 9000f; fran.kuufukuTime = 1800f; fran.seikaku00 = 99f; fran.seiyoku = 9999f; fran.koukando = 99f;
		fran.reqHatNumber = 81; fran.reqCostume = 98; fran.swimLevel = 4f; fran.yogoreTime = 20f; fran.sutoresu = 89f;
		// Setting saveTime to 0 lets the single Step that follows write the record.
		fran.saveTime = 0f;
		Host.Step();
		string id = fran.myId;
		Load(2);
		Host.Step(2);
		YukkuriMove2 reloaded = null;
		// The reloaded creature is a new object, so it is matched by myId among all Yukkuri-tagged
		// objects.
		foreach (GameObject go in GameObject.FindGameObjectsWithTag("Yukkuri")) if (go.GetComponent<YukkuriMove2>().myId == id) reloaded = go.GetComponent<YukkuriMove2>();
		Assert.Equal(new object[] { 21, 100f, true, 1, 600f, 22, 81, 99f, 9, 81, 98, 4f, 9999f, 99f, 20f, 89f },
			new object[] { reloaded.myType, reloaded.healthTime, reloaded.inRoom, reloaded.ninshinType, reloaded.ninshinTime, reloaded.babyModelNum, reloaded.babyHatModelNum, reloaded.seikaku00,
				reloaded.reqHairNumber, reloaded.reqHatNumber, reloaded.reqCostume, reloaded.swimLevel, reloaded.seiyoku, reloaded.koukando, reloaded.yogoreTime, reloaded.sutoresu });
		// A range is allowed because game time passes between the save and the check.
		Assert.InRange(reloaded.jumyouTime, 8999f, 9000f);
		Assert.InRange(reloaded.kuufukuTime, 1799f, 1815f);
		NoExceptions();
	}

	[Fact]
	public void ACreatureInWaterIsWashedAndSlowed() {
		YukkuriMove2 y = Stage(12f);
		Host.Run(1f);
		y.yogoreTime = 15f;
		GameObject pond = Box("Pond", "Water", y.transform.position, 3f, true);
		// The surface sits 1.5 m up, at the top face of the 3 m box.
		P.Obj("Surface", pond).transform.localPosition = Vector3.up * 1.5f;
		Host.Run(1f);
		Assert.True(y.yogoreTime < 14.5f);
		Assert.True(y.waterTime > 0f);
		// With taichou 0.5 the drag must lie in 1.9..2. Once the pond is moved away, drag is
		// expected back at 4.
		Assert.InRange(y.rigidY.drag, 1f / y.taichou - 0.1f, 1f / y.taichou);
		pond.transform.position = Vector3.down * 20f;
		Host.Run(0.1f);
		Assert.Equal(4f, y.rigidY.drag);
		NoExceptions();
	}

	[Fact]
	public void AVipBallReplacesTheTreasureButLeavesAFriendCarriedAsOne() {
		YukkuriMove2 y = Stage(12f), friend = Spawn(Spawner.marisa, 3f, 0f);
		// Held 50 m up between rounds so the creature meets it only when it is placed on the
		// creature.
		GameObject ball = Box("VipBall", "BallVip", Vector3.up * 50f, 0.3f, false);
		P.Add<Rigidbody>(ball);
		Host.Run(1f);
		bool taken = false;
		// Each round makes the friend the treasure again, puts the ball on the creature for two
		// steps, checks, then lifts the ball away. This repeats for up to 200 rounds.
		for (int i = 0; i < 200 && !taken; i++) {
			y.myTakara = friend.gameObject;
			ball.transform.position = y.transform.position;
			Host.Step(2);
			taken = y.myTakara == ball;
			ball.transform.position = Vector3.up * 50f;
			Host.Step();
		}
		Assert.True(taken);
		// Uses UnityEngine.Object's == operator, so the friend must not have been destroyed while
		// being carried.
		Assert.True(friend != null);
		NoExceptions();
	}

	[Fact]
	public void AFartAngersAnIllTemperedNeighbour() {
		YukkuriMove2 y = Stage(12f);
		YukkuriMove2 other = Spawn(Spawner.marisa, 3f, 0f);
		Host.Run(1f);
		// seikaku 30 makes the neighbour ill-tempered. It is moved onto the fart one Step after
		// onaraTime 0 sets it off.
		other.seikaku = other.seikaku00 = 30f;
		y.onaraTime = 0f;
		Host.Step();
		other.transform.position = y.onara.transform.position;
		Host.Run(0.1f);
		Assert.Same(y.gameObject, other.uramiObj);
		Assert.True(other.ikariTime > 0f);
		NoExceptions();
	}
}
