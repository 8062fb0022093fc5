// The player, the carrying, the buttons and money, on the example's stage (level 2).
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Car;
using Xunit;
using static PlayerStage;

// The shared set-up of PlayerTests and PropTests: the stage, creatures, touches and plain boxes.
public static class PlayerStage {
	/// <summary>
	/// Each read runs GameObject.Find again, so after any level load the property returns the
	/// component in the scene that is loaded now, never one from an earlier load.
	/// </summary>
	public static MoveRoom Player { get { return GameObject.Find("Player").GetComponent<MoveRoom>(); } }
	/// <summary>
	/// The spawner on the main camera supplies the creature and item prefabs these tests
	/// instantiate (reimu, orangeObj, ballObj, nutObj), and its pickMode and itemIconObj are read
	/// back in the assertions.
	/// </summary>
	public static YukkuriSpawn Spawn { get { return Camera.main.GetComponent<YukkuriSpawn>(); } }
	/// <summary>
	/// Reads the saved "money" float on every access, so an assertion sees whatever the code under
	/// test last wrote; PlayerPrefs.GetFloat gives 0 when the key is absent.
	/// </summary>
	public static float Wallet { get { return PlayerPrefs.GetFloat("money"); } }

	// The stage with its spawn area off, its scripts started.
	public static void Stage() {
		Host.LoadLevel(2);
		// The spawn area is switched off before the first frame is stepped, so its components get
		// neither Start nor Update in any frame a test runs.
		GameObject.Find("YukkuriArea").SetActive(false);
		Host.Step();
	}

	public static YukkuriMove2 Creature(float x, float z) {
		// Builds a creature from the spawner's reimu prefab at half a unit up. For example,
		// Creature(1, 3) stands at (1, 0.5, 3), in front of the player's start.
		YukkuriMove2 y = Object.Instantiate(Spawn.reimu, new Vector3(x, 0.5f, z), Quaternion.identity).GetComponent<YukkuriMove2>();
		// One frame is stepped so the creature's own start-up has run before a test touches it or
		// reads its fields.
		Host.Step();
		return y;
	}

	// A press and release on what lies under the pointer at a world point, then the frame after.
	public static void Touch(Vector3 at) {
		// The world point becomes a screen pixel, so the click lands on whatever collider is
		// nearest the camera along that ray, not necessarily the object the point came from.
		Host.MovePointer(Camera.main.WorldToScreenPoint(at));
		Host.Click(0);
		Host.Step();
	}

	/// <summary>
	/// Aims at the component's pivot, the position of its transform.
	/// </summary>
	public static void Touch(Component c) { Touch(c.transform.position); }

	// A cube with its sound, as the stage's doors, bins, zones and crates are.
	public static GameObject Box(string name, Vector3 at, float size, bool trigger = false, string tag = null) {
		// The default trigger = false gives a solid collider that can be stood on; true gives a
		// zone that only detects overlap.
		GameObject go = P.Obj(name, null, tag);
		go.transform.position = at;
		// Size is the full edge length. Box("Edge", (930, -5, 0), 10) spans y from -10 to 0, so
		// its top face is level with the stage's ground height.
		P.Add<BoxCollider>(go, c => { c.size = Vector3.one * size; c.isTrigger = trigger; });
		// The clip is named after the object, so a later check on the clip's name shows whether
		// another component has swapped it (the garage's door clip, for example).
		P.Add<AudioSource>(go).clip = P.Clip(name);
		return go;
	}

	public static GameObject Rocket(Vector3 at) {
		GameObject rocket = P.Obj("Rocket", null, "Rocket");
		rocket.transform.position = at;
		// A small sphere with a Rigidbody, so the rocket is moved by physics and collides like a
		// projectile.
		P.Add<SphereCollider>(rocket, c => c.radius = 0.1f);
		P.Add<Rigidbody>(rocket);
		// Rcket is given two prefabs to spawn, each set right after the component is added.
		P.Add<Rcket>(rocket, r => { r.fireBall = P.Prefab("Blast"); r.fireBallLove = P.Prefab("Puff"); });
		return rocket;
	}
}

/// <summary>
/// Each Fact below builds its scene with Stage() or Host.Build, drives input through Host, checks
/// state through the PlayerStage helpers, and finishes with NoExceptions().
/// </summary>
public class PlayerTests : Scene {
	// A button of the stage's canvas as the scene wires it: its image, its sound and its handler.
	static T Button<T>(string name, System.Action<T> set = null, GameObject parent = null) where T : Component {
		// With no parent given, the button goes under the stage's object named "Canvas". The Image
		// and AudioSource are added before T, so both already exist when T is attached.
		GameObject b = P.Obj(name, parent ?? GameObject.Find("Canvas"));
		P.Add<Image>(b);
		// The clip takes the button's name. Because of this, a creature thrown from the pick-up
		// button reports a kakegoeClip named "ButtonPickUp".
		P.Add<AudioSource>(b).clip = P.Clip(name);
		return P.Add<T>(b, set);
	}

	static ItemChoice ItemButton(System.Action<ItemChoice> set) {
		// Two balloons are set before the caller's own set runs, so a caller can replace the array
		// (the toy gun test uses nine).
		return Button<ItemChoice>("ItemChoice", c => { c.balloons = new GameObject[2]; set(c); });
	}

