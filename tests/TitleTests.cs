// The title, menus and settings.
using System.Linq;
using Crosstales.Radio;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test loads a scene with Load or builds objects through Host.Build, advances frames with
/// Host.Step or game time with Host.Run, reads the results from PlayerPrefs, components and screen
/// state, and ends by calling NoExceptions.
/// </summary>
public class TitleTests : Scene {
	// The opening past its loading screen, the title shown.
	static void Title() {
		Load(0);
		// 402 frames are enough to clear the loading screen: the loading test sees "49%" after 200
		// frames and the title only after 202 more, so fewer steps would leave callers facing the
		// loading screen instead of the carousel.
		Host.Step(402);
	}

	static string[] Visible() {
		// GameObject.Find returns only active objects, so this keeps the names from
		// TitleScenes.Panels that are showing, in that list's order; the carousel tests expect
		// exactly one name.
		return TitleScenes.Panels.Where(p => GameObject.Find(p) != null).ToArray();
	}

	// Turns the carousel to a panel and lets the panel's scripts run a frame.
	static void Show(int panel) {
		// Setting selectNum jumps straight to a panel without the arrow buttons; the tests use 1,
		// 2, 3, 5 and 6 for setting buttons, 4 for the toggles, music and voice buttons, and 6
		// before touching GameStart.
		Find<TitleSelect>("Selector").selectNum = panel;
		Host.Step(2);
	}

	// Shows a carousel panel and presses one of its buttons as the UI wiring does.
	static GameObject Press(int panel, string button) {
		Show(panel);
		// Find sees only active objects, so the button must sit on the panel just shown, or
		// pressed is null and SendMessage throws.
		GameObject pressed = GameObject.Find(button);
		// SendMessage calls OnClick on every script of the object; the returned object lets
		// callers read its tint or state afterwards.
		pressed.SendMessage("OnClick");
		Host.Step();
		return pressed;
	}

	static Color Tint(GameObject button, string sibling = null) {
		// With no sibling this reads the button's own Image colour; with one, the Image of the
		// named child of the same parent, e.g. Tint(animal, "Animal0") reads the Animal0 button
		// beside Animal2.
		return (sibling == null ? button.transform : button.transform.parent.Find(sibling)).GetComponent<Image>().color;
	}

	static T Built<T>(string name, System.Action<T> set = null) where T : Component {
		T component = null;
		// The lambda runs inside Host.Build and stores the new component through the closure, so
		// the value returned is the one P.Add made there, with set applied to it.
		Host.Build(() => component = P.Add<T>(P.Obj(name), set));
		return component;
	}

	[Fact]
	public void LoadingCountsToHundredThenShowsTitleAndKeepsTheAd() {
		Load(0);
		Text loading = Find<Text>("LoadScreen");
		Host.Step(200);
		Assert.Equal("49%", loading.text);
		Assert.Null(GameObject.Find("Title"));
		Host.Step(202);
		// Comparing with == uses Unity's overloaded equality, which is true for a destroyed
		// object; Assert.Null would see the still-referenced managed object and fail.
		Assert.True(loading == null);
		Assert.NotNull(GameObject.Find("Title"));
		Assert.True(Find<PageCanvas>("Book").canPage);
		GameObject ad = GameObject.FindWithTag("Admob");
		Assert.NotNull(ad.GetComponent<MyAdMob>());
		// Exactly one ad request is made, for the unit id "banner".
		Assert.Equal(new[] { "banner" }, Host.LoadedAdUnitIds);
		Host.LoadLevel(1);
		// The same ad object is still found by tag after level 1 loads, so it lives across scene
		// loads rather than being made again.
		Assert.True(ad != null && ad == GameObject.FindWithTag("Admob"));
		NoExceptions();
	}

	[Fact]
	public void BackOnTheTitleTheLoadingScreenIsSkippedAndNoSecondAdComes() {
		Title();
		// Returning to level 0 from an already loaded title goes straight to the title with the
		// book pageable, without the 402 loading frames.
		Host.LoadLevel(0);
		Assert.NotNull(GameObject.Find("Title"));
		Assert.True(Find<PageCanvas>("Book").canPage);
		Host.Step();
		Assert.Null(GameObject.Find("LoadScreen"));
		// One ad-tagged object and still a single request show the kept ad is reused rather than
		// added again.
		Assert.Single(GameObject.FindGameObjectsWithTag("Admob"));
		Assert.Equal(new[] { "banner" }, Host.LoadedAdUnitIds);
		NoExceptions();
	}

