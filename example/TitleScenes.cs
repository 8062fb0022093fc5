// Level 0, the opening (loading screen, title, option carousel, book), and level 1, where the
// start button leads (a button to the stage), built as their scenes would hold them.
using UnityEngine;
using UnityEngine.UI;

public static class TitleScenes {
	public static readonly string[] Panels = { "Language", "AnimalLevel", "YukkuriNumber", "Shadow", "QuickSale", "Controll", "GameStart" };

	// The sky and the camera with YukkuriSpawn that every scene's scripts read.
	public static GameObject SkyAndCamera(GameObject cameraParent = null) {
		GameObject sky = P.Obj("Sky", null, "Sky");
		P.Add<TOD_Sky>(sky);
		P.Add<TOD_Time>(sky);
		P.Add<TOD_Weather>(sky);
		GameObject cam = P.Obj("Main Camera", cameraParent, "MainCamera", cameraParent != null ? P.Player : 0);
		P.Add<Camera>(cam);
		P.Add<AudioSource>(cam);
		P.Add<YukkuriSpawn>(cam, s => s.stageNum = -1);
		return cam;
	}

	public static void Opening() {
		SkyAndCamera();
		GameObject admob = P.Prefab("Admob", "Admob");
		P.Add<MyAdMob>(admob, a => { a.myID = "banner"; a.myTest = "device"; });

		GameObject book = P.Obj("Book");
		P.Add<MegaBookBuilder>(book, b => b.LengthSegs = 10);
		P.Add<PageCanvas>(book, p => p.bookMaster = true);

		GameObject canvas = P.Obj("Canvas");
		P.Add<Canvas>(canvas);
		GameObject loading = P.Obj("LoadScreen", canvas);
		P.Add<Text>(loading);
		GameObject title = P.Obj("Title", canvas);
		P.Add<Title>(loading, t => { t.loadScreen = true; t.admobObj = admob; });

		GameObject options = P.Obj("Options", title);
		foreach (string panel in Panels) P.Obj(panel, options);
		GameObject language = options.transform.Find("Language").gameObject;
		for (int i = 0; i < 4; i++) {
			GameObject button = P.Obj("LanguageButton" + i, language);
			P.Add<Button>(button);
			P.Add<LanguageSelect>(button, l => { l.selectText = true; l.language = i; });
			P.Add<Text>(P.Obj("Label", button));
		}
		GameObject start = P.Obj("text", options.transform.Find("GameStart").gameObject);
		P.Add<Text>(start);
		P.Add<Button>(start);
		P.Add<LanguageSelect>(start, l => l.thisIsGameStart = true);
		GameObject startLabel = P.Obj("Label", start);
		P.Add<Text>(startLabel);
		P.Add<LanguageSelect>(startLabel, l => l.titleText = true);

		GameObject selector = P.Obj("Selector", options);
		P.Add<TitleSelect>(selector);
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
		P.Add<GUIs>(button, g => g.sceneName = "Stage");
	}
}