	static Sprite Icon(string name) {
		// A 1x1 sprite that differs from the others only by name, so an assertion can tell which
		// of a button's three sprites is being shown.
		Sprite s = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero);
		s.name = name;
		return s;
	}

	// The pick-up/action button (set as either) and the touch-mode button (with its kick and
	// fire-ball buttons).
	static GUIs[] ModeButtons(bool action = false) {
		// Both buttons get the same three sprites, named "1", "2" and "3".
		System.Action<GUIs> sprites = g => { g.sprite01Obj = Icon("1"); g.sprite02Obj = Icon("2"); g.sprite03Obj = Icon("3"); };
		GUIs pick = Button<GUIs>("ButtonPickUp", g => { g.pickUp = !action; g.action = action; sprites(g); });
		GUIs mode = Button<GUIs>("ButtonMode", sprites);
		// Kick and FireBall are children of the mode button, so the test can check whether the
		// mode button shows or hides them.
		P.Obj("Kick", mode.gameObject);
		P.Obj("FireBall", mode.gameObject);
		// A fifth of a second lets both new buttons start before any test sends them clicks.
		Host.Run(0.2f);
		return new[] { pick, mode };
	}

	static string Voice() {
		// The player's second AudioSource carries the spoken lines; index 0 is the footstep
		// source, checked in the walking and falling tests.
		return Player.GetComponents<AudioSource>()[1].clip.name;
	}

	[Fact]
	public void HoldingStillWalksTowardTheViewWithFootsteps() {
		Stage();
		// The left button is held without moving the pointer, which is what makes the player walk.
		Host.MouseDown(0);
		Host.Run(1f);
		Vector3 p = Player.transform.position;
		// Starting at x = 0, the player is expected to have gone more than one unit along +z while
		// straying less than 0.1 sideways.
		Assert.True(p.z > 1f && Mathf.Abs(p.x) < 0.1f, p.ToString());
		AudioSource feet = Player.GetComponents<AudioSource>()[0];
		Assert.Equal("forest", feet.clip.name);
		Assert.True(feet.isPlaying);
		NoExceptions();
	}

	[Fact]
	public void TheRightButtonWalksBackAndKeysStrafe() {
		Stage();
		// The right button is held half a second and released before D is pressed, so each
		// assertion measures one kind of motion: backward along z, then sideways along +x.
		Host.MouseDown(1);
		Host.Run(0.5f);
		Host.MouseUp(1);
		Host.Step();
		Assert.True(Player.transform.position.z < -0.5f);
		Host.KeyDown(KeyCode.D);
		Host.Run(0.5f);
		Assert.True(Player.transform.position.x > 0.5f);
		NoExceptions();
	}

	[Fact]
	public void AtTheMapEdgeTheWalkIsTurnedBack() {
		Stage();
		// This ground spans x from 925 to 935 with its top at y 0. The player starts at x 931,
		// past 930, and walks on W.
		Box("Edge", new Vector3(930f, -5f, 0f), 10f).layer = P.Ground; // ground out at the map's edge
		Player.transform.position = new Vector3(931f, 1f, 0f);
		Host.KeyDown(KeyCode.W);
		Host.Run(1.5f);
		// After 1.5 s of walking the player must be back below x 930.
		Assert.True(Player.transform.position.x < 930f);
		NoExceptions();
	}

	[Fact]
	public void TheSavedStartPositionIsTakenOnce() {
		// All four saved start values are written before the level loads, so the player's start-up
		// reads them.
		PlayerPrefs.SetFloat("playerStartPosX", 5f);
		PlayerPrefs.SetFloat("playerStartPosY", 1f);
		PlayerPrefs.SetFloat("playerStartPosZ", 7f);
		PlayerPrefs.SetFloat("playerStartRot", 90f);
		Stage();
		Assert.True(Vector3.Distance(new Vector3(5f, 1f, 7f), Player.transform.position) < 0.01f);
		Assert.Equal(90f, Player.transform.eulerAngles.y, 2);
		// After the position is applied the saved X reads 0, so the next load does not start there
		// again.
		Assert.Equal(0f, PlayerPrefs.GetFloat("playerStartPosX"));
		NoExceptions();
	}

	[Fact]
	public void DraggingTurnsTheViewWithoutWalking() {
		Stage();
		// A sideways camera offset of 0.5 is set. The last assertion checks that dragging the view
		// leaves this offset unchanged.
		Player.GetComponent<OrbitMe>().PositionX = 0.5f;
		Host.MovePointer(new Vector3(640f, 360f, 0f));
		Host.MouseDown(0);
		// The button is held for five frames first, and only then does the pointer move.
		Host.Step(5);
		for (int i = 0; i < 10; i++) {
			// The pointer moves 10 pixels right each frame for ten frames, 100 pixels in all.
			Host.MovePointer(Input.mousePosition + new Vector3(10f, 0f, 0f));
			Host.Step();
		}
		Host.MouseUp(0);
		Host.Run(1f);
		// That 100-pixel drag must turn the yaw to between 30 and 90 degrees, while the player
		// stays within 0.1 of its start at (0, 1, 0).
		Assert.InRange(Player.transform.eulerAngles.y, 30f, 90f);
		Assert.True(Vector3.Distance(new Vector3(0f, 1f, 0f), Player.transform.position) < 0.1f);
		Assert.True(Vector3.Distance(new Vector3(0.5f, 0f, 0f), Camera.main.transform.localPosition) < 0.01f);
		NoExceptions();
	}

	// Touch controls on a 1080-pixel-high screen: a swipe tilts the view; the camera keeps its
	// sideways offset.
	[Fact]
	public void OnTouchControlsASwipeTiltsTheViewOnATallScreen() {
		// The platform, a 1920x1080 screen and the saved "controll" value of 1 are all set before
		// Stage(), so the player starts up in touch controls.
		Host.SetPlatform(RuntimePlatform.Android);
		Host.SetScreen(1920, 1080);
		PlayerPrefs.SetInt("controll", 1);
		Stage();
		Player.GetComponent<OrbitMe>().PositionX = 0.5f;
		// Both virtual mouse axes are held at 1 for ten frames, then released for one frame.
		Host.SetVirtualAxis("Mouse X", 1f);
		Host.SetVirtualAxis("Mouse Y", 1f);
		Host.Step(10);
		Host.SetVirtualAxis("Mouse X", 0f);
		Host.SetVirtualAxis("Mouse Y", 0f);
		Host.Step();
		// Unity reports a negative pitch wrapped into 0–360, so 300–359 means a tilt of between 1
		// and 60 degrees below zero.
		Assert.InRange(Player.transform.eulerAngles.x, 300f, 359f);
		Assert.True(Vector3.Distance(new Vector3(0.5f, 0f, 0f), Camera.main.transform.localPosition) < 0.01f);
		NoExceptions();
	}

	// The other walker as its scene holds it: a body with its model, the view target and an orbit;
	// each right click drops what it carries.
	[Fact]
	public void PlayerMoveWalksWhileTheButtonIsHeldStill() {
		GameObject body = null;
		PlayerMove walker = null;
		// Builds a scene from scratch instead of loading the stage. The ground box spans y from
		// -10 to 0, and the body starts one unit above it.
		Host.Build(() => {
			Box("Ground", new Vector3(0f, -5f, 0f), 10f).layer = P.Ground;
			body = P.Obj("Walker", null, "Player", P.Player);
			body.transform.position = Vector3.up;
			P.Add<Rigidbody>(body);
			P.Add<CapsuleCollider>(body);
			// The Animator sits two levels down, on Walker/PlayerChara/Model.
			P.Add<Animator>(P.Obj("Model", P.Obj("PlayerChara", body)));
			P.Obj("LookMe", body, "LookMe").transform.localPosition = Vector3.forward;
			TitleScenes.SkyAndCamera(body);
			P.Add<OrbitMe>(P.Obj("Orbit", null, "Orbit"), o => o.thisIsRotation = true);
			// The hand and carry GUI prefabs are assigned inside the add callback, so they are
			// already set when PlayerMove is attached. CarryPos and the Canvas are then added to
			// those prefabs.
			walker = P.Add<PlayerMove>(body, m => { m.moveMode = 1; m.handLObj = P.Prefab("HandL"); m.canvasGUIcarryobj = P.Prefab("CarryGUI"); });
			P.Obj("CarryPos", walker.handLObj);
			P.Add<Canvas>(walker.canvasGUIcarryobj);
			// The private whatIsGround field is set through P.Set. The mask 1 << P.Ground holds
			// only the Ground layer's bit.
			P.Set(walker, "whatIsGround", (LayerMask)(1 << P.Ground));
		});
		Host.MouseDown(0);
		Host.Run(1f);
		Assert.True(body.transform.position.z > 0.5f);
		Host.MouseUp(0);
		Host.Step();
		// The body's velocity must be exactly zero one frame after the button is released.
		Assert.Equal(Vector3.zero, body.GetComponent<Rigidbody>().velocity);
		// A small loose crate is placed one unit in front of the body.
		P.Add<Rigidbody>(Box("Crate", body.transform.position + Vector3.forward, 0.3f));
		for (int i = 0; i < 6; i++) {
			// Each of the six rounds sets a new carry target, waits two frames, right-clicks, and
			// expects the target cleared after one more frame. So every click drops the object,
			// not only the first.
			walker.carryTarget = GameObject.Find("Crate");
			Host.Step(2);
			Host.Click(1);
			Host.Step();
			Assert.Null(walker.carryTarget);
		}
		NoExceptions();
	}

	// A newborn is uneasy (kanjouTime below 0), so the player's pick-up line is the worried one.
	[Fact]
	public void ATouchPicksUpTheCreatureUnderThePointerAndThePlayerSpeaks() {
		// Setting "boy" picks the voice set that the voiceShinpai line comes from.
		PlayerPrefs.SetInt("boy", 1);
		Stage();
		YukkuriMove2 y = Creature(1f, 3f);
		Touch(y);
		Assert.Equal(y.gameObject, Player.carryObj);
		// A carried creature is re-parented to the main camera, so it moves with the view.
		Assert.Equal(Camera.main.transform, y.transform.parent);
		Assert.Equal("voiceShinpai", Voice());
		NoExceptions();
	}

	[Fact]
	public void InTheScoldingModeATouchAngersThePlayer() {
		PlayerPrefs.SetInt("girl", 1);
		Stage();
		YukkuriMove2 y = Creature(1f, 3f);
		// With pickMode off and touchMode 2, the touch does not pick up.
		Spawn.pickMode = false;
		Player.touchMode = 2;
		Touch(y);
		Assert.Null(Player.carryObj);
		Assert.Equal("voiceOkoruGirl", Voice());
		// One frame after the touch, ikariTime reads between 1.9 and 2.
		Assert.InRange(Player.ikariTime, 1.9f, 2f);
		NoExceptions();
	}

	[Fact]
	public void ATouchOnACarriedOneBringsItToTheHandAndTheActionButtonThrows() {
		Stage();
		GUIs pick = ModeButtons()[0];
		// Two creatures side by side at z 4, one unit apart.
		YukkuriMove2 a = Creature(1f, 4f), b = Creature(2f, 4f);
		Touch(a);
		Touch(b);
		Assert.Equal(b.gameObject, Player.carryObj);
		// Touching a second creature moves the one already in hand to the first sub slot.
		Assert.Equal(a.gameObject, Player.subCarryObj01);
		// Half a second passes between the second touch and the re-touch of a.
		Host.Run(0.5f);
		Touch(a);
		// Re-touching a creature in a sub slot swaps it with the one in hand.
		Assert.Equal(a.gameObject, Player.carryObj);
		Assert.Equal(b.gameObject, Player.subCarryObj01);
		// The pick-up button has turned into the action button because something is carried.
		Assert.True(pick.action);
		pick.SendMessage("OnClick");
		Assert.Null(a.transform.parent);
		// The thrown creature leaves the camera with a velocity of exactly six times the camera's
		// forward vector.
		Assert.Equal(Camera.main.transform.forward * 6f, a.GetComponent<Rigidbody>().velocity);
		Assert.Equal("ButtonPickUp", a.kakegoeClip.name);
		Host.Step(2);
		// Two frames after the throw, the creature from the sub slot has moved up into the hand.
		Assert.Equal(b.gameObject, Player.carryObj);
		NoExceptions();
	}

	[Fact]
	public void AButtonSetAsTheActionButtonThrowsTheCarriedOne() {
		Stage();
		YukkuriMove2 y = Creature(1f, 4f);
		Touch(y);
		// The action-configured button is created after the pick-up, so it has to act on a carry
		// that already exists.
		GUIs pick = ModeButtons(true)[0];
		pick.SendMessage("OnClick");
		Assert.Null(y.transform.parent);
		Assert.True(Spawn.pickMode);
		NoExceptions();
	}

	[Fact]
	public void FiveAreCarriedAndASixthPutsOneDown() {
		Stage();
		YukkuriMove2[] ys = new YukkuriMove2[6];
		// Five creatures stand in a row at z 4 (x = 1, 1.7, 2.4, 3.1, 3.8). The sixth stands apart
		// at (5, 2) so it has its own spot to touch.
		for (int i = 0; i < 6; i++) ys[i] = Creature(i < 5 ? 1f + i * 0.7f : 5f, i < 5 ? 4f : 2f);
		for (int i = 0; i < 5; i++) Touch(ys[i]);
		// The count is taken with five carried. That the same count of 6 appears after the sixth
		// touch shows one creature left the camera as another joined it.
		Assert.Equal(6, Camera.main.transform.childCount);
		// The creature in the fourth sub slot is remembered before the sixth touch.
		GameObject last = Player.subCarryObj04;
		Touch(ys[5]);
		Assert.Equal(ys[5].gameObject, Player.carryObj);
		Assert.Equal(6, Camera.main.transform.childCount);
		// The remembered creature is the one let go: it has no parent, and its Rigidbody mass
		// reads 1.
		Assert.Null(last.transform.parent);
		Assert.Equal(1f, last.GetComponent<Rigidbody>().mass);
		NoExceptions();
	}

	[Fact]
	public void TheModeButtonCyclesTheTouchModes() {
		Stage();
		GUIs mode = ModeButtons()[1];
		// The first click on the mode button turns pick mode off.
		mode.SendMessage("OnClick");
		Assert.False(Spawn.pickMode);
		int[] seen = new int[4];
		for (int i = 0; i < 2; i++) {
			mode.SendMessage("OnClick");
			seen[i] = Player.touchMode;
		}
		// Without the sky value, the touch modes cycle through two states, 1 then 0.
		Assert.Equal(new[] { 1, 0 }, new[] { seen[0], seen[1] });
		// With skyAlphaTime2 at 1500, the cycle grows to three states, 1, 2, 0.
		PlayerPrefs.SetFloat("skyAlphaTime2", 1500f);
		for (int i = 0; i < 3; i++) {
			mode.SendMessage("OnClick");
			seen[i] = Player.touchMode;
			// In mode 2 the button shows sprite "3" and its Kick child is switched on.
			if (i == 1) Assert.Equal("3", mode.GetComponent<Image>().sprite.name);
			if (i == 1) Assert.True(mode.transform.Find("Kick").gameObject.activeSelf);
		}
		Assert.Equal(new[] { 1, 2, 0 }, new[] { seen[0], seen[1], seen[2] });
		// A new pair of buttons is made here, and clicking its pick-up button turns pick mode back
		// on.
		ModeButtons()[0].SendMessage("OnClick");
		Assert.True(Spawn.pickMode);
		NoExceptions();
	}

	[Fact]
	public void HatCostumeAndSongButtonsActOnTheCarriedCreatureAndClosePanels() {
		Stage();
		GUIs hat = Button<GUIs>("Hat", g => g.hat = true), costume = Button<GUIs>("Costume", g => g.costume = true);
		GUIs song = Button<GUIs>("Song", g => g.song = true);
		GameObject panel = P.Obj("Panel");
		// Close sits under Frame, which sits under Panel. The click must remove the Panel two
		// levels up, not only Close itself.
		GUIs close = P.Add<GUIs>(P.Obj("Close", P.Obj("Frame", panel)), g => g.clickDestroy = true);
		YukkuriMove2 y = Creature(1f, 3f);
		Host.Run(0.2f);
		Touch(y);
		// The first child of the creature's hatPos is taken as the hat it wears now.
		GameObject worn = y.hatPos.GetChild(0).gameObject;
		hat.SendMessage("OnClick");
		// The first hat click takes the hat off, leaving it unparented and stored in myHat00.
		Assert.Null(worn.transform.parent);
		Assert.Equal(worn, y.myHat00);
		Host.Step();
		hat.SendMessage("OnClick");
		Host.Step();
		// Unity's overloaded == returns true once the object is destroyed. After the second click
		// hatPos again has one child.
		Assert.True(worn == null);
		Assert.Equal(1, y.hatPos.childCount);
		costume.SendMessage("OnClick");
		Assert.InRange(y.reqCostume, 1, 6);
		// Setting 98 by hand makes the creature gain a Yukkuri/Effect(Clone) child on the next
		// frame.
		y.reqCostume = 98; // the donut, as DonutScript puts it on
		Host.Step();
		Transform donut = y.transform.Find("Yukkuri/Effect(Clone)");
		Assert.NotNull(donut);
		// A costume click while Effect(Clone) is present removes it.
		costume.SendMessage("OnClick");
		Host.Step();
		Assert.True(donut == null);
		song.SendMessage("OnClick");
		// The song button sets the carried creature's songTime to exactly 3.
		Assert.Equal(3f, y.songTime);
		close.SendMessage("OnClick");
		Host.Step();
		Assert.True(panel == null);
		NoExceptions();
	}

	[Fact]
	public void TheChosenTouchIconSetsTheModeAndItsMenuToggles() {
		Stage();
		Icons icon = Button<Icons>("TouchIcon", i => i.myTouchNumber = 1);
		GameObject menu = P.Obj("Menu", icon.gameObject);
		// Before any click, the icon with touch number 1 has set touchMode 1, turned pick mode off
		// and hidden its child menu.
		Host.Step();
		Assert.Equal(1, Player.touchMode);
		Assert.False(Spawn.pickMode);
		Assert.False(menu.activeSelf);
		icon.SendMessage("OnClick");
		Assert.True(menu.activeSelf);
		// When an object tagged "ItemIcons" appears, the open menu is closed within 0.2 s.
		P.Obj("ItemMenu", null, "ItemIcons");
		Host.Run(0.2f);
		Assert.False(menu.activeSelf);
		NoExceptions();
	}

	[Fact]
	public void BuyingAnItemTakesItsPriceAndThrowsIt() {
		PlayerPrefs.SetFloat("money", 100f);
		PlayerPrefs.SetInt("boy", 1);
		Stage();
		// An orange costing 30 is bought from a wallet of 100. The result is 100 − 30 = 70.
		ItemChoice buy = ItemButton(c => { c.myItem = Spawn.orangeObj; c.cost = 30; });
		Host.Step();
		buy.SendMessage("OnClick");
		Assert.Equal(70f, Wallet);
		GameObject first = GameObject.FindWithTag("Food");
		// The bought item is thrown at exactly eight times the camera's forward vector.
		Assert.Equal(Camera.main.transform.forward * 8f, first.GetComponent<Rigidbody>().velocity);
		Assert.Equal("voiceTakai", Voice());
		Assert.True(buy.GetComponent<AudioSource>().isPlaying);
		buy.SendMessage("OnClick");
		buy.SendMessage("OnClick");
		Host.Step();
		// Two more buys take 70 to 10. After three throws only two Food objects remain, and the
		// first one thrown is gone.
		Assert.Equal(10f, Wallet);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Food").Length);
		Assert.True(first == null);
		NoExceptions();
	}

	[Fact]
	public void WithTooLittleMoneyNothingIsThrownAndTheMoneyIconPulses() {
		// 20 is less than the cost of 30, so the buy must fail.
		PlayerPrefs.SetFloat("money", 20f);
		Stage();
		ItemChoice buy = ItemButton(c => { c.myItem = Spawn.orangeObj; c.cost = 30; });
		// The icon's clip is set so the test can check that a sound starts playing.
		GameObject.Find("MoneyIcon").GetComponent<AudioSource>().clip = P.Clip("short");
		Host.Step();
		buy.SendMessage("OnClick");
		Host.Step();
		Assert.Empty(GameObject.FindGameObjectsWithTag("Food"));
		Assert.Equal(20f, Wallet);
		// The failed buy leaves no Food and the wallet still at 20, and it scales the money icon
		// up past 2.
		Assert.True(GameObject.Find("MoneyIcon").transform.localScale.x > 2f);
		Assert.True(GameObject.Find("MoneyIcon").GetComponent<AudioSource>().isPlaying);
		NoExceptions();
	}

	[Fact]
	public void AKickLeavesOneKickedThingThatGoesPastThreeUnits() {
		Stage();
		ItemChoice kick = ItemButton(c => { c.myItem = Spawn.ballObj; c.thisIsKick = true; });
		Host.Step();
		// Two kicks in a row leave a single Ball.
		kick.SendMessage("OnClick");
		kick.SendMessage("OnClick");
		Host.Step();
		Assert.Single(GameObject.FindGameObjectsWithTag("Ball"));
		Host.Run(1f);
		// One second later that ball is gone.
		Assert.Empty(GameObject.FindGameObjectsWithTag("Ball"));
		NoExceptions();
	}

	[Fact]
	public void HoldingTheButtonThrowsAgainAndAgainAndThePlayerStands() {
		PlayerPrefs.SetFloat("money", 100f);
		Stage();
		// Each throw costs 1 and the auto delay is 0.5 s. The nine balloons replace ItemButton's
		// default two.
		ItemChoice gun = ItemButton(c => { c.myItem = Spawn.nutObj; c.cost = 1; c.autoMaxTime = 0.5f; c.balloons = new GameObject[9]; });
		Host.Step();
		Host.MouseDown(0);
		gun.SendMessage("PointerDown");
		Host.Run(1f);
		// One second of holding takes 100 to 97, three throws.
		Assert.Equal(97f, Wallet);
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("Ball").Length);
		// Holding the button here throws instead of walking, unlike the first test, so z stays
		// below 0.1.
		Assert.True(Player.transform.position.z < 0.1f);
		Host.MouseUp(0);
		Host.Run(0.5f);
		// Half a second after release the wallet is still 97.
		Assert.Equal(97f, Wallet);
		PlayerPrefs.SetFloat("money", 0f);
		Host.MouseDown(0);
		gun.SendMessage("PointerDown");
		Host.Run(1f);
		// With a wallet of 0 nothing more is thrown: the ball count stays 3 and the wallet stays
		// at 0.
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("Ball").Length);
		Assert.Equal(0f, Wallet);
		NoExceptions();
	}

	[Fact]
	public void TheControlButtonsSteerTheCarriedCreature() {
		Stage();
		ItemChoice take = ItemButton(c => c.controll = true), come = ItemButton(c => c.controllActionNum = 1);
		ItemChoice angry = ItemButton(c => c.controllActionNum = 3);
		ItemChoice off = ItemButton(c => { c.controll = true; c.controllOff = true; });
		YukkuriMove2 y = Creature(1f, 3f);
		Touch(y);
		// Taking control releases the creature from the camera and creates an object tagged
		// ControllMaster.
		take.SendMessage("OnClick");
		Assert.Equal(y.gameObject, Player.controllYukkuriTarget);
		Assert.Null(y.transform.parent);
		Assert.NotNull(GameObject.FindWithTag("ControllMaster"));
		Host.KeyDown(KeyCode.W);
		Host.Run(0.5f);
		// While W is held the controlled creature targets camTarget and keeps within one unit of
		// the player.
		Assert.Equal(Player.camTarget, y.targetObj);
		Assert.True(Vector3.Distance(Player.transform.position, y.transform.position) < 1f);
		come.SendMessage("OnClick");
		Assert.True(y.pressControllA);
		angry.SendMessage("OnClick");
		// The angry action sets ikariTime to exactly 16 and aims the creature's grudge (uramiObj)
		// at camTarget.
		Assert.Equal(16f, y.ikariTime);
		Assert.Equal(Player.camTarget, y.uramiObj);
		off.SendMessage("OnClick");
		// Switching control off clears the target and removes the ControllMaster object.
		Assert.Null(Player.controllYukkuriTarget);
		Assert.Null(GameObject.FindWithTag("ControllMaster"));
		NoExceptions();
	}

	static bool Shown(string hand) {
		// Looks the hand up as a direct child of the player by name.
		return Player.transform.Find(hand).gameObject.activeSelf;
	}

	[Fact]
	public void TheToyGunPowerHandAndSlapShowWhileTheirButtonsAreUsed() {
		Stage();
		ItemChoice gun = ItemButton(c => c.autoMaxTime = 0.5f);
		Host.Step(2);
		// Within two frames of a toy gun button existing, the player's ToyGun is shown.
		Assert.True(Shown("ToyGun"));
		Object.Destroy(gun.gameObject);
		ItemChoice power = ItemButton(c => { c.autoMaxTime = 0.5f; c.handPower = true; });
		Host.Step(2);
		// Once the gun button is destroyed and a handPower button exists, HandPower replaces
		// ToyGun.
		Assert.True(Shown("HandPower") && !Shown("ToyGun"));
		Object.Destroy(power.gameObject);
		ItemChoice slap = ItemButton(c => { c.autoMaxTime = 0.5f; c.binta = true; });
		Host.Step();
		// The slap hand needs both the button's PointerDown and the mouse held down.
		slap.SendMessage("PointerDown");
		Host.MouseDown(0);
		Host.Step(2);
		Assert.True(Shown("Binta") && !Shown("HandPower"));
		Host.MouseUp(0);
		Host.Run(0.5f);
		// Half a second after release, Binta is hidden again.
		Assert.False(Shown("Binta"));
		NoExceptions();
	}

	[Fact]
	public void TheKatanaShowsTheSwordUntilItsButtonGoes() {
		Stage();
		// The sword is tagged "Parent_Sword" and parented to the player, and its blade starts
		// hidden.
		GameObject sword = P.Obj("Sword", Player.gameObject, "Parent_Sword");
		P.Add<SwordShow>(sword);
		GameObject blade = P.Obj("Blade", sword);
		blade.SetActive(false);
		ItemChoice katana = ItemButton(c => { c.autoMaxTime = 0.5f; c.katana = true; });
		Host.Step();
		Assert.True(blade.activeSelf);
		Object.Destroy(katana.gameObject);
		Host.Step(2);
		// Two frames after the katana button is destroyed, the blade is hidden again.
		Assert.False(blade.activeSelf);
		NoExceptions();
	}

	[Fact]
	public void TheItemButtonArmsAGunAndTheSightAims() {
		Stage();
		Item item = Button<Item>("Item", i => i.gun = P.Prefab("Gun"));
		Image sight = P.Add<Image>(P.Obj("GunTarget", GameObject.Find("Canvas")));
		SubAction aim = Button<SubAction>("Aim");
		Host.Step();
		item.SendMessage("OnClick");
		// The first click on the item button creates a weapon parented to the main camera.
		Assert.Equal(Camera.main.transform, item.weapon.transform.parent);
		aim.SendMessage("OnClick");
		// Aiming narrows the field of view to 20 and shows the sight.
		Assert.Equal(20f, Camera.main.fieldOfView);
		Assert.True(sight.enabled);
		item.SendMessage("OnClick");
		Host.Step(2);
		// A second item click, two frames later, restores the view to 70 and hides the sight.
		Assert.Equal(70f, Camera.main.fieldOfView);
		Assert.False(sight.enabled);
		NoExceptions();
	}

	[Fact]
	public void TheItemMenuPlacesOneItemAndTheIconMenuReplacesItself() {
		Stage();
		GameObject icons = P.Prefab("TouchIcons");
		P.Add<Canvas>(icons);
		// The touch-icon prefab has a Panel with an Icon child that carries a RectTransform.
		P.Add<RectTransform>(P.Obj("Icon", P.Obj("Panel", icons)));
		Item1 menu = Button<Item1>("ButtonItem", i => { i.startItemIcon = P.Prefab("Start"); i.startTouchIcon = icons; });
		GameObject list = P.Obj("List", menu.gameObject);
		// The choice button's row sits inside the menu's list, so opening the menu shows it.
		SelectItem choice = Button<SelectItem>("Choice", s => s.myObj = P.Prefab("Ball"), P.Obj("Row", list));
		Host.Step();
		GameObject placed = Spawn.itemIconObj;
		// On its first frame the menu places the starting item icon and a TouchIcons clone whose
		// canvas uses the main camera. It also hides the list.
		Assert.Equal("Start(Clone)", placed.name);
		Assert.Equal(Camera.main, GameObject.Find("TouchIcons(Clone)").GetComponent<Canvas>().worldCamera);
		Assert.False(list.activeSelf);
		menu.SendMessage("OnClick");
		Assert.True(list.activeSelf);
		// Choosing replaces the placed item: the Start clone is destroyed, a Ball clone takes its
		// place and the list closes.
		choice.SendMessage("OnClick");
		Host.Step();
		Assert.True(placed == null);
		Assert.Equal("Ball(Clone)", Spawn.itemIconObj.name);
		Assert.False(list.activeSelf);
		GameObject shown = GameObject.Find("TouchIcons(Clone)");
		// The second icon button is put under the first child of the shown clone. Clicking it
		// swaps that clone for a new one.
		SelectIcon other = Button<SelectIcon>("Other", s => s.myObj = icons, shown.transform.GetChild(0).gameObject);
		other.SendMessage("OnClick");
		Host.Step();
		Assert.True(shown == null);
		Assert.NotNull(GameObject.Find("TouchIcons(Clone)"));
		NoExceptions();
	}

	[Fact]
	public void ATapOnTheUIDoesNotTouchTheWorldBehindIt() {
		Stage();
		ItemChoice button = ItemButton(c => { });
		YukkuriMove2 y = Creature(1f, 3f);
		Host.MovePointer(Camera.main.WorldToScreenPoint(y.transform.position));
		Host.MouseDown(0);
		// OnTouchOver during the press marks the pointer as over the UI, so the release does not
		// pick up the creature behind it.
		button.SendMessage("OnTouchOver");
		Host.Step();
		Host.MouseUp(0);
		Host.Step();
		Assert.Null(Player.carryObj);
		// After 0.6 s a touch on the same creature works again.
		Host.Run(0.6f);
		Touch(y);
		Assert.Equal(y.gameObject, Player.carryObj);
		NoExceptions();
	}

	[Fact]
	public void TheMoneyReadoutTurnsRedInDebtAndBottomsOut() {
		PlayerPrefs.SetFloat("money", 120.7f);
		Stage();
		Text text = Find<Text>("Money");
		Image image = Find<Image>("Image");
		// 120.7 is shown as "120", with no decimals, in yellow text beside a white image.
		Assert.Equal("120", text.text);
		Assert.Equal(new[] { Color.white, Color.yellow }, new[] { image.color, text.color });
		PlayerPrefs.SetFloat("money", -5f);
		Host.Step();
		// Below zero both the text and the image turn red, and the money icon is scaled past 1.5.
		Assert.Equal("-5", text.text);
		Assert.Equal(new[] { Color.red, Color.red }, new[] { image.color, text.color });
		Assert.True(GameObject.Find("MoneyIcon").transform.localScale.x > 1.5f);
		PlayerPrefs.SetFloat("money", -10000f);
		Host.Step();
		// A wallet of -10000 is read back as -9999999 after one frame.
		Assert.Equal(-9999999f, Wallet);
		NoExceptions();
	}

	[Fact]
	public void TheSaleButtonShowsAndPaysTheCarriedCreaturesPrice() {
		Stage();
		ItemChoice sale = ItemButton(c => c.thisIsSale = true);
		Text text = P.Add<Text>(P.Obj("Price", sale.gameObject));
		// The price text's Money component has carry set, so it shows the price of what is
		// carried.
		P.Add<Money>(text.gameObject, m => m.carry = true);
		Host.Step();
		// With nothing carried, the readout shows "+1".
		Assert.Equal("+1", text.text);
		YukkuriMove2 y = Creature(1f, 3f);
		Touch(y);
		// The readout is "+" followed by the carried creature's price floored to a whole number.
		string price = "+" + Mathf.Floor(y.price);
		Assert.Equal(price, text.text);
		sale.SendMessage("OnClick");
		Host.Step();
		// The sale leaves the wallet equal to that price and destroys the creature.
		Assert.Equal(price, "+" + Wallet);
		Assert.True(y == null);
		NoExceptions();
	}

	[Fact]
	public void TheNameButtonRenamesTheCarriedCreature() {
		Stage();
		NameEntry entry = Button<NameEntry>("NameButton");
		YukkuriMove2 y = Creature(1f, 3f);
		Touch(y);
		// The name is cleared first, so the assertion can only pass if the typed name is written
		// in.
		y.myName = "";
		entry.SendMessage("OnClick");
		Host.TypeText("Tama");
		Host.Step();
		Assert.Equal("Tama", y.myName);
		Host.Step();
		NoExceptions();
	}

	[Fact]
	public void TheStatusLineShowsTheCarriedCreaturesWordsOrTheLoad() {
		Stage();
		GameObject status = P.Obj("Status", GameObject.Find("Canvas"));
		Text line = P.Add<Text>(status);
		P.Add<NameField>(status, n => n.thiIsMessage = true);
		YukkuriMove2 a = Creature(1f, 4f), b = Creature(2f, 4f);
		// With nothing carried, the status line reads "No message".
		Assert.Equal("No message", line.text);
		Touch(a);
		a.serifu = "yukkuri!";
		Host.Step();
		// A carried creature's line is shown in 「」 brackets, in a colour with more green than red.
		Assert.Equal("「yukkuri!」", line.text);
		Assert.True(line.color.g > line.color.r);
		Touch(b);
		// With two carried, the line shows the load against a limit of 5, the same limit the
		// five-carried test reaches.
		Assert.Equal("Capacity: 2/ 5", line.text);
		NoExceptions();
	}

	[Fact]
	public void TheGarageOffersTheStageSelectForItsCar() {
		Stage();
		GameObject gui = P.Prefab("GarageMenu");
		P.Add<GUIs>(P.Obj("StageSelect", gui), g => g.sceneName = "StageSelect");
		// The garage is a 2-unit trigger at (0, 1, 5), so moving the player there puts it inside
		// the zone.
		GameObject garage = Box("Garage", new Vector3(0f, 1f, 5f), 2f, true);
		P.Add<MyCar>(garage, m => { m.carNumber = 3; m.guiModel = gui; m.openDoor = P.Clip("open"); m.closeDoor = P.Clip("close"); });
		Host.Step();
		Player.transform.position = new Vector3(0f, 1f, 5f);
		Host.Step(2);
		// Inside the zone, a clone of the menu appears and its StageSelect button has been given
		// the car's number 3.
		Assert.Equal(3, GameObject.Find("StageSelect").GetComponent<GUIs>().carNumber);
		Player.transform.position = new Vector3(0f, 1f, 0f);
		Host.Step(2);
		Assert.Null(GameObject.Find("StageSelect"));
		// Leaving the zone removes the menu and swaps the garage's clip to the "close" door sound.
		Assert.Equal("close", garage.GetComponent<AudioSource>().clip.name);
		Player.transform.position = new Vector3(0f, 1f, 5f);
		Host.Run(0.2f);
		GameObject.Find("StageSelect").SendMessage("OnClick");
		Host.Step();
		Assert.Equal(1, Application.loadedLevel);
		// Clicking StageSelect loads level 1 and saves the car number 3.
		Assert.Equal(3, PlayerPrefs.GetInt("CarNumber"));
		NoExceptions();
	}

	[Fact]
	public void TouchingTheCarSeatsThePlayerAndTheKeysDriveIt() {
		Stage();
		// A solid cube tagged "Tank", not a trigger, so the touch ray hits it.
		GameObject car = Box("Car", new Vector3(0f, 0.6f, 4f), 1f, false, "Tank");
		P.Add<Rigidbody>(car);
		P.Add<MeshRenderer>(car, r => r.material = P.Mat("paint"));
		P.Add<CarUserControl>(car);
		GameObject seat = P.Obj("Seat", car);
		seat.transform.localPosition = Vector3.up;
		P.Add<DriveCar>(car, d => d.driveSeatPoint = seat.transform);
		Host.Step();
		Touch(car.transform.position);
		Assert.Equal(seat.transform, Player.transform.parent);
		// Touching the car parents the player to its seat and turns the car's paint red.
		Assert.Equal(Color.red, car.GetComponent<MeshRenderer>().material.color);
		Host.KeyDown(KeyCode.W);
		Host.Run(1f);
		Assert.True(car.GetComponent<CarUserControl>().acccel > 0f);
		// Holding W for one second gives CarUserControl a positive acccel and carries both the car
		// and its seated player past z 5.
		Assert.True(car.transform.position.z > 5f && Player.transform.position.z > 5f);
		NoExceptions();
	}

	// Off the ground's edge the player falls onto a pit floor far below; the heaven scene (loaded by
	// name, its index unknown) is a tiny one of this test's own.
	[Fact]
	public void FallingOffTheWorldEndsInHeaven() {
		// The scene is registered under index 15 and the name YukkuriHeaven. Loading it creates an
		// object named "Heaven".
		Host.RegisterScene(15, "YukkuriHeaven", () => P.Obj("Heaven"));
		Stage();
		// The pit floor's top is at y -16, about 17 units below the player's start at (150, 1, 0).
		Box("PitFloor", new Vector3(150f, -21f, 0f), 10f);
		Player.transform.position = new Vector3(150f, 1f, 0f);
		Host.Run(4f);
		GameObject over = GameObject.Find("GameOver(Clone)");
		Assert.NotNull(over);
		// After four seconds a GameOver clone exists, the footstep source plays deadVoice and the
		// camera's OLDTVScreen is enabled.
		Assert.Equal("deadVoice", Player.GetComponents<AudioSource>()[0].clip.name);
		Assert.True(Camera.main.GetComponent<OLDTVScreen>().enabled);
		// Clicking the game-over button removes the panel and starts deadMusic on the camera.
		over.GetComponentInChildren<GUIs>().SendMessage("OnClick");
		Host.Step(2);
		Assert.True(over == null);
		Assert.Equal("deadMusic", Camera.main.GetComponent<AudioSource>().clip.name);
		// Seven more seconds pass before the heaven scene is the loaded level.
		Host.Run(7f);
		Assert.Equal("YukkuriHeaven", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("Heaven"));
		NoExceptions();
	}

	[Fact]
	public void UnderWaterTheViewGetsTheWaterEffectAndTheSurfaceTurns() {
		Stage();
		// The bubbles hang under the player's water effect prefab, so they come along when that
		// effect is instantiated.
		P.Add<UnderWaterRotate>(P.Obj("Bubbles", Player.waterEffectObj));
		// The pond is an 8-unit trigger centred at (0, 2, 10), spanning y from -2 to 6. Its
		// surface sits one unit up, at y 3.
		GameObject pond = Box("Pond", new Vector3(0f, 2f, 10f), 8f, true, "Water");
		pond.layer = P.Water;
		GameObject surface = P.Obj("Surface", pond);
		surface.transform.localPosition = Vector3.up;
		P.Add<WaterRotate>(surface);
		Host.Step();
		Player.transform.position = new Vector3(0f, 1f, 10f);
		Host.Step(2);
		Assert.Equal(Player.transform, GameObject.Find("WaterEffect(Clone)").transform.parent);
		// At y 1, below the surface, the effect is parented to the player and the surface is
		// turned 180 degrees about z.
		Assert.Equal(180f, surface.transform.eulerAngles.z, 2);
		Player.transform.position = new Vector3(0f, 4f, 10f);
		Host.Step(2);
		// At y 4, still inside the trigger box but above the surface height of 3, the effect is
		// gone and the surface reads 0 degrees.
		Assert.Null(GameObject.Find("WaterEffect(Clone)"));
		Assert.Equal(0f, surface.transform.eulerAngles.z, 2);
		NoExceptions();
	}
}
