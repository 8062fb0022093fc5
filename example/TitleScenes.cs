// Level 0, the opening (loading screen, title, option carousel with its settings, book, music),
// and level 1, where the start button leads (a labelled button to the stage), built as their
// scenes would hold them.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds level 0 and level 1 for Host to load. Opening makes a camera with ScreenResolution, the
/// music objects, a book, and a load screen carrying Title. It also makes an Options object with
/// one child per Panels entry, each filled with option buttons, and a Selector with Left and Right.
/// StageSelect makes a camera and one StageButton whose GUIs has sceneName Stage. Both start from
/// SkyAndCamera, and many controls come from Button, so each has an Image, a Button and a Text
/// label child.
/// </summary>
public static class TitleScenes {
	/// <summary>
	/// The option panels, created under Options in this order; Program reports the first one
	/// GameObject.Find sees.
	/// </summary>
	public static readonly string[] Panels = { "Language", "AnimalLevel", "YukkuriNumber", "Shadow", "QuickSale", "Controll", "GameStart" };

	// The sky and the camera with YukkuriSpawn that every scene's scripts read.
	public static GameObject SkyAndCamera(GameObject cameraParent = null) {
		GameObject sky = P.Obj("Sky", null, "Sky");
		P.Add<TOD_Sky>(sky);
		P.Add<TOD_Time>(sky);
		P.Add<TOD_Weather>(sky);
		// On the Player layer when given a parent, layer 0 otherwise.
		GameObject cam = P.Obj("Main Camera", cameraParent, "MainCamera", cameraParent != null ? P.Player : 0);
		P.Add<Camera>(cam);
		P.Add<AudioSource>(cam);
		// StageScene reads this same component back and fills its prefabs.
		P.Add<YukkuriSpawn>(cam, s => s.stageNum = -1);
		return cam;
	}

	// A UI button: an Image, a Button and its Text label as first child.
	public static GameObject Button(string name, GameObject parent) {
		GameObject button = P.Obj(name, parent);
		P.Add<Image>(button);
		P.Add<Button>(button);
		P.Add<Text>(P.Obj("Label", button));
		return button;
	}

	/// <summary>
	/// A Button carrying a ModeSelect configured by set.
	/// </summary>
	static void Mode(string name, GameObject panel, System.Action<ModeSelect> set) {
		P.Add<ModeSelect>(Button(name, panel), set);
	}