	[Fact]
	public void SavedResolutionScalesTheStartScreen() {
		Host.SetScreen(1600, 800);
		// 1600 by 800 with kaizoudo -1 gives 600 by 300: the 2:1 ratio is kept at the smaller
		// height, while startKaizoudoY keeps the height of 800 the screen had before scaling.
		PlayerPrefs.SetInt("kaizoudo", -1);
		Load(0);
		Assert.Equal(new[] { 600, 300 }, new[] { Screen.width, Screen.height });
		Assert.Equal(800, PlayerPrefs.GetInt("startKaizoudoY"));
		NoExceptions();
	}

	[Fact]
	public void RightArrowShowsTheNextPanelAlone() {
		Title();
		Assert.Equal(new[] { "Language" }, Visible());
		// The title opens on Language alone; one press of Right shows AnimalLevel and leaves no
		// other panel visible.
		GameObject.Find("Right").SendMessage("OnClick");
		Host.Step();
		Assert.Equal(new[] { "AnimalLevel" }, Visible());
		NoExceptions();
	}

	[Fact]
	public void CarouselWrapsFromFirstToLastAndBack() {
		Title();
		// Left from the first panel wraps to the last, GameStart, and Right from there wraps back
		// to Language.
		GameObject.Find("Left").SendMessage("OnClick");
		Host.Step();
		Assert.Equal(new[] { "GameStart" }, Visible());
		GameObject.Find("Right").SendMessage("OnClick");
		Host.Step();
		Assert.Equal(new[] { "Language" }, Visible());
		NoExceptions();
	}

	[Fact]
	public void LanguageButtonSavesAndRelocalizesWithTheStageCount() {
		// The key is used exactly as written, two spaces included; saving it before the title is
		// what gives the level-one stage button its count of 1 below.
		PlayerPrefs.SetInt("yukkuri 0  5", 3);
		Title();
		GameObject.Find("LanguageButton1").SendMessage("OnClick");
		Host.Step();
		// Choosing LanguageButton1 saves index 1 and recolours the labels: white for the chosen
		// button, gray for LanguageButton0.
		Assert.Equal(1, PlayerPrefs.GetInt("language"));
		Assert.Equal(Color.white, Find<Text>("LanguageButton1/Label").color);
		Assert.Equal(Color.gray, Find<Text>("LanguageButton0/Label").color);
		// The GameStart label is on panel 6, so it is shown before reading; it now carries the
		// language-1 title.
		Show(6);
		Assert.Equal("ゆっくりの夏休み", Find<Text>("GameStart/text/Label").text);
		// The saved language carries over to level 1, where the stage button appends the count to
		// the same title.
		Host.LoadLevel(1);
		Host.Step();
		Assert.Equal("ゆっくりの夏休み(1/20)", Find<Text>("StageButton/Label").text);
		NoExceptions();
	}

	[Fact]
	public void StagesTwoAndThreeShowAQuestionMarkUntilOneIsFoundAndPlusWidensTheCount() {
		// With yukkuriPlusNumber 5 the totals read /25, five more than the /20 of the language
		// test, which saves no such number.
		PlayerPrefs.SetInt("yukkuriPlusNumber", 5);
		PlayerPrefs.SetInt("yukkuri 1125", 1);
		Load(1);
		LanguageSelect[] labels = new LanguageSelect[2];
		Host.Build(() => {
			// Each label is a Text plus a LanguageSelect marked as GUI and given stage 2 or 3,
			// built inside Host.Build before one frame runs.
			for (int i = 0; i < 2; i++) labels[i] = P.Add<LanguageSelect>(P.Add<Text>(P.Obj("Stage" + (i + 2))).gameObject, l => { l.thisIsGui = true; l.yukkuriStageNumber = i + 2; });
		});
		Host.Step();
		Assert.Equal("Yukkuri Summer Vacation(1/25)", labels[0].GetComponent<Text>().text);
		// Only the stage 2 label finds a saved count and shows 1; stage 3 shows a question mark.
		Assert.Equal("Yukkuri Summer Vacation(?/25)", labels[1].GetComponent<Text>().text);
		NoExceptions();
	}

