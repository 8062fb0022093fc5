// Stand-in for Unity's Animator (parameters by name, speed, controller, layer weights; no state
// machine runs), RuntimeAnimatorController, and AnimationCurve/Keyframe (linear between keys).
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class RuntimeAnimatorController : Object {}

	public class Animator : Behaviour {
		// readonly: a copy made by Instantiate starts with its own, empty parameters, as in Unity.
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		readonly Dictionary<int, float> layerWeights = new Dictionary<int, float>();
		RuntimeAnimatorController controller;

		public float speed { get; set; } = 1f;

		// A new controller starts over from its own defaults.
		public RuntimeAnimatorController runtimeAnimatorController {
			get { return controller; }
			set {
				if (ReferenceEquals(value, controller)) return;
				controller = value;
				floats.Clear();
				ints.Clear();
				bools.Clear();
				layerWeights.Clear();
			}
		}

		public void SetFloat(string name, float value) { floats[name] = value; }
		public float GetFloat(string name) { return Get(floats, name); }
		public void SetInteger(string name, int value) { ints[name] = value; }
		public int GetInteger(string name) { return Get(ints, name); }
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return Get(bools, name); }

		public void SetLayerWeight(int layerIndex, float weight) { layerWeights[layerIndex] = weight; }

		static T Get<T>(Dictionary<string, T> values, string name) {
			T v;
			values.TryGetValue(name, out v);
			return v;
		}
	}

	public struct Keyframe {
		public float time { get; set; }
		public float value { get; set; }

		public Keyframe(float time, float value) { this.time = time; this.value = value; }
	}

	public class AnimationCurve {
		Keyframe[] keyframes;

		public AnimationCurve() { keyframes = new Keyframe[0]; }
		public AnimationCurve(params Keyframe[] keys) {
			keyframes = (Keyframe[])keys.Clone();
			Array.Sort(keyframes, (a, b) => a.time.CompareTo(b.time));
		}

		// Clamped at both ends; an empty curve gives 0.
		public float Evaluate(float time) {
			if (keyframes.Length == 0) return 0f;
			if (time <= keyframes[0].time) return keyframes[0].value;
			for (int i = 1; i < keyframes.Length; i++) {
				Keyframe a = keyframes[i - 1], b = keyframes[i];
				if (time > b.time) continue;
				float span = b.time - a.time;
				return span <= 0f ? b.value : a.value + (b.value - a.value) * (time - a.time) / span;
			}
			return keyframes[keyframes.Length - 1].value;
		}
	}
}
