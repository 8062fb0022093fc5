// The start: registers the scenes it builds, loads the opening, presses what a player presses
// and prints what a player would see. The argument is how many game seconds to play on the stage.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the game headlessly. It registers the four scene builders under their level numbers and
/// loads level 0. It then steps Host while pressing what a player would, from the title to the
/// stage, and prints each creature's state once per game second. It returns 0 when Host recorded no
/// exceptions and 1 otherwise.
/// </summary>
public static class Program {
	public static void RegisterScenes() {
		Host.RegisterScene(0, "Title", TitleScenes.Opening);
		Host.RegisterScene(1, "StageSelect", TitleScenes.StageSelect);
		Host.RegisterScene(2, "Stage", StageScene.Build);
		Host.RegisterScene(14, "Hand", HandScene.Build);
	}

	public static int Main(string[] args) {
		// Parsed with the invariant culture, so "2.5" works in any locale; with no argument 30
		// seconds are played.
		float seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 30f;
		RegisterScenes();
		Host.LoadLevel(0);
		Text loading = GameObject.Find("LoadScreen").GetComponent<Text>();
		// Unity's overloaded == makes a destroyed Text compare equal to null, so the loop ends
		// once the load screen is gone.
		while (loading != null) {
			Console.WriteLine("Loading " + loading.text);
			Host.Step(40);
		}
		Console.WriteLine("Title shown; visible panel: " + TitleScenes.Panels.First(p => GameObject.Find(p) != null));
		GameObject right = GameObject.Find("Right");
		while (GameObject.Find("GameStart") == null) {
			right.SendMessage("OnClick");
			Host.Step();
		}
		Console.WriteLine("Visible panel: GameStart; pressing the start button");
		GameObject.Find("GameStart").transform.Find("text").SendMessage("OnClick");
		Host.Step(3);
		Console.WriteLine("Level " + Application.loadedLevel + " (" + Application.loadedLevelName + "); pressing the stage button");
		Host.Step(10);
		GameObject.Find("StageButton").SendMessage("OnClick");
		Host.Step();
		Console.WriteLine("Level " + Application.loadedLevel + " (" + Application.loadedLevelName + ")");
		// Counts whole seconds only, so with 2.5 it runs seconds 1 and 2; it stops early if Host
		// reports a quit request.
		for (int second = 1; second <= seconds && !Host.quitRequested; second++) {
			Host.Run(1f);
			Console.WriteLine("-- game second " + second);
			foreach (GameObject go in GameObject.FindGameObjectsWithTag("Yukkuri")) {
				YukkuriMove2 y = go.GetComponent<YukkuriMove2>();
				AudioClip voice = go.GetComponent<AudioSource>().clip;
				// Prints serifu when it is not empty, else the AudioSource clip's name, else an
				// empty string.
				Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} type {1} at {2} hunger {3:0} sleep {4:0} mood {5:0} says \"{6}\"",
					go.name, y.myType, go.transform.position, y.kuufukuTime, y.sleepTime, y.kanjouTime, y.serifu != "" ? y.serifu : voice != null ? voice.name : ""));
			}
		}
		Console.WriteLine(Host.exceptions.Count + " exceptions");
		return Host.exceptions.Count == 0 ? 0 : 1;
	}
}