	[Fact]
	public void StartButtonLoadsLevelOne() {
		Title();
		Show(6);
		GameObject.Find("GameStart/text").SendMessage("OnClick");
		// Two frames let the start press load level 1, which then contains the StageButton.
		Host.Step(2);
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(GameObject.Find("StageButton"));
		// The press also saves soundTimer, which must fall between 2000 and 3000.
		Assert.InRange(PlayerPrefs.GetFloat("soundTimer"), 2000f, 3000f);
		NoExceptions();
	}

	[Fact]
	public void EachSettingSavesItsKeyAndAppliesIt() {
		// The 1600 by 800 screen lets the Kaizoudo-1 press shrink it to 600 by 300, as at start-up
		// in the resolution test.
		Host.SetScreen(1600, 800);
		Title();
		GameObject animal = Press(1, "Animal2");
		Press(1, "Predation1");
		GameObject number = Press(2, "Number20");
		Press(3, "Shadow1");
		Press(3, "Kaizoudo-1");
		Press(5, "Gyro2");
		GameObject controll = Press(5, "Controll1");
		GameObject mode = Press(6, "GameMode");
		// Keys are read in the same order as the presses above, so each value pairs with its
		// button: Animal2 gives animal 2, Number20 gives yukkuriPlusNumber 20, Kaizoudo-1 gives
		// kaizoudo -1.
		Assert.Equal(new[] { 2, 1, 20, 1, -1, 2, 1 }, new[] { "animal", "hoshokuOn", "yukkuriPlusNumber", "shadow", "kaizoudo", "gyroMode", "controll" }.Select(k => PlayerPrefs.GetInt(k)));
		// Shadow1 selects the Fast quality level; Shadow0 gives Fastest in the small-screen test.
		Assert.Equal(QualityLevel.Fast, QualitySettings.currentLevel);
		Assert.Equal(new[] { 600, 300 }, new[] { Screen.width, Screen.height });
		// Gyro2 sets the sensor fallback to orientation plus acceleration.
		Assert.Equal(RotationFallbackType.OrientationAndAcceleration, Host.SensorRotationFallback);
		Assert.InRange(PlayerPrefs.GetFloat("skyAlphaTime"), 1500f, 1600f);
		// Selected buttons turn white and their siblings gray, except Controll, which uses yellow
		// for the chosen button and black for Controll0; the GameMode button itself turns gray.
		Assert.Equal(new[] { Color.white, Color.gray }, new[] { Tint(animal), Tint(animal, "Animal0") });
		Assert.Equal(Color.gray, Tint(number, "Number0"));
		Assert.Equal(new[] { Color.yellow, Color.black }, new[] { Tint(controll), Tint(controll, "Controll0") });
		Assert.Equal(Color.gray, Tint(mode));
		NoExceptions();
	}

	[Fact]
	public void HardModeOffersTheSeasonChangeAndNormalModeClearsIt() {
		Title();
		// Hard leaves skyAlphaTime2 between 1500 and 1600; Normal later brings it to 1300 to 1500.
		Press(6, "Hard");
		Assert.InRange(PlayerPrefs.GetFloat("skyAlphaTime2"), 1500f, 1600f);
		// SeasonChange is pressed after Hard; it saves seasonChange as 255 and turns its own tint
		// and the start text red.
		GameObject season = Press(6, "SeasonChange");
		Assert.Equal(255, PlayerPrefs.GetInt("seasonChange"));
		Assert.Equal(Color.red, Tint(season));
		Assert.Equal(Color.red, Find<Text>("GameStart/text").color);
		// Normal clears seasonChange to 0, hides the SeasonChange button and turns the start text
		// green; season is the reference kept from before, since Find would no longer see the
		// hidden button.
		Press(6, "Normal");
		Assert.Equal(0, PlayerPrefs.GetInt("seasonChange"));
		Assert.InRange(PlayerPrefs.GetFloat("skyAlphaTime2"), 1300f, 1500f);
		Assert.False(season.activeSelf);
		Assert.Equal(Color.green, Find<Text>("GameStart/text").color);
		NoExceptions();
	}

