// Host-side part of the state-only engine parts: typing into GUI text fields, finishing the
// on-screen keyboard, and the calls the game made through the Android Java bridge.
using System.Collections.Generic;

namespace UnityEngine {
	public static partial class Host {
		// "class.member" for every Call, CallStatic and GetStatic, in order.
		public static readonly List<string> AndroidCalls = new List<string>();

		// Typed text reaches the next GUI.TextField; '\b' deletes a character.
		public static void TypeText(string text) { GUI.typed += text; }

		// The user finishes the keyboard last opened by TouchScreenKeyboard.Open.
		public static void FinishKeyboard(string text) {
			TouchScreenKeyboard k = TouchScreenKeyboard.last;
			if (k == null) return;
			k.text = text;
			k.done = true;
			k.active = false;
		}

		internal static void ResetState() {
			AndroidCalls.Clear();
			GUI.typed = "";
			TouchScreenKeyboard.last = null;
		}
	}
}
