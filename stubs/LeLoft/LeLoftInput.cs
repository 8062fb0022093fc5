// Stand-in for the LeLoft package's LeLoftInput: the pointer in the UI's top-left-origin screen space, Click while the
// button is held, and a release handed to the game's LeLoftUi (GetUiButton) and the button found (ClickUp).
// LeLoftUi and LeLoftUiButton live in the game assembly, so they are reached by reflection on the live objects.
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

public class LeLoftInput : MonoBehaviour {
	public static LeLoftInput instance;

	public bool Click {
		get { return Input.GetMouseButton(0); }
	}

	void Awake() {
		instance = this;
	}

	public bool TryInputPosition(out Vector2 position) {
		Vector3 m = Input.mousePosition;
		position = new Vector2(m.x, Screen.height - m.y);
		return m.x >= 0 && m.x <= Screen.width && m.y >= 0 && m.y <= Screen.height;
	}

	void Update() {
		Vector2 pos;
		if (!Input.GetMouseButtonUp(0) || !TryInputPosition(out pos)) return;
		foreach (Object o in FindObjectsOfType(typeof(MonoBehaviour))) {
			if (o.GetType().Name != "LeLoftUi") continue;
			object[] args = new object[] { pos, null };
			if ((bool)Call(o, "GetUiButton", args) && args[1] != null) Call(args[1], "ClickUp", new object[] { pos });
			return;
		}
	}

	static object Call(object target, string method, object[] args) {
		try {
			return target.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
		} catch (TargetInvocationException e) {
			ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			throw;
		}
	}
}