	[Fact]
	public void ResolutionOnASmallScreenStaysAndNoShadowIsFastest() {
		Host.SetScreen(480, 320);
		Title();
		// On a 480 by 320 screen Kaizoudo1 saves kaizoudo 1 but leaves the resolution as it is.
		Press(3, "Kaizoudo1");
		Assert.Equal(1, PlayerPrefs.GetInt("kaizoudo"));
		Assert.Equal(new[] { 480, 320 }, new[] { Screen.width, Screen.height });
		// No shadow gives Fastest, one level below the Fast that Shadow1 gives.
		Press(3, "Shadow0");
		Assert.Equal(QualityLevel.Fastest, QualitySettings.currentLevel);
		NoExceptions();
	}

	[Fact]
	public void OnAndroidTheCreatureNumberIsCappedAtForty() {
		Host.SetPlatform(RuntimePlatform.Android);
		Title();
		// On Android pressing Number80 saves 40 instead of 80.
		Press(2, "Number80");
		Assert.Equal(40, PlayerPrefs.GetInt("yukkuriPlusNumber"));
		NoExceptions();
	}

	[Fact]
	public void TogglesFollowTheirKeysAndSaveThem() {
		// imageFilter saved as 1 starts the filter toggle on; SkinHead starts on with no key
		// saved.
		PlayerPrefs.SetInt("imageFilter", 1);
		Title();
		Show(4);
		Toggle filter = Find<Toggle>("ImageFilter"), skin = Find<Toggle>("SkinHead");
		Assert.True(filter.isOn);
		Assert.True(skin.isOn);
		filter.isOn = false;
		// Setting isOn raises the toggles' change events; after one frame the filter off saves
		// imageFilter 0, while SkinHead is stored inverted, off saving noSkinHead 1.
		skin.isOn = false;
		Host.Step();
		Assert.Equal(0, PlayerPrefs.GetInt("imageFilter"));
		Assert.Equal(1, PlayerPrefs.GetInt("noSkinHead"));
		NoExceptions();
	}

	// Holds the left button and moves the pointer left 5 pixels a frame.
	static void Drag(int frames) {
		// The button stays down across all frames; nothing here releases it, so callers call
		// MouseUp themselves.
		Host.MouseDown(0);
		for (int i = 0; i < frames; i++) {
			// Input.mousePosition is read anew each frame, so the moves add up: 30 frames drag 150
			// pixels and 150 frames 750.
			Host.MovePointer(Input.mousePosition + Vector3.left * 5f);
			Host.Step();
		}
	}

	[Fact]
	public void DragTurnsOnePageAndSnapsButtonsJumpAndLaterContentHides() {
		Title();
		MegaBookBuilder book = Find<MegaBookBuilder>("Book");
		// Page2's content is looked up while still active so it can be checked once hidden.
		GameObject content = GameObject.Find("Page2/Content");
		Drag(30);
		// A 150-pixel drag leaves the page part way, between 0.15 and 0.85, and on release it
		// falls back to 0.
		Assert.InRange(book.page, 0.15f, 0.85f);
		Host.MouseUp(0);
		Host.Step();
		Assert.Equal(0f, book.page);
		// The second drag starts where the pointer was left, 150 pixels left of the start, and its
		// 750 pixels turn a full page to 1, which stays after release.
		Drag(150);
		Assert.Equal(1f, book.page);
		Host.MouseUp(0);
		Host.Step();
		Assert.Equal(1f, book.page);
		Assert.True(content.activeSelf);
		// PageButton jumps the book to page 5 and deactivates Page2's content.
		GameObject.Find("PageButton").SendMessage("OnClick");
		Host.Step();
		Assert.Equal(5f, book.page);
		Assert.False(content.activeSelf);
		NoExceptions();
	}

	[Fact]
	public void MusicButtonPlaysAndStopsTheOneRadioAndItIsKept() {
		Title();
		// The radio is found under the object tagged AudioPickerExample and is already playing on
		// the title.
		RadioPlayer radio = GameObject.FindWithTag("AudioPickerExample").GetComponentInChildren<RadioPlayer>();
		Assert.True(radio.isAudioPlaying);
		// The first Music press saves musicFlag 1 and turns the button's first child label white.
		GameObject music = Press(4, "Music");
		Assert.Equal(1, PlayerPrefs.GetInt("musicFlag"));
		Assert.Equal(Color.white, music.transform.GetChild(0).GetComponent<Text>().color);
		Host.Run(1.1f);
		// A second press, 1.1 seconds later, saves musicFlag 0 and stops the radio.
		music.SendMessage("OnClick");
		Host.Step();
		Assert.Equal(0, PlayerPrefs.GetInt("musicFlag"));
		Assert.False(radio.isAudioPlaying);
		Host.LoadLevel(0);
		Host.Step();
		// After reloading level 0 the same radio plays again and only one AudioPickerExample
		// object exists, so the radio survives the load instead of being duplicated.
		Assert.True(radio.isAudioPlaying);
		Assert.Single(GameObject.FindGameObjectsWithTag("AudioPickerExample"));
		NoExceptions();
	}

