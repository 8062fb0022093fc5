// The host's side of the engine stand-in (no Unity type): it steps frames, presses keys and mouse
// buttons, moves the pointer, sets the platform and screen, registers the scenes it builds and
// holds prefabs outside the scene. It counts the exceptions that the scripts' messages threw.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static partial class Host {
		public struct Scene { public int index; public string name; public Action build; }

		static readonly List<Scene> scenes = new List<Scene>();
		public static readonly List<Exception> exceptions = new List<Exception>();
		public static bool quitRequested;
		public static float frameTime = 1f / 60f;

		public static void Reset() {
			Engine.Reset();
			Random.Seed(0);
			Physics.ResetState();
			ResetState();
			ResetSensors();
			scenes.Clear();
			exceptions.Clear();
			quitRequested = false;
			PlayerPrefs.DeleteAll();
			Time.time = 0f;
			Time.deltaTime = 0f;
			Time.frameCount = 0;
			Time.timeScale = 1f;
			Time.fixedDeltaTime = 0.02f;
			Input.held.Clear();
			Input.EndFrame();
			Input.pointer = Vector3.zero;
			Screen.width = 1280;
			Screen.height = 720;
			Application.platform = RuntimePlatform.WindowsPlayer;
			Application.loadedLevel = 0;
			Application.loadedLevelName = "";
			Application.targetFrameRate = -1;
			QualitySettings.currentLevel = QualityLevel.Good;
			QualitySettings.vSyncCount = 1;
			RenderSettings.fogEndDistance = 300f;
			RenderSettings.fogColor = new Color(0.5f, 0.5f, 0.5f, 1f);
			GoogleMobileAds.Api.BannerView.loaded.Clear();
			SensorHelper.fallback = RotationFallbackType.RotationQuaternion;
			UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.virtualAxes.Clear();
		}

		public static void Step() { Step(1); }
		public static void Step(int frames) {
			for (int i = 0; i < frames && !quitRequested; i++) {
				Engine.Frame(frameTime);
				Input.EndFrame();
			}
		}
		public static void Run(float seconds) { Step(Mathf.CeilToInt(seconds / frameTime)); }

		public static void KeyDown(KeyCode key) { Press((int)key); }
		public static void KeyUp(KeyCode key) { Release((int)key); }
		public static void MouseDown(int button) { Press(Input.MouseBase + button); }
		public static void MouseUp(int button) { Release(Input.MouseBase + button); }
		public static void Click(int button) { MouseDown(button); Step(); MouseUp(button); Step(); }
		static void Press(int code) { if (Input.held.Add(code)) Input.down.Add(code); }
		static void Release(int code) { if (Input.held.Remove(code)) Input.up.Add(code); }
		public static void MovePointer(Vector3 position) {
			Input.pointerDelta += (Vector2)(position - Input.pointer);
			Input.pointer = position;
		}

		public static void SetPlatform(RuntimePlatform platform) { Application.platform = platform; }
		public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }

		public static void RegisterScene(int index, string name, Action build) {
			scenes.Add(new Scene { index = index, name = name, build = build });
		}
		internal static Scene FindScene(object level) {
			foreach (Scene s in scenes) if (level.Equals(s.index) || level.Equals(s.name)) return s;
			return level is int ? new Scene { index = (int)level, name = "" } : new Scene { index = -1, name = (string)level };
		}
		// Loads a level at once, as the player does at launch (the game asks through Application.LoadLevel).
		public static void LoadLevel(int index) { Engine.LoadLevelNow(index); }

		// Builds objects as a scene holds them: their Awake and OnEnable run once all are made.
		public static void Build(Action build) { Engine.Build(build); }

		// A root object held outside the scene: not found, not updated, woken only in its copies.
		public static GameObject Prefab(string name) {
			GameObject go = new GameObject(name);
			go.isPrefab = true;
			return go;
		}
	}
}
