// The older creature (YukkuriMove) and the plug-in scripts.
using System.Linq;
using System.Reflection;
using DranoRia.TurboSlicer.Examples;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OlderCreatureTests : Scene {
	/// <summary>
	/// The older creature's prefab, built by Stage; Spawn copies it, so Stage must run first.
	/// </summary>
	GameObject prefab;

	// The ground, the camera (its YukkuriSpawn hands out the babies) and the older creature's prefab
	// with the bones, tear, plant, name tag and spheres that YukkuriMove looks up.
	void Stage() {
		Ground();
		YukkuriSpawn spawn = TitleScenes.SkyAndCamera().GetComponent<YukkuriSpawn>();
		// The prefab is named Reimu and given the second argument, as Sphere does with its tag.
		prefab = P.Prefab("Reimu", "Yukkuri");
		P.Add<Rigidbody>(prefab);
		P.Add<SphereCollider>(prefab);
		P.Add<AudioSource>(prefab);
		GameObject model = P.Obj("Model", prefab);
		P.Add<Animator>(model);
		GameObject body = P.Obj("Body", model);
		P.Add<SkinnedMeshRenderer>(body);
		P.Add<SkinnedMeshRenderer>(P.Obj("Hair", body));
		P.Add<SkinnedMeshRenderer>(P.Obj("Okurumi", body));
		// Bones hang off Model/Root/Onaka/Spine; the pregnancy test finds PlantPos by that full
		// path.
		GameObject spine = P.Obj("Spine", P.Obj("Onaka", P.Obj("Root", model)));
		foreach (string bone in new[] { "Jaw", "JawUp", "HoppeRight", "HoppeLeft", "MayuRight", "MayuLeft", "RightMabutaUp", "LeftMabutaUp" }) P.Obj(bone, spine);
		P.Obj("Hat", P.Obj("HatPos", spine));
		// CarryPos sits 0.8 units up the spine and PlantPos 0.5 up.
		P.Obj("CarryPos", spine).transform.localPosition = new Vector3(0, 0.8f, 0);
		P.Obj("PlantPos", spine).transform.localPosition = new Vector3(0, 0.5f, 0);
		// Each sidelock is a three-deep chain: the bone, its Arm and its Tip.
		foreach (string momiage in new[] { "MomiageBone01R", "MomiageBone04L" }) P.Obj("Tip", P.Obj("Arm", P.Obj(momiage, spine)));
		foreach (string lid in new[] { "RightMabutaDown", "LeftMabutaDown" }) {
			GameObject eye = P.Obj(lid, spine);
			P.Obj("Namida", eye);
			P.Obj("NamidaBall", eye);
		}
		GameObject tag = P.Prefab("NameTag");
		P.Add<CameraFollowPlayer>(tag);
		P.Add<Text>(P.Obj("Name", tag));
		GameObject plant = P.Prefab("Plant");
		// The plant's Bud sits 0.5 behind its root; the pregnancy test expects the baby near that
		// bud.
		P.Obj("Bud", plant).transform.localPosition = new Vector3(0, 0, -0.5f);
		YukkuriMove creature = P.Add<YukkuriMove>(prefab, y => {
			// taichou scales the creature: CreatureWanders sets 0.6 and expects a local scale of
			// 0.6.
			y.taichou = 1;
			y.nameObj = tag;
			y.plantYukkuri = plant;
			y.namidaObj = P.Prefab("Namida");
			y.damSound = P.Prefab("DamSound");
			y.helpSphere = Sphere("HelpSphere", "Help");
			P.Add<HelpSphere>(y.helpSphere);
			y.searchSphere = Sphere("SearchSphere", null);
			P.Add<SearchSphere>(y.searchSphere);
		});
		// The mask holds only the ground's layer bit, so ground checks hit just the Ground object.
		P.Set(creature, "whatGround", (LayerMask)(1 << P.Ground));
		P.Sounds(creature);
		P.Materials(creature);
		// Both spawn kinds use this prefab, so any baby the spawner makes is also this creature.
		spawn.reimu = spawn.marisa = prefab;
	}

	static void Ground() {
		// A 200 × 200 box one unit thick centred at -0.5 puts its top face at y = 0.
		P.Add<BoxCollider>(P.Obj("Ground", null, null, P.Ground), b => { b.size = new Vector3(200, 1, 200); b.center = new Vector3(0, -0.5f, 0); });
	}

	static GameObject Sphere(string name, string tag) {
		GameObject sphere = P.Prefab(name, tag);
		// A trigger collider with a kinematic body reports touches without physics pushing it
		// about.
		P.Add<SphereCollider>(sphere, c => c.isTrigger = true);
		P.Add<Rigidbody>(sphere, r => r.isKinematic = true);
		return sphere;
	}

	YukkuriMove Spawn(float x, float z, float yaw = 0) {
		// Creatures start 0.5 units up, above the ground's top at 0, and turned by the given yaw.
		return Object.Instantiate(prefab, new Vector3(x, 0.5f, z), Quaternion.Euler(0, yaw, 0)).GetComponent<YukkuriMove>();
	}

	// A house as a stage holds one: a trigger tagged House with its door (Genkan) under GenkanParent.
	static GameObject House(Vector3 position, float size) {
		GameObject house = P.Obj("House", null, "House");
		house.transform.position = position;
		// Scaling the house scales its door with it; SearchSkipsHouses expects a house of size 0.5
		// to be passed over.
		house.transform.localScale = Vector3.one * size;
		P.Add<BoxCollider>(house, b => { b.isTrigger = true; b.center = new Vector3(0, 0.5f, 0); });
		GameObject door = P.Obj("Genkan", P.Obj("GenkanParent", house), "Genkan");
		door.transform.localPosition = new Vector3(0, 0.25f, 0.4f);
		P.Add<BoxCollider>(door, b => { b.isTrigger = true; b.size = Vector3.one * 0.5f; });
		return door;
	}

	// The action the creature's Move picked at random (actionNumber) and the time left on it.
	static void Act(YukkuriMove y, int action, float seconds) {
		P.Set(y, "actionNumber", action);
		P.Set(y, "actionTime", seconds);
	}

	static int Count(string name) {
		// FindObjectsOfType returns only active objects, so inactive copies are not counted.
		return Object.FindObjectsOfType<Transform>().Count(t => t.name == name);
	}

	static void Near(Vector3 expected, Vector3 actual, float within = 1e-3f) {
		Assert.True(Vector3.Distance(expected, actual) < within, expected + " != " + actual);
	}

	[Fact]
	public void CreatureWandersWithItsNameTagOverIt() {
		YukkuriMove y = null;
		// Host.Build runs the setup; y is read after it, so the lambda must have run.
		Host.Build(() => { Stage(); y = Spawn(0, 0); y.taichou = 0.6f; });
		float path = 0;
		for (int i = 0; i < 1200; i++) {
			Vector3 was = y.transform.position;
			Host.Step();
			// Only the horizontal distance is summed, so hopping up and down adds nothing to the
			// path.
			path += new Vector2(y.transform.position.x - was.x, y.transform.position.z - was.z).magnitude;
		}
		Assert.True(path > 2, "went " + path);
		CameraFollowPlayer tag = Object.FindObjectOfType<CameraFollowPlayer>();
		Vector3 at = y.transform.position;
		Assert.Equal(0.6f, y.transform.localScale.x, 3);
		// The first Reimu-named creature is expected to be tagged REIMU00001.
		Assert.Equal("REIMU00001", tag.GetComponentInChildren<Text>().text);
		Near(at + Vector3.up * 0.6f, tag.transform.position);
		NoExceptions();
	}

	[Fact]
	public void PregnantCreatureGrowsABabyOnItsHeadPlantUntilBirth() {
		YukkuriMove mama = null;
		// A pregnancy timer of 2 s makes the birth due within the 2.5 s run below.
		Host.Build(() => { Stage(); mama = Spawn(0, 0); mama.ninShinTime = 2; });
		// Action 0 is fixed for 30 s, so the creature's random choice does not change it during
		// the run.
		Act(mama, 0, 30);
		Host.Run(1);
		YukkuriMove baby = mama.ochibi.GetComponent<YukkuriMove>();
		Transform plant = mama.transform.Find("Model/Root/Onaka/Spine/PlantPos").GetChild(0);
		SkinnedMeshRenderer skin = mama.transform.Find("Model/Body").GetComponent<SkinnedMeshRenderer>();
		Assert.True(baby.iAmBaby);
		Assert.Same(mama.gameObject, baby.mama);
		Assert.Equal(mama.familyNumber, baby.familyNumber);
		Assert.True(baby.taichou < 0.06f);
		// The baby starts on the plant's bud, within 0.1, and the mother wears skin02 while
		// carrying.
		Near(plant.GetChild(0).position, baby.transform.position, 0.1f);
		Assert.Same(mama.skin02, skin.sharedMaterial);
		// The extra 1.5 s takes the total past the 2 s timer: the baby is born, the plant is
		// destroyed and the mother's skin goes back to skin01.
		Host.Run(1.5f);
		Assert.False(baby.iAmBaby);
		Assert.True(plant == null);
		Assert.Same(mama.skin01, skin.sharedMaterial);
		Assert.Same(mama.yukkurishite, baby.GetComponent<AudioSource>().clip);
		NoExceptions();
	}

	[Fact]
	public void WillingCreatureCourtsTheOneItTouches() {
		YukkuriMove a = null, b = null;
		// The second creature stands 0.98 ahead, turned round, so the two touch face to face.
		Host.Build(() => { Stage(); a = Spawn(0, 0); b = Spawn(0, 0.98f, 180); });
		Host.Step();
		// Desire is set after one step so the starting values do not replace it.
		a.seiyokuTime = 70;
		b.seiyokuTime = 10;
		Host.Run(0.5f);
		// Touching a creature with desire 70 must lift the other's from 10 to at least 40 within
		// half a second.
		Assert.True(b.seiyokuTime >= 40, "desire " + b.seiyokuTime);
		Assert.True(a.GetComponentInChildren<Animator>().GetBool("SuriSuri"));
		NoExceptions();
	}

	[Fact]
	public void FightsStartOnTouchingTheDislikedAndLeapsHurtByTheLeapersSize() {
		YukkuriMove a = null, b = null, small = null, big = null, c = null, d = null;
		// The three pairs stand 20 units apart so they do not meet one another.
		Host.Build(() => {
			Stage();
			a = Spawn(0, 0);
			b = Spawn(0, 0.98f, 180);
			small = Spawn(20, 0);
			small.taichou = 0.3f;
			big = Spawn(20, 0.5f, 180);
			c = Spawn(40, 0);
			d = Spawn(40, 0.98f, 180);
			c.kiraiTarget = d.gameObject;
		});
		Host.Step();
		// A due attack with a set enemy makes the leap on the next step.
		a.attackTime = small.attackTime = 0.5f;
		a.enemyTrget = b.gameObject;
		small.enemyTrget = big.gameObject;
		Host.Step();
		// A full-size leaper takes b from 100 down to 96 and keeps it hurt for more than 9 s; b
		// then targets a back.
		Assert.Equal(96, b.healthTime, 3);
		Assert.True(b.damageTime > 9);
		Assert.Same(a.gameObject, b.enemyTrget);
		// Two damage sounds play, one per leap, although the small leaper's hit leaves big at 100.
		Assert.Equal(2, Count("DamSound(Clone)"));
		Assert.Equal(100, big.healthTime);
		Assert.Same(small.gameObject, big.enemyTrget);
		Host.Run(0.2f);
		// Touching the disliked d within 0.2 s makes c take it as both enemy and move target.
		Assert.Same(d.gameObject, c.enemyTrget);
		Assert.Same(d.gameObject, c.moveTarget);
		NoExceptions();
	}

	[Fact]
	public void HurtCreatureCriesAndCallsForHelp() {
		YukkuriMove hurt = null, friend = null;
		// A third creature stands 2.7 units along, so the friend at 1.5 is not the only one that
		// could answer.
		Host.Build(() => { Stage(); hurt = Spawn(0, 0); friend = Spawn(1.5f, 0); Spawn(2.7f, 0); hurt.damageTime = 5; });
		friend.damageTime = -0.01f;	// hurt once before: its damage timer ran out just below zero
		// The friend is held on action 1 for 30 s so it keeps doing that while the cry is heard.
		Act(friend, 1, 30);
		Host.Run(2.5f);
		Assert.Same(hurt.gameObject, friend.moveTarget);
		Assert.Contains(hurt.GetComponent<AudioSource>().clip.name, new[] { "yunyaaa", "yunyayunyayunya" });
		// More than two tears must have been shed in the 2.5 s.
		Assert.True(Count("Namida(Clone)") > 2);
		NoExceptions();
	}

	[Fact]
	public void CreatureTakesAHomeAndBringsAFlowerHome() {
		YukkuriMove y = null;
		GameObject door = null;
		Host.Build(() => {
			Stage();
			door = House(Vector3.zero, 2);
			GameObject petal = P.Prefab("Petal");
			P.Add<Rigidbody>(petal);
			P.Add<BoxCollider>(petal, c => c.size = Vector3.one * 0.1f);
			GameObject flower = P.Obj("Flower", null, "Flower");
			// The flower stands 0.8 ahead inside the house, where the creature is spawned.
			flower.transform.position = new Vector3(0, 0.3f, 0.8f);
			P.Add<SphereCollider>(flower, c => c.isTrigger = true);
			P.Add<Flower>(flower, f => f.parts = petal);
			y = Spawn(0, 0.8f);
		});
		// The door lies under GenkanParent under the house, so its grandparent is the house.
		GameObject house = door.transform.parent.parent.gameObject;
		y.damageTime = -0.01f;	// hurt once before
		// Action 5 makes the creature take the house as its home within four frames and play
		// kokowoPlace.
		Act(y, 5, 30);
		Host.Step(4);
		Assert.Same(house, y.moveTarget);
		Assert.Same(y.kokowoPlace, y.GetComponent<AudioSource>().clip);
		// Action 4 then brings a petal home: a Petal clone within 0.2 of the house and tadaima
		// played.
		Act(y, 4, 30);
		Host.Step(4);
		Near(house.transform.position, GameObject.Find("Petal(Clone)").transform.position, 0.2f);
		Assert.Same(y.tadaima, y.GetComponent<AudioSource>().clip);
		NoExceptions();
	}

	[Fact]
	public void SearchSkipsHousesTooSmallAndBabies() {
		YukkuriMove homeless = null, lonely = null, baby = null, adult = null;
		GameObject big = null;
		Host.Build(() => {
			Stage();
			homeless = Spawn(0, 0);
			// The small house at z = 0.5 is nearer than the big one at z = 2, so choosing the big
			// one shows size is checked.
			House(new Vector3(0, 0, 0.5f), 0.5f);
			big = House(new Vector3(0, 0, 2), 2);
			lonely = Spawn(30, 0);
			// The baby stands 1.2 units from the lonely creature and the adult 2.5, so passing the
			// nearer baby shows babies are skipped.
			baby = Spawn(31.2f, 0);
			adult = Spawn(32.5f, 0);
		});
		// The baby flags are set after Build so the spawn does not reset them.
		baby.iAmBaby = true;
		baby.taichou = 0.3f;
		Act(homeless, 5, 30);
		Act(lonely, 1, 30);
		Host.Run(2);
		Assert.Same(big, homeless.moveTarget);
		Assert.Same(adult.gameObject, lonely.moveTarget);
		NoExceptions();
	}

	[Fact]
	public void HopperTurnsTowardsTheCameraAndHops() {
		Transform cam = null;
		Rigidbody hopper = null;
		Host.Build(() => {
			Ground();
			cam = TitleScenes.SkyAndCamera().transform;
			// Camera and hopper are 20 units apart on different axes, so the hopper must turn to
			// face the camera.
			cam.position = new Vector3(0, 0.5f, 20);
			GameObject h = P.Obj("Hopper");
			h.transform.position = new Vector3(20, 0.5f, 0);
			hopper = P.Add<Rigidbody>(h);
			P.Add<SphereCollider>(h);
			P.Add<YukkuriMove003>(h);
		});
		float top = 0;
		int hops = 0;
		for (int i = 0; i < 240; i++) {
			float was = hopper.velocity.y;
			Host.Step();
			top = Mathf.Max(top, hopper.position.y);
			// A hop is counted each time the upward speed crosses 1.
			if (was < 1 && hopper.velocity.y > 1) hops++;
		}
		Vector3 toCamera = cam.position - hopper.position, facing = hopper.transform.forward;
		// Both directions are flattened so only the heading on the ground is compared.
		toCamera.y = facing.y = 0;
		Assert.True(Vector3.Angle(facing, toCamera) < 10, "facing " + facing);
		Assert.True(top > 0.55f, "top " + top);
		Assert.Equal(1, hops);	// the first push comes after about 3 s
		NoExceptions();
	}

	// The loft presentation: LeLoft and its input, the UI camera with LeLoftUi, the intro panel, the
	// hidden info tips and side bar, and the camera, style, setup and info buttons in a row.
	static LeLoftUiButton[] Loft() {
		// instanceExists is private and static, so it is cleared by reflection; being static, it
		// would otherwise keep its value from an earlier loft built in the same process.
		typeof(LeLoftUi).GetField("instanceExists", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
		LeLoftUiButton[] buttons = new LeLoftUiButton[4];
		Host.Build(() => {
			// With 3 views, styles and setups, one click moves each from 0 to 1.
			P.Add<LeLoft>(P.Obj("LeLoft"), l => l.camCount = l.styleCount = l.setupCount = 3);
			P.Add<LeLoftInput>(P.Obj("LeLoftInput"));
			GameObject cam = P.Obj("UiCamera");
			P.Add<Camera>(cam);
			P.Add<LeLoftUi>(cam, u => {
				u.intro = P.Obj("Intro").transform;
				u.infoBtnTips = P.Obj("Tips");
				u.infoSideBar = P.Obj("SideBar");
				u.infoBtnTips.SetActive(false);
				u.infoSideBar.SetActive(false);
				// A linear curve from 0 to 1 makes the slides move evenly.
				u.slideTransitionCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
			});
			for (int i = 0; i < 4; i++) {
				GameObject b = P.Obj("Button" + i);
				// Buttons sit at x = -3, -1, 1 and 3, 10 units in front.
				b.transform.position = new Vector3(i * 2 - 3, 0, 10);
				P.Add<SpriteRenderer>(b, r => r.sprite = Sprite.Create(new Texture2D(32, 32), new Rect(0, 0, 32, 32), new Vector2(0.5f, 0.5f)));
				// u.id reads the loop variable when the callback runs, so the ids 0 to 3 depend on
				// P.Add calling it at once.
				buttons[i] = P.Add<LeLoftUiButton>(b, u => { u.id = i; u.onHover = Color.yellow; u.onClick = Color.red; });
			}
		});
		return buttons;
	}

	static void Point(LeLoftUiButton button) {
		Vector3 onScreen = button.ui.cam.WorldToScreenPoint(button.transform.position);
		// The pointer goes 5 pixels right of and below the button's centre, at depth 0.
		Host.MovePointer(new Vector3(onScreen.x + 5, onScreen.y - 5, 0));
	}

	static void ClickOn(LeLoftUiButton button) {
		Point(button);
		Host.Click(0);
	}

	[Fact]
	public void LoftIntroPlaysThenTheCameraButtonChangesTheView() {
		LeLoftUiButton[] buttons = Loft();
		LeLoftUi ui = LeLoftUi.instance;
		LeLoft loft = LeLoft.instance;
		Vector3 start = ui.intro.position;
		Host.Step();
		// The intro starts moving on the first frame and has finished with the environment loaded
		// by 8.5 s.
		Assert.True(loft.isMoving);
		Host.Run(8.5f);
		Near(start + new Vector3(-4, 4, 0), ui.intro.position);
		Assert.True(loft.envLoaded);
		Assert.False(loft.isMoving);
		ClickOn(buttons[0]);
		Assert.Equal(1, loft.cam);
		NoExceptions();
	}

	[Fact]
	public void LoftButtonTintsOnHoverAndPressAndClearsWhenLeft() {
		LeLoftUiButton[] buttons = Loft();
		SpriteRenderer sprite = buttons[1].GetComponent<SpriteRenderer>();
		Host.Step();
		Point(buttons[1]);
		Host.Step();
		Assert.Equal(Color.yellow, sprite.color);
		Host.MouseDown(0);
		Host.Step();
		Assert.Equal(Color.red, sprite.color);
		Host.MouseUp(0);
		// Pointing at (1, 1) moves off the button, which must return its tint to white.
		Host.MovePointer(new Vector3(1, 1, 0));
		Host.Step();
		Assert.Equal(Color.white, sprite.color);
		NoExceptions();
	}

	[Fact]
	public void InfoButtonSlidesThePanelInAndAnyOtherActionClosesIt() {
		LeLoftUiButton[] buttons = Loft();
		LeLoftUi ui = LeLoftUi.instance;
		LeLoft loft = LeLoft.instance;
		Vector3 tips = ui.infoBtnTips.transform.position, bar = ui.infoSideBar.transform.position;
		Host.Run(8.5f);
		ClickOn(buttons[3]);
		// Half a second lets the info panel slide in; the tips move left and the side bar moves
		// right.
		Host.Run(0.5f);
		Assert.True(ui.infoIsActive && ui.infoSideBar.activeSelf);
		Near(tips + Vector3.left * 1.132416f, ui.infoBtnTips.transform.position);
		Near(bar + Vector3.right * 0.773f, ui.infoSideBar.transform.position);
		// Any other button, here style, closes the info and slides the tips back.
		ClickOn(buttons[1]);
		Host.Run(0.5f);
		Assert.Equal(1, loft.style);
		Assert.False(ui.infoIsActive || ui.infoBtnTips.activeSelf);
		Near(tips, ui.infoBtnTips.transform.position);
		ClickOn(buttons[2]);
		// The setup button is checked with no frame after the click.
		Assert.Equal(1, loft.setup);
		NoExceptions();
	}

	[Fact]
	public void SlicedOrangePlaysItsClipThenMeetsItsFate() {
		Sliceable orange = null;
		SoundWhenSliced sound = null;
		Host.Build(() => {
			GameObject o = P.Obj("Orange");
			o.transform.position = new Vector3(1, 2, 3);
			orange = P.Add<Sliceable>(o);
			sound = P.Add<SoundWhenSliced>(o, s => s.clip = P.Clip("slice"));
			P.Add<Fate>(o);
		});
		Host.Step();
		orange.RaiseSliced();
		// The slice sound is the only AudioSource in the scene, so FindObjectOfType finds it.
		AudioSource played = Object.FindObjectOfType<AudioSource>();
		Assert.Same(sound.clip, played.clip);
		Assert.True(played.isPlaying);
		Near(orange.transform.position, played.transform.position);
		// After 1.1 s the sound object is destroyed; Unity's == is used because a destroyed object
		// compares equal to null only through it.
		Host.Run(1.1f);
		Assert.True(played == null);
		// Two more seconds let Fate remove the orange itself.
		Host.Run(2);
		Assert.True(orange == null);
		NoExceptions();
	}

	[Fact]
	public void SliceSoundIsSilentWhileDisabledOrWithoutAClip() {
		Sliceable orange = null;
		SoundWhenSliced sound = null;
		Host.Build(() => {
			orange = P.Add<Sliceable>(P.Obj("Orange"));
			sound = P.Add<SoundWhenSliced>(orange.gameObject, s => s.clip = P.Clip("slice"));
		});
		Host.Step();
		// A slice while the component is disabled, and one after its clip is cleared, must each
		// leave no AudioSource.
		sound.enabled = false;
		orange.RaiseSliced();
		sound.enabled = true;
		sound.clip = null;
		orange.RaiseSliced();
		Assert.Empty(Object.FindObjectsOfType<AudioSource>());
		NoExceptions();
	}

	[Fact]
	public void DeviceTiltMovesTheBodyAndTheGyroTurnsTheView() {
		Rigidbody body = null;
		OrbitMe orbit = null;
		Host.Build(() => {
			TitleScenes.SkyAndCamera();
			// Gravity is off, so only the linear-acceleration script moves the ball.
			body = P.Add<Rigidbody>(P.Obj("Ball"), r => r.useGravity = false);
			P.Add<MoveByLinearAcc>(body.gameObject);
			GameObject player = P.Obj("Player", null, "Player");
			orbit = P.Add<OrbitMe>(player, o => o.thisIsRotation = true);
			P.Add<MinimalSensorCamera>(player);
		});
		Quaternion device = Quaternion.Euler(10, 20, 30);
		Host.SetDeviceRotation(device);
		Host.SetLinearAcceleration(new Vector3(2, 4, 0));
		Host.Run(1);
		// In one second the acceleration (2, 4, 0) is expected to carry the ball to about (-1, 0,
		// -2), within 0.4.
		Near(new Vector3(-1, 0, -2), body.position, 0.4f);
		Assert.False(orbit.youCantRotate);
		// gyroMode 1 turns the view to follow the device exactly and locks OrbitMe's own rotating.
		PlayerPrefs.SetInt("gyroMode", 1);
		Host.SetLinearAcceleration(Vector3.zero);
		Host.Run(1);
		// With the acceleration cleared, the ball is expected back near the origin, within 0.05.
		Near(Vector3.zero, body.position, 0.05f);
		Assert.True(orbit.youCantRotate);
		Assert.True(orbit.transform.rotation == device);
		NoExceptions();
	}

	[Fact]
	public void ASavedGyroModeForcesItsSourceAndTurnsTheView() {
		// The mode is saved before the build, so it is already set when the scripts start.
		PlayerPrefs.SetInt("gyroMode", 2);
		OrbitMe orbit = null;
		Host.Build(() => {
			TitleScenes.SkyAndCamera();
			orbit = P.Add<OrbitMe>(P.Obj("Player", null, "Player"), o => o.thisIsRotation = true);
			P.Add<MinimalSensorCamera>(orbit.gameObject);
		});
		Host.Run(0.5f);
		Assert.Equal(RotationFallbackType.OrientationAndAcceleration, Host.SensorRotationFallback);
		Assert.True(orbit.youCantRotate);
		NoExceptions();
	}

	[Fact]
	public void FiltersFollowTheirInputByFrameTimeTimesHardness() {
		// One frame first, so the frame time the filters read is not zero.
		Host.Step();
		FloatFilter f = new FloatFilter(6);
		f.UpdateFunc(10);
		// The step is frame time times hardness 6, about 0.1 here, so 10 gives 1.
		Assert.Equal(1, f.Holder, 4);
		AngleFilter a = new AngleFilter(6);
		a.Holder = 350;
		a.UpdateFunc(10);
		// The angle filter goes the short way round: from 350 to 10 is a 20-degree gap, and 0.1 of
		// it gives 352.
		Assert.Equal(352, a.Holder, 3);
		Vector3Filter v = new Vector3Filter(6);
		v.UpdateFunc(new Vector3(10, 0, -20));
		Near(new Vector3(1, 0, -2), v.Holder);
		QuaternionFilter q = new QuaternionFilter(6);
		q.Holder = Quaternion.identity;
		q.UpdateFunc(Quaternion.Euler(0, 90, 0));
		// A tenth of a 90-degree turn gives about 9 degrees.
		Assert.InRange(q.Holder.eulerAngles.y, 8, 10);
		NoExceptions();
	}

	[Fact]
	public void DisplaysShowTheBeatThePointsAndTheTitle() {
		Text beat = null, points = null, title = null;
		Transform nameTag = null;
		GameObject cam = null;
		Host.Build(() => {
			cam = TitleScenes.SkyAndCamera();
			cam.transform.rotation = Quaternion.Euler(20, 40, 0);
			P.Add<BeatDetection>(cam, b => b.soundIntKick = 3);
			GameObject canvas = P.Obj("Canvas");
			P.Add<Canvas>(canvas);
			beat = P.Add<Text>(P.Obj("Beat", canvas));
			P.Add<SoundVisual>(beat.gameObject, s => s.kick = true);
			points = P.Add<Text>(P.Obj("Points", canvas));
			P.Add<DancePoint>(points.gameObject);
			title = P.Add<Text>(P.Obj("Mp3Title", canvas), t => t.enabled = false);
			P.Add<Mp3TitleDisplay>(title.gameObject);
			nameTag = P.Obj("NameTag").transform;
			P.Add<NameRotate>(nameTag.gameObject);
		});
		// Points are read from the saved "point"; 12.7 is shown as 12, cut down rather than
		// rounded.
		PlayerPrefs.SetFloat("point", 12.7f);
		Host.Step();
		Assert.Equal("3", beat.text);
		Assert.Equal("12", points.text);
		Assert.True(title.enabled);
		Assert.True(nameTag.rotation == cam.transform.rotation);
		// A child added under the camera, as when something is held, hides the title on the next
		// frame.
		P.Obj("Held", cam);
		Host.Step();
		Assert.False(title.enabled);
		NoExceptions();
	}

	[Fact]
	public void PointsClampAndClearWithNAndQAndTheLastBeatValueShown() {
		Text beat = null, points = null;
		Host.Build(() => {
			P.Add<BeatDetection>(TitleScenes.SkyAndCamera(), b => { b.soundIntKick = 3; b.level = 0.25f; });
			beat = P.Add<Text>(P.Obj("Beat"));
			P.Add<SoundVisual>(beat.gameObject, s => { s.kick = true; s.energy = true; });
			points = P.Add<Text>(P.Obj("Points"));
			P.Add<DancePoint>(points.gameObject);
		});
		// Saved points over the display's limit show as 9999999.
		PlayerPrefs.SetFloat("point", 12345678.9f);
		Host.Step();
		// With energy on, the beat text shows the level 0.25 rather than the kick count.
		Assert.Equal("0.25", beat.text);
		Assert.Equal("9999999", points.text);
		Host.KeyDown(KeyCode.N);
		// Holding N and Q together clears both the shown and the saved points.
		Host.KeyDown(KeyCode.Q);
		Host.Step();
		Assert.Equal("0", points.text);
		Assert.Equal(0, PlayerPrefs.GetFloat("point"));
		NoExceptions();
	}

	[Fact]
	public void BoosterAndFireSoundsPlayAndATouchClicksThePlayer() {
		boosterParticleController booster = null;
		fireController fire = null;
		MoveRoom player = null;
		GameObject touch = null;
		Host.Build(() => {
			GameObject p = P.Obj("Player", null, "Player");
			// MoveRoom is disabled so it does not move the player; only its clicked value is read.
			player = P.Add<MoveRoom>(p, m => m.enabled = false);
			TitleScenes.SkyAndCamera(p);
			GameObject b = P.Obj("Booster");
			booster = P.Add<boosterParticleController>(b, c => c.boosterLight = P.Add<Light>(P.Obj("Light", b), l => l.enabled = false));
			P.Sounds(booster);
			// Both emitters start off, so the on and off checks see a real change.
			P.Add<ParticleEmitter>(P.Obj("Flame", b), e => e.emit = false);
			P.Add<ParticleEmitter>(P.Obj("Smoke", b), e => e.emit = false);
			P.Add<AudioSource>(P.Obj("Fire"));
			fire = P.Add<fireController>(GameObject.Find("Fire"));
			P.Sounds(fire);
			touch = P.Obj("Touch");
			P.Add<TouchEventTrigger>(touch);
		});
		Host.Step();
		booster.BoosterFireOn();
		Assert.True(booster.boosterLight.enabled);
		Assert.All(booster.GetComponentsInChildren<ParticleEmitter>(), e => Assert.True(e.emit));
		Assert.True(booster.GetComponent<AudioSource>().isPlaying);
		booster.BoosterFireOff();
		Assert.False(booster.boosterLight.enabled);
		Assert.All(booster.GetComponentsInChildren<ParticleEmitter>(), e => Assert.False(e.emit));
		fire.SoundDamage();
		Assert.True(fire.GetComponent<AudioSource>().isPlaying);
		touch.SendMessage("OnTouchOver");
		// A touch over the trigger sets the player's clicked to 0.5.
		Assert.Equal(0.5f, player.clicked);
		NoExceptions();
	}

	[Fact]
	public void AndroidBridgeCallsTheNativeMethodEveryTwoSecondsAfterATap() {
		const string Native = "jp.gr.jave_conf.jalviza.myapplication.AndroidNativeActivity.castTestTest";
		// The platform is set to Android before the build, so the bridge starts in its Android
		// mode.
		Host.SetPlatform(RuntimePlatform.Android);
		Host.Build(() => P.Add<Testest>(P.Obj("Bridge")));
		// Three seconds with no tap must make no native call.
		Host.Run(3);
		Assert.Empty(Host.AndroidCalls);
		Host.Click(0);
		// Five seconds after the tap, at one call every two seconds, give two calls; the current
		// activity is looked up only once.
		Host.Run(5);
		Host.Click(0);
		Assert.Equal(2, Host.AndroidCalls.Count(c => c == Native));
		Assert.Single(Host.AndroidCalls, "com.unity3d.player.UnityPlayer.currentActivity");
		NoExceptions();
	}
}