	[Fact]
	public void VoiceButtonFlipsItsPackAndShowsIt() {
		Title();
		Show(4);
		// The voice buttons receive "Onclick" with a lower-case c; SendMessage matches the method
		// name exactly.
		GameObject.Find("Girl").SendMessage("Onclick");
		Host.Step();
		// Girl saves girl 1 and boy 0, and its image turns white while Boy's turns gray.
		Assert.Equal(new[] { 1, 0 }, new[] { PlayerPrefs.GetInt("girl"), PlayerPrefs.GetInt("boy") });
		Assert.Equal(new[] { Color.white, Color.gray }, new[] { Find<Image>("Girl").color, Find<Image>("Boy").color });
		// No frame runs between the second press and the check, so the click handler writes girl 0
		// itself.
		GameObject.Find("Girl").SendMessage("Onclick");
		Assert.Equal(0, PlayerPrefs.GetInt("girl"));
		NoExceptions();
	}

	[Fact]
	public void ShadowPicksTheQualityAndEscapeQuits() {
		PlayerPrefs.SetInt("shadow", 1);
		// A saved shadow of 1 sets the Fast quality at load, without the menu.
		Load(0);
		Assert.Equal(QualityLevel.Fast, QualitySettings.currentLevel);
		// Escape requests quit on the default platform; the next test shows Android does not.
		Host.KeyDown(KeyCode.Escape);
		Host.Step();
		Assert.True(Host.quitRequested);
		NoExceptions();
	}

	[Fact]
	public void OnAndroidEscapeDoesNotQuit() {
		Host.SetPlatform(RuntimePlatform.Android);
		Load(0);
		Host.KeyDown(KeyCode.Escape);
		Host.Step();
		Assert.False(Host.quitRequested);
		NoExceptions();
	}

	[Fact]
	public void LightModeDropsLampsAndFrameRateIsUnlockedThenSet() {
		PlayerPrefs.SetInt("shadow", -1);
		// With shadow -1 a plain DestroyLightMode object is removed, while one with mymesh keeps
		// its object and only disables the mesh.
		DestroyLightMode lamp = Built<DestroyLightMode>("Lamp");
		MeshRenderer mesh = null;
		Host.Build(() => mesh = P.Add<DestroyLightMode>(P.Obj("Window"), d => d.mymesh = P.Add<MeshRenderer>(d.gameObject)).mymesh);
		Text vSync = null, rate = null;
		Host.Build(() => {
			P.Add<FrameRate>(P.Obj("FrameRate"));
			// Two DebugText labels, one with vSync set, read back after FrameRate has run: vSync 0
			// and a frame rate of -1, Unity's value for no set target.
			vSync = P.Add<DebugText>(P.Add<Text>(P.Obj("VSync")).gameObject, d => d.vSync = true).GetComponent<Text>();
			rate = P.Add<DebugText>(P.Add<Text>(P.Obj("Rate")).gameObject).GetComponent<Text>();
		});
		Host.Step();
		Assert.True(lamp == null);
		Assert.False(mesh.enabled);
		Assert.Equal(new[] { "vSync = 0", "FrameRate = -1" }, new[] { vSync.text, rate.text });
		// Adding FramerateController afterwards sets the target frame rate to 60.
		Built<DranoRia.TurboSlicer.Examples.FramerateController>("Slicer");
		Host.Step();
		Assert.Equal(60, Application.targetFrameRate);
		NoExceptions();
	}

