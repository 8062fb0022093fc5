// Stand-in for Unity's static settings and services: Time, Screen, Application, QualitySettings,
// RenderSettings, PlayerPrefs (in memory) and Debug (to the console; exceptions counted).
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale { get; set; } = 1f;
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static int frameCount { get; internal set; }
	}

	public static class Screen {
		public static int width { get; internal set; } = 1280;
		public static int height { get; internal set; } = 720;
		/// <summary>
		/// Only the size is stored: the fullscreen flag is ignored, while Unity also switches the
		/// window mode with it.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
		public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate) { SetResolution(width, height, fullscreen); }
	}

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

	public static class Application {
		public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.WindowsPlayer;
		public static int targetFrameRate { get; set; } = -1;
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; } = "";
		/// <summary>
		/// Only sets the flag that makes Host.Step run no further frames, while Unity closes a
		/// running player.
		/// </summary>
		public static void Quit() { Host.quitRequested = true; }
		public static void LoadLevel(int index) { Engine.pendingLevel = index; }
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
	}

	public enum QualityLevel { Fastest, Fast, Simple, Good, Beautiful, Fantastic }

	public static class QualitySettings {
		public static QualityLevel currentLevel { get; set; } = QualityLevel.Good;
		public static int vSyncCount { get; set; } = 1;
	}

	public static class RenderSettings {
		public static float fogEndDistance { get; set; } = 300f;
		public static Color fogColor { get; set; } = new Color(0.5f, 0.5f, 0.5f, 1f);
	}

	public static class PlayerPrefs {
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static T Get<T>(string key, T defaultValue) { object v; return values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue; }
		public static int GetInt(string key) { return Get(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
		public static string GetString(string key) { return Get(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteKey(string key) { values.Remove(key); }
		public static void DeleteAll() { values.Clear(); }
		/// <summary>
		/// Does nothing, since values live only in memory, while Unity writes them to persistent
		/// storage.
		/// </summary>
		public static void Save() {}
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogException(Exception exception) {
			Host.exceptions.Add(exception);
			Console.Error.WriteLine(exception);
		}
	}
}
