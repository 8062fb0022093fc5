// Host-side part of the CrossPlatformInputManager stand-in: an on-screen joystick held at a value on its virtual
// axis (e.g. "Horizontal2"); 0 lets it go.
using UnityStandardAssets.CrossPlatformInput;

namespace UnityEngine {
	public static partial class Host {
		public static void SetVirtualAxis(string name, float value) {
			if (value == 0f) CrossPlatformInputManager.virtualAxes.Remove(name);
			else CrossPlatformInputManager.virtualAxes[name] = value;
		}
	}
}