	[Fact]
	public void SceneChangeSavesTheSkyHourAndLoadsItsScene() {
		Load(0);
		Host.Step();
		// The sky's hour is set to 13.5 before the click so the saved value can be told from any
		// default.
		GameObject.FindWithTag("Sky").GetComponent<TOD_Sky>().Cycle.Hour = 13.5f;
		// sceneName "StageSelect" loads level 1, and the click also saves the sky's current hour
		// under "hour".
		Built<SceneChange>("Exit", s => s.sceneName = "StageSelect").SendMessage("OnClick");
		Host.Step();
		Assert.Equal(13.5f, PlayerPrefs.GetFloat("hour"));
		Assert.Equal(1, Application.loadedLevel);
		NoExceptions();
	}

	[Fact]
	public void OptionButtonOpensAndClosesOnePanel() {
		Load(0);
		GameObject panel = P.Prefab("OptionPanel");
		SceneChange button = Built<SceneChange>("Option", s => s.optionObj = panel);
		// The click sound is an AudioSource added to the button, which the press must start.
		P.Add<AudioSource>(button.gameObject, a => a.clip = P.Clip("click"));
		button.SendMessage("OnClick");
		Host.Step();
		Assert.True(button.GetComponent<AudioSource>().isPlaying);
		// The first press instantiates a copy of the panel and the second removes it; neither
		// changes the level.
		Assert.NotNull(GameObject.Find("OptionPanel(Clone)"));
		button.SendMessage("OnClick");
		Host.Step();
		Assert.Null(GameObject.Find("OptionPanel(Clone)"));
		Assert.Equal(0, Application.loadedLevel);
		NoExceptions();
	}

	[Fact]
	public void ReturnAndATitleClickGoToLevelOne() {
		Load(0);
		Built<Return>("Return").SendMessage("OnClick");
		Host.Step();
		Assert.Equal(1, Application.loadedLevel);
		Host.LoadLevel(0);
		Built<TitleTest>("Touch");
		// Back on level 0, a click with TitleTest present loads level 1 with no Step taken after
		// Host.Click.
		Host.Click(0);
		Assert.Equal(1, Application.loadedLevel);
		NoExceptions();
	}

	[Fact]
	public void OnlyThePlayerEnteringTheGateChangesScene() {
		Load(0);
		P.Add<BoxCollider>(Built<SceneChanger>("Gate", s => s.sceneName = "StageSelect").gameObject, c => c.isTrigger = true);
		Rigidbody ball = Built<Rigidbody>("Ball", r => r.useGravity = false);
		P.Add<BoxCollider>(ball.gameObject);
		Host.Step(3);
		// While untagged, the ball leaves the level at 0.
		Assert.Equal(0, Application.loadedLevel);
		ball.tag = "Player";
		// Trigger enter events fire only when an overlap begins, so the tagged ball is moved away
		// and back for the gate to see a fresh entry.
		ball.position = Vector3.up * 5f;
		Host.Step(3);
		ball.position = Vector3.zero;
		Host.Step(3);
		Assert.Equal(1, Application.loadedLevel);
		NoExceptions();
	}

	[Fact]
	public void BannerIsRequestedForItsAdUnit() {
		// myID names the ad unit that is requested; the test device id is set as well.
		Built<MyAdMob>("Ad", a => { a.myID = "unit"; a.myTest = "device"; });
		Host.Step();
		Assert.Equal(new[] { "unit" }, Host.LoadedAdUnitIds);
		NoExceptions();
	}

	[Fact]
	public void TutorialTextInEachLanguageGoesOncePassedAndTheFingerTaps() {
		// Each expected heading begins the tutorial text for language 0 to 3, quotes included.
		string[] heads = { "\"How to move\"", "\"移動方法\"", "\"走法\"", "\"걷는 방법\"" };
		Transform finger = null;
		Host.Build(() => {
			TitleScenes.SkyAndCamera();
			finger = P.Add<FingerIndex>(P.Obj("Finger")).transform;
		});
		for (int i = 0; i < 4; i++) {
			PlayerPrefs.SetInt("language", i);
			Text text = null;
			// Each panel is named Tutorial plus the language index, and its text is placed 10
			// units along z.
			Host.Build(() => text = P.Add<Text>(P.Obj("Text", P.Obj("Panel", P.Obj("Tutorial" + i)))));
			text.transform.position = Vector3.forward * 10f;
			P.Add<Tutorial>(text.gameObject);
			Host.Step();
			// After one frame each panel's text starts with the heading of the language saved at
			// that point.
			Assert.StartsWith(heads[i], text.text);
		}
		// The finger starts rolled 40 degrees about z and after 0.4 seconds has also tipped 30
		// degrees about x.
		Assert.True(finger.localRotation == Quaternion.Euler(0, 0, 40));
		Host.Run(0.4f);
		Assert.True(finger.localRotation == Quaternion.Euler(30, 0, 40));
		// Moving the camera to z 11 takes it past the texts at z 10, and one frame later the
		// tutorials are gone.
		Camera.main.transform.position = Vector3.forward * 11f;
		Host.Step();
		Assert.Null(GameObject.Find("Tutorial0"));
		Assert.Null(GameObject.Find("Tutorial3"));
		NoExceptions();
	}

