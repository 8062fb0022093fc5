// Stand-in for Unity's Input: the mouse buttons, keys and pointer that the host presses and moves,
// read by the game as held, pressed this frame or released this frame.
using System.Collections.Generic;

namespace UnityEngine {
	public enum KeyCode {
		None = 0, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, D = 100, N = 110, Q = 113, S = 115, W = 119,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow
	}

	public static class Input {
		internal static readonly HashSet<int> held = new HashSet<int>(), down = new HashSet<int>(), up = new HashSet<int>();
		internal static Vector3 pointer;
		internal static Vector2 pointerDelta;
		internal const int MouseBase = 1000;

		public static Vector3 mousePosition { get { return pointer; } }
		public static bool GetMouseButton(int button) { return held.Contains(MouseBase + button); }
		public static bool GetMouseButtonDown(int button) { return down.Contains(MouseBase + button); }
		public static bool GetMouseButtonUp(int button) { return up.Contains(MouseBase + button); }
		public static bool GetKey(KeyCode key) { return held.Contains((int)key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains((int)key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains((int)key); }

		// "Mouse X/Y" follow the pointer's movement this frame (0.1 a pixel); Horizontal and
		// Vertical are -1, 0 or 1 from the arrow and WASD keys.
		public static float GetAxis(string axisName) {
			switch (axisName) {
				case "Mouse X": return pointerDelta.x * 0.1f;
				case "Mouse Y": return pointerDelta.y * 0.1f;
				case "Horizontal": return Axis(KeyCode.RightArrow, KeyCode.D) - Axis(KeyCode.LeftArrow, KeyCode.A);
				case "Vertical": return Axis(KeyCode.UpArrow, KeyCode.W) - Axis(KeyCode.DownArrow, KeyCode.S);
			}
			return 0f;
		}
		static float Axis(KeyCode a, KeyCode b) { return GetKey(a) || GetKey(b) ? 1f : 0f; }

		internal static void EndFrame() {
			down.Clear();
			up.Clear();
			pointerDelta = Vector2.zero;
		}
	}
}
