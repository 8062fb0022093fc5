// Blank placeholders for what the scenes would hold: empty objects, silent clips and plain
// materials, and the way a scene sets a component's fields (private serialized ones included).
using System;
using System.Reflection;
using UnityEngine;

public static class P {
	public const int Default = 0, Water = 4, Player = 8, Ground = 9;

	public static GameObject Obj(string name, GameObject parent = null, string tag = null, int layer = 0) {
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform, false);
		if (tag != null) go.tag = tag;
		go.layer = layer;
		return go;
	}

	public static GameObject Prefab(string name, string tag = null) {
		GameObject go = Host.Prefab(name);
		if (tag != null) go.tag = tag;
		return go;
	}

	public static T Add<T>(GameObject go, Action<T> set = null) where T : Component {
		T c = go.AddComponent<T>();
		if (set != null) set(c);
		return c;
	}

	// A private [SerializeField] field, as the scene file would set it.
	public static void Set(object target, string field, object value) {
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
	}

	public static AudioClip Clip(string name) {
		return AudioClip.Create(name, 44100, 1, 44100, false);
	}

	// Gives every AudioClip and AudioClip[] field left empty one silent clip named after it.
	public static void Sounds(object target) {
		foreach (FieldInfo f in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
			if (f.FieldType == typeof(AudioClip) && f.GetValue(target) == null) f.SetValue(target, Clip(f.Name));
			Array a = f.GetValue(target) as Array;
			if (f.FieldType == typeof(AudioClip[]) && (a == null || a.Length == 0)) f.SetValue(target, new AudioClip[] { Clip(f.Name) });
		}
	}

	// Gives every Material field left empty a plain material named after it.
	public static void Materials(object target) {
		foreach (FieldInfo f in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
			if (f.FieldType == typeof(Material) && f.GetValue(target) == null) f.SetValue(target, Mat(f.Name));
		}
	}

	public static Material Mat(string name) {
		Material m = new Material(Shader.Find("Standard"));
		m.name = name;
		return m;
	}

	public static T Find<T>(string name) where T : Component {
		return GameObject.Find(name).GetComponent<T>();
	}
}
