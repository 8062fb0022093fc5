// Stand-in for Unity's immediate-mode GUI (GUI, GUIStyle, GUIStyleState, TextAnchor): nothing is
// drawn; GUI.TextField returns its text with what the host has typed (Host.TypeText) since.
namespace UnityEngine {
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class GUIStyleState {
		public Color textColor { get; set; }
	}

	public class GUIStyle {
		public GUIStyleState normal { get; set; } = new GUIStyleState();
		public int fontSize { get; set; }
		public TextAnchor alignment { get; set; }
	}

	public static class GUI {
		internal static string typed = "";

		// The typed text goes to the first field drawn after it; '\b' deletes a character.
		public static string TextField(Rect position, string text, int maxLength, GUIStyle style) {
			string s = text ?? "";
			foreach (char c in typed) s = c != '\b' ? s + c : s.Length > 0 ? s.Substring(0, s.Length - 1) : s;
			typed = "";
			return maxLength >= 0 && s.Length > maxLength ? s.Substring(0, maxLength) : s;
		}
	}
}
