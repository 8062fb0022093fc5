// Stand-in for Unity's device bridges: TouchScreenKeyboard (the host finishes it with
// Host.FinishKeyboard) and the Android Java bridge (AndroidJavaObject/Class/Runnable), whose
// calls are recorded in Host.AndroidCalls as "class.member"; runOnUiThread runs its runnable.
namespace UnityEngine {
	public enum TouchScreenKeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress, Social, Search }

	public class TouchScreenKeyboard {
		internal static TouchScreenKeyboard last;

		public string text { get; set; }
		public bool active { get; set; }
		public bool done { get; internal set; }

		TouchScreenKeyboard(string text) { this.text = text; active = true; }

		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType) {
			last = new TouchScreenKeyboard(text ?? "");
			return last;
		}
	}

	public delegate void AndroidJavaRunnable();

	public class AndroidJavaObject {
		readonly string className;

		public AndroidJavaObject(string className, params object[] args) { this.className = className; }

		public void Call(string methodName, params object[] args) {
			Host.AndroidCalls.Add(className + "." + methodName);
			if (methodName == "runOnUiThread" && args.Length > 0 && args[0] is AndroidJavaRunnable) ((AndroidJavaRunnable)args[0])();
		}
		public void CallStatic(string methodName, params object[] args) { Host.AndroidCalls.Add(className + "." + methodName); }
		// An object field gives an object named after the field; other types their default.
		public T GetStatic<T>(string fieldName) {
			Host.AndroidCalls.Add(className + "." + fieldName);
			if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(className + "." + fieldName);
			return default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) : base(className) {}
	}
}