	public static void Opening() {
		P.Add<ScreenResolution>(SkyAndCamera());
		GameObject admob = P.Prefab("Admob", "Admob");
		P.Add<MyAdMob>(admob, a => { a.myID = "banner"; a.myTest = "device"; });
		GameObject radio = P.Prefab("AudioPicker", "AudioPickerExample");
		P.Add<DestroyMusic>(radio);
		P.Add<Crosstales.Radio.RadioPlayer>(P.Obj("RadioPlayer", radio), r => r.PlayOnStart = true);

		GameObject book = P.Obj("Book");
		P.Add<MegaBookBuilder>(book, b => b.LengthSegs = 10);
		P.Add<PageCanvas>(book, p => p.bookMaster = true);
		GameObject page = P.Obj("Page2", book);
		P.Add<PageCanvas>(page, p => p.myMaxPage = 2);
		P.Obj("Content", page);

		GameObject canvas = P.Obj("Canvas");
		P.Add<Canvas>(canvas);
		P.Add<musicTest>(P.Obj("BGM", canvas), m => { m.option = true; m.audioPicker = radio; });
		GameObject loading = P.Obj("LoadScreen", canvas);
		P.Add<Text>(loading);
		GameObject title = P.Obj("Title", canvas);
		// Title goes on the LoadScreen object, not on the Title object, with loadScreen set.
		P.Add<Title>(loading, t => { t.loadScreen = true; t.admobObj = admob; });

		GameObject options = P.Obj("Options", title);
		foreach (string panel in Panels) P.Obj(panel, options);
		GameObject language = options.transform.Find("Language").gameObject;
		// P.Add runs the lambda at once, so each button gets the current i, 0 to 3, not the value
		// after the loop.
		for (int i = 0; i < 4; i++) P.Add<LanguageSelect>(Button("LanguageButton" + i, language), l => { l.selectText = true; l.language = i; });
		P.Add<PageCanvas>(Button("PageButton", title), p => { p.pageButton = true; p.pageNum = 5; });
		GameObject animals = options.transform.Find("AnimalLevel").gameObject;
		for (int i = 0; i < 3; i++) Mode("Animal" + i, animals, m => { m.animalLevelSelerct = true; m.thisAnimalLV = i; });
		for (int i = 0; i < 2; i++) Mode("Predation" + i, animals, m => { m.hoshokuOn = true; m.myNumber = i; });
		GameObject number = options.transform.Find("YukkuriNumber").gameObject;
		foreach (int n in new[] { 0, 20, 80 }) Mode("Number" + n, number, m => { m.thisYukkuriNumber = true; m.myYukkuriNumber = n; });
		GameObject shadow = options.transform.Find("Shadow").gameObject;
		// Three buttons with myNumber -1, 0 and 1.
		for (int i = -1; i < 2; i++) Mode("Shadow" + i, shadow, m => { m.shadowSelect = true; m.myNumber = i; });
		for (int i = -1; i < 2; i++) Mode("Kaizoudo" + i, shadow, m => { m.kaizoudoSelect = true; m.myNumber = i; });
		GameObject extra = options.transform.Find("QuickSale").gameObject;
		P.Add<ExtraSetting>(P.Add<Toggle>(P.Obj("ImageFilter", extra)).gameObject, e => e.saveString = "imageFilter");
		P.Add<ExtraSetting>(P.Add<Toggle>(P.Obj("SkinHead", extra)).gameObject, e => { e.saveString = "noSkinHead"; e.no = true; });
		GameObject music = Button("Music", extra);
		P.Add<AudioSource>(music);
		P.Add<musicTest>(music, m => m.audioPicker = radio);
		P.Add<VoiceSelect>(Button("Boy", extra), v => { v.myColor0 = Color.gray; v.myColor1 = Color.white; });
		P.Add<VoiceSelect>(Button("Girl", extra), v => { v.myColor0 = Color.gray; v.myColor1 = Color.white; v.girl = true; });
		GameObject controls = options.transform.Find("Controll").gameObject;
		for (int i = 0; i < 2; i++) Mode("Controll" + i, controls, m => { m.controll = true; m.controllNum = i; m.myNumber = i; });
		for (int i = 0; i < 4; i++) Mode("Gyro" + i, controls, m => { m.gyroMode = true; m.myNumber = i; });
		// The start control is a child named text under the GameStart panel, the path Program
		// presses.
		GameObject start = P.Obj("text", options.transform.Find("GameStart").gameObject);
		P.Add<Text>(start);
		P.Add<Button>(start);
		P.Add<LanguageSelect>(start, l => l.thisIsGameStart = true);
		GameObject startLabel = P.Obj("Label", start);
		P.Add<Text>(startLabel);
		P.Add<LanguageSelect>(startLabel, l => l.titleText = true);
		GameObject gameStart = start.transform.parent.gameObject;
		Mode("GameMode", gameStart, m => m.gameModeSelect = true);
		Mode("Normal", gameStart, m => { m.realHardSelect = true; m.gameModeSelect = true; });
		GameObject season = Button("SeasonChange", gameStart);
		// The Hard button keeps a reference to the SeasonChange button made just before it.
		Mode("Hard", gameStart, m => { m.realHardSelect = true; m.gameModeSelect = true; m.hard = true; m.spObj = season; });
		// SeasonChange gets the same flags as Hard, plus spMode.
		P.Add<ModeSelect>(season, m => { m.realHardSelect = true; m.gameModeSelect = true; m.hard = true; m.spMode = true; });

		GameObject selector = P.Obj("Selector", options);
		P.Add<TitleSelect>(selector);
		// -1 and +1 tell the Left and Right controls apart; Program presses Right until GameStart
		// shows.
		P.Add<TitleSelect>(P.Obj("Left", selector), t => t.thisIsSelecterNum = -1);
		P.Add<TitleSelect>(P.Obj("Right", selector), t => t.thisIsSelecterNum = 1);
	}

	public static void StageSelect() {
		SkyAndCamera();
		GameObject canvas = P.Obj("Canvas");
		P.Add<Canvas>(canvas);
		GameObject button = P.Obj("StageButton", canvas);
		P.Add<Image>(button);
		P.Add<Button>(button);
		// Matches the name registered for level 2 in Program.
		P.Add<GUIs>(button, g => g.sceneName = "Stage");
		GameObject label = P.Obj("Label", button);
		P.Add<Text>(label);
		P.Add<LanguageSelect>(label, l => { l.thisIsGui = true; l.yukkuriStageNumber = 1; });
	}
}
