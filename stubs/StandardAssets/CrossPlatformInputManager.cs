// Stand-in for Unity Standard Assets' CrossPlatformInputManager: GetAxis gives the value of an on-screen joystick's
// virtual axis while the host holds one (Host.SetVirtualAxis), else hands on to the engine's Input.GetAxis.
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput {
	public static class CrossPlatformInputManager {
		internal static readonly Dictionary<string, float> virtualAxes = new Dictionary<string, float>();

		public static float GetAxis(string name) {
			float value;
			return virtualAxes.TryGetValue(name, out value) ? value : Input.GetAxis(name);
		}
	}
}
