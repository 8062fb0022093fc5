// Stand-in for Unity Standard Assets' CrossPlatformInputManager: GetAxis hands on to the engine's Input.GetAxis.
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput {
	public static class CrossPlatformInputManager {
		public static float GetAxis(string name) {
			return Input.GetAxis(name);
		}
	}
}
