// The start: registers the scenes it builds, loads the opening, presses what a player presses
// and prints what a player would see. The argument is how many game seconds to play on the stage.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	public static void RegisterScenes() {
		Host.RegisterScene(0, "Title", TitleScenes.Opening);
		Host.RegisterScene(1, "StageSelect", TitleScenes.StageSelect);
	}

	public static int Main(string[] args) {
		float seconds = args.Length > 0 ? float.Parse(args[0], System.Globalization.CultureInfo.InvariantCulture) : 30f;
		RegisterScenes();
		Host.LoadLevel(0);
		Text loading = P.Find<Text>("LoadScreen");
		while (loading != null) {
			Console.WriteLine("Loading " + loading.text);
			Host.Step(40);
		}
		Host.Step();
		Console.WriteLine("Visible panel: " + TitleScenes.Panels.First(p => GameObject.Find(p) != null));
		GameObject.Find("Right").SendMessage("OnClick");
		Host.Step();
		Console.WriteLine("Visible panel: " + TitleScenes.Panels.First(p => GameObject.Find(p) != null));
		return Host.exceptions.Count == 0 ? 0 : 1;
	}
}