	// The loading screen's scenery: the camera, the car (a wheel under it) or the cow it follows,
	// the rollers and the spawner of scenery models.
	static CreateLoadingObj LoadingScenery() {
		CreateLoadingObj spawner = null;
		Host.Build(() => {
			P.Add<Camera>(P.Obj("Main Camera", null, "MainCamera"));
			GameObject car = P.Obj("Car", null, "Genkan");
			P.Add<Rigidbody>(car);
			P.Add<AudioSource>(car, a => a.volume = 0f);
			P.Add<LoadingCar>(car);
			P.Add<Wheel>(P.Obj("Wheel", car));
			// The cow sits 1000 units along x, far from the car, so following it moves the scenery
			// there.
			P.Obj("Cow").transform.position = Vector3.right * 1000f;
			GameObject roller = P.Obj("Roller");
			P.Add<AudioSource>(roller);
			// The outer roller gets masterSpeed 15; the drum inside has a kinematic body and a
			// Roller of its own.
			P.Add<Roller>(roller, r => r.masterSpeed = 15f);
			P.Add<Rigidbody>(P.Obj("Drum", roller), r => r.isKinematic = true);
			P.Add<Roller>(GameObject.Find("Drum"));
			GameObject tree = P.Prefab("Tree");
			// The spawner's only model is the Tree prefab, so every spawned child is a Tree clone.
			spawner = P.Add<CreateLoadingObj>(P.Obj("Spawner"), c => c.model = new[] { tree });
			P.Add<Rigidbody>(spawner.gameObject, r => r.useGravity = false);
		});
		return spawner;
	}

	[Fact]
	public void LoadingSceneryRunsPastTheCar() {
		CreateLoadingObj spawner = LoadingScenery();
		Host.Step(3);
		Transform first = spawner.transform.GetChild(0);
		Assert.Equal("Tree(Clone)", first.name);
		// In the same three frames the car starts moving up, its volume rises from 0 into 0.01 to
		// 0.1, the wheel turns to 120 degrees about x, the roller sound takes pitch 1.5 and the
		// drum turns to 45 degrees about y.
		Assert.True(GameObject.Find("Car").GetComponent<Rigidbody>().velocity.y > 0f);
		Assert.InRange(GameObject.Find("Car").GetComponent<AudioSource>().volume, 0.01f, 0.1f);
		Assert.True(GameObject.Find("Wheel").transform.localRotation == Quaternion.Euler(120f, 0f, 0f));
		Assert.Equal(1.5f, GameObject.Find("Roller").GetComponent<AudioSource>().pitch);
		Assert.True(GameObject.Find("Drum").transform.rotation == Quaternion.Euler(0f, 45f, 0f));
		Host.Run(0.7f);
		// After 0.7 seconds the first tree is destroyed and a single child remains, while the
		// spawner has moved to between 0 and 300 on x.
		Assert.True(first == null);
		Assert.InRange(spawner.transform.position.x, 0f, 300f);
		Assert.Equal(1, spawner.transform.childCount);
		NoExceptions();
	}

	[Fact]
	public void WithTheCowTheCarLeavesAndTheSceneryFollowsTheCow() {
		// With CarNumber 1 the car is destroyed and the spawner heads to the cow near x 1000.
		PlayerPrefs.SetInt("CarNumber", 1);
		CreateLoadingObj spawner = LoadingScenery();
		Host.Run(0.7f);
		Assert.Null(GameObject.Find("Car"));
		Assert.InRange(spawner.transform.position.x, 950f, 1300f);
		NoExceptions();
	}
}
