// Stand-in for Unity's player loop: the objects of the scene, the messages sent to scripts by
// reflection in Unity's order, Instantiate's copy of a hierarchy, deferred Destroy and level loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	/// <summary>
	/// Frame drives all scripts of the registered GameObjects in a fixed order: fixed steps, input,
	/// Start, Update, coroutines and invokes, LateUpdate and OnGUI. At the end of the frame it runs
	/// the destroys that are due and any pending level load. Script messages go through Call, which
	/// finds methods by name through reflection and caches them per type. Build and the building
	/// flag hold Awake back until a scene's builder has finished, then wake the new objects.
	/// </summary>
	internal static class Engine {
		internal sealed class Invocation { public string method; public float due; public float repeat; }

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<KeyValuePair<Object, float>> toDestroy = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, MethodInfo[]> methodCache = new Dictionary<string, MethodInfo[]>();
		internal static object pendingLevel;
		static bool building;
		static float fixedClock;

		internal static void Register(GameObject go) { objects.Add(go); }
		internal static IEnumerable<GameObject> SceneObjects() {
			return objects.Where(go => !go.destroyed && !go.InPrefab).ToArray();
		}
		internal static IEnumerable<T> Live<T>() where T : Behaviour {
			foreach (GameObject go in SceneObjects()) {
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray()) {
					T b = c as T;
					if (b != null && !b.destroyed && b.enabled && b.awoken) yield return b;
				}
			}
		}

		internal static void Reset() {
			objects.Clear();
			toDestroy.Clear();
			pendingLevel = null;
			building = false;
			fixedClock = 0f;
		}

		// Messages ---------------------------------------------------------------------------------
		static MethodInfo[] Methods(Type type, string name) {
			string key = type.AssemblyQualifiedName + ":" + name;
			MethodInfo[] found;
			if (methodCache.TryGetValue(key, out found)) return found;
			List<MethodInfo> list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
				list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition));
			}
			found = list.ToArray();
			methodCache[key] = found;
			return found;
		}

		// Calls the named method with the argument (or with none if it takes none); starts a
		// coroutine if it returns one. An exception is logged and the frame goes on.
		internal static object Call(Component c, string name, object arg, bool hasArg, bool startCoroutine = true) {
			foreach (MethodInfo m in Methods(c.GetType(), name)) {
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 1 && !(hasArg && (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg)))) continue;
				object result;
				try {
					result = m.Invoke(c, ps.Length == 1 ? new object[] { arg } : null);
				} catch (TargetInvocationException e) {
					Debug.LogException(e.InnerException);
					return null;
				}
				if (startCoroutine && result is IEnumerator && c is MonoBehaviour) ((MonoBehaviour)c).StartCoroutine((IEnumerator)result);
				return result;
			}
			return null;
		}
		static void Message(Behaviour b, string name) { if (!b.destroyed) Call(b, name, null, false); }

		// Awake and OnEnable of a component whose object has become active in the scene.
		internal static void Wake(Component c) {
			if (building) return;
			Behaviour b = c as Behaviour;
			if (b == null || b.awoken) {
				if (b != null && b.enabled && !b.onEnableCalled) SetEnabledState(b, true);
				return;
			}
			b.awoken = true;
			if (b is MonoBehaviour) Message(b, "Awake");
			if (b.enabled && !b.destroyed && b.go.activeInHierarchy) SetEnabledState(b, true);
		}
		internal static void SetEnabledState(Behaviour b, bool on) {
			if (b.onEnableCalled == on) return;
			b.onEnableCalled = on;
			if (b is MonoBehaviour) Message(b, on ? "OnEnable" : "OnDisable");
		}
		internal static void ActivationChanged(GameObject go, bool nowActive) {
			if (go.InPrefab || go.destroyed) return;
			foreach (Component c in go.components.ToArray()) {
				if (nowActive) {
					if (go.activeInHierarchy) Wake(c);
				} else if (c is Behaviour) {
					SetEnabledState((Behaviour)c, false);
					if (c is MonoBehaviour) ((MonoBehaviour)c).StopAllCoroutines();
				}
			}
			foreach (Transform child in go.transform.children.ToArray()) {
				if (child.gameObject.activeSelfFlag) ActivationChanged(child.gameObject, nowActive);
			}
		}

		// Serialized fields ------------------------------------------------------------------------
		static bool IsSerialized(FieldInfo f) {
			if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsNotSerialized) return false;
			return f.IsPublic || f.IsDefined(typeof(SerializeField), false);
		}
		static IEnumerable<FieldInfo> Fields(Type type) {
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) yield return f;
			}
		}
		static bool IsEngineType(Type t) { return t.Assembly == typeof(Engine).Assembly; }
		static bool IsSerializableClass(Type t) {
			return t.IsClass && t != typeof(string) && !typeof(Object).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false)
				&& !typeof(Delegate).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null;
		}

		// Fills null serialized fields the way a scene would: "", empty arrays and lists, new
		// serializable classes (AnimationCurve among them).
		internal static void FillSerializedDefaults(object target) { FillSerializedDefaults(target, 0); }
		static void FillSerializedDefaults(object target, int depth) {
			if (depth > 7 || IsEngineType(target.GetType())) return;
			foreach (FieldInfo f in Fields(target.GetType())) {
				if (!IsSerialized(f) || f.GetValue(target) != null) continue;
				Type t = f.FieldType;
				if (t == typeof(string)) f.SetValue(target, "");
				else if (t.IsArray) f.SetValue(target, Array.CreateInstance(t.GetElementType(), 0));
				else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(target, Activator.CreateInstance(t));
				else if (IsSerializableClass(t) || t == typeof(AnimationCurve)) {
					object v = Activator.CreateInstance(t);
					FillSerializedDefaults(v, depth + 1);
					f.SetValue(target, v);
				}
			}
		}

		// Instantiate ------------------------------------------------------------------------------
		internal static Object Instantiate(Object original, Transform parent, bool worldSpace, Vector3 pos, Quaternion rot, bool setPose = false) {
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original is Component ? ((Component)original).gameObject : original as GameObject;
			if (source == null) {
				Object copy = (Object)CopyPlain(original);
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject root = CloneTree(source, map);
			Transform rt = root.transform;
			Transform st = source.transform;
			if (setPose) {
				rt.SetParent(parent, false);
				rt.position = pos;
				rt.rotation = rot;
			} else if (parent != null && worldSpace) {
				rt.localPosition = st.position;
				rt.localRotation = st.rotation;
				rt.SetParent(parent, true);
			} else {
				rt.SetParent(parent, false);
			}
			foreach (KeyValuePair<object, object> pair in map.ToArray()) {
				if (pair.Key is Component) CopyFields((Component)pair.Key, (Component)pair.Value, map);
			}
			root.name = source.name + "(Clone)";
			if (root.activeInHierarchy) WakeTree(root);
			return (Object)map[original];
		}
		static GameObject CloneTree(GameObject source, Dictionary<object, object> map) {
			GameObject copy = new GameObject(source.name);
			map[source] = copy;
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.activeSelfFlag = source.activeSelfFlag;
			Transform st = source.transform;
			if (st.GetType() != typeof(Transform)) copy.AddComponent(st.GetType());
			Transform ct = copy.transform;
			map[st] = ct;
			ct.localPosition = st.localPosition;
			ct.localRotation = st.localRotation;
			ct.localScale = st.localScale;
			foreach (Component c in source.components.Skip(1)) {
				if (c.destroyed) continue;
				Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
				cc.go = copy;
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in st.children) {
				GameObject cg = CloneTree(child.gameObject, map);
				cg.transform.parentT = ct;
				ct.children.Add(cg.transform);
			}
			return copy;
		}
		static void CopyFields(Component from, Component to, Dictionary<object, object> map) {
			if (from is Behaviour) ((Behaviour)to).enabled = ((Behaviour)from).enabled;
			if (from is Transform) return;
			bool engine = IsEngineType(from.GetType());
			foreach (FieldInfo f in Fields(from.GetType())) {
				if (engine ? f.IsStatic || f.IsLiteral || f.IsInitOnly || f.IsNotSerialized : !IsSerialized(f)) continue;
				f.SetValue(to, CopyValue(f.GetValue(from), map, engine));
			}
		}
		static object CopyValue(object v, Dictionary<object, object> map, bool engine) {
			if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum) return v;
			object mapped;
			if (v is Object) return map.TryGetValue(v, out mapped) ? mapped : v;
			if (v is Array) {
				Array a = (Array)v;
				Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue(CopyValue(a.GetValue(i), map, engine), i);
				return copy;
			}
			if (v is IList && v.GetType().IsGenericType) {
				IList copy = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in (IList)v) copy.Add(CopyValue(e, map, engine));
				return copy;
			}
			if (IsSerializableClass(v.GetType())) {
				object copy = Activator.CreateInstance(v.GetType());
				foreach (FieldInfo f in Fields(v.GetType())) if (IsSerialized(f)) f.SetValue(copy, CopyValue(f.GetValue(v), map, false));
				return copy;
			}
			return v;
		}
		static object CopyPlain(object v) {
			return typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(v, null);
		}
		static void WakeTree(GameObject go) {
			if (!go.activeSelfFlag) return;
			foreach (Component c in go.components.ToArray()) if (!go.destroyed && go.activeInHierarchy) Wake(c);
			foreach (Transform child in go.transform.children.ToArray()) WakeTree(child.gameObject);
		}

		// Destroy ----------------------------------------------------------------------------------
		internal static void ScheduleDestroy(Object obj, float t) { toDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }
		internal static void DestroyNow(Object obj) {
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go != null) {
				foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				bool active = go.activeInHierarchy && !go.InPrefab;
				foreach (Component c in go.components.ToArray()) DestroyComponent(c, active);
				go.destroyed = true;
				Transform p = go.transform.parentT;
				if (p != null) p.children.Remove(go.transform);
				objects.Remove(go);
				return;
			}
			Component comp = obj as Component;
			// Destroying a Transform on its own returns here without a word, whereas Unity refuses
			// it and logs an error.
			if (comp is Transform) return;
			if (comp != null) {
				DestroyComponent(comp, comp.go.activeInHierarchy && !comp.go.InPrefab);
				comp.go.components.Remove(comp);
				return;
			}
			obj.destroyed = true;
		}
		static void DestroyComponent(Component c, bool active) {
			Behaviour b = c as Behaviour;
			if (b != null && active) SetEnabledState(b, false);
			if (b is MonoBehaviour) {
				((MonoBehaviour)b).StopAllCoroutines();
				if (b.awoken) Message(b, "OnDestroy");
			}
			c.destroyed = true;
		}

		// Coroutines and Invoke --------------------------------------------------------------------
		internal static void StepCoroutine(MonoBehaviour owner, Coroutine c) {
			while (!c.done && c.stack.Count > 0) {
				IEnumerator top = c.stack.Peek();
				bool more;
				try {
					more = top.MoveNext();
				} catch (Exception e) {
					Debug.LogException(e);
					c.done = true;
					break;
				}
				if (!more) { c.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator) { c.stack.Push((IEnumerator)y); continue; }
				c.resumeFrame = Time.frameCount + 1;
				c.resumeAt = y is WaitForSeconds ? Time.time + ((WaitForSeconds)y).seconds : 0f;
				c.waitingFor = y as Coroutine;
				return;
			}
			c.done = true;
			owner.coroutines.Remove(c);
		}
		static void RunCoroutinesAndInvokes() {
			foreach (MonoBehaviour mb in Live<MonoBehaviour>().ToArray()) {
				foreach (Invocation inv in mb.invokes.ToArray()) {
					if (mb.destroyed || inv.due > Time.time || !mb.invokes.Contains(inv)) continue;
					if (inv.repeat > 0f) inv.due += inv.repeat; else mb.invokes.Remove(inv);
					Call(mb, inv.method, null, false);
				}
			}
			foreach (GameObject go in SceneObjects()) {
				if (!go.activeInHierarchy) continue;
				foreach (Component comp in go.components.ToArray()) {
					MonoBehaviour mb = comp as MonoBehaviour;
					if (mb == null) continue;
					foreach (Coroutine c in mb.coroutines.ToArray()) {
						if (c.done || mb.destroyed) continue;
						if (c.waitingFor != null) {
							if (!c.waitingFor.done) continue;
							c.waitingFor = null;
						} else if (c.resumeAt > Time.time || c.resumeFrame > Time.frameCount) continue;
						StepCoroutine(mb, c);
					}
				}
			}
		}

		// The frame --------------------------------------------------------------------------------
		static void RunStarts() {
			foreach (MonoBehaviour mb in Live<MonoBehaviour>().ToArray()) {
				if (mb.started || mb.destroyed) continue;
				mb.started = true;
				Message(mb, "Start");
			}
		}
		static void Broadcast(string name) {
			foreach (MonoBehaviour mb in Live<MonoBehaviour>().ToArray()) if (mb.started && mb.enabled && mb.go.activeInHierarchy) Message(mb, name);
		}
		internal static Action physicsStep = delegate {};
		internal static Action inputEvents = delegate {};

		internal static void Frame(float dt) {
			Time.frameCount++;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			fixedClock += Time.deltaTime;
			float frameDelta = Time.deltaTime;
			// Unlike Unity, the number of fixed steps per frame is not capped by a maximum delta
			// time, so a long frame runs every fixed step it owes: a 1 s frame with a 0.02 s fixed
			// step runs about 50 here.
			while (fixedClock >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0f) {
				fixedClock -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				RunStarts();
				Broadcast("FixedUpdate");
				physicsStep();
			}
			Time.deltaTime = frameDelta;
			inputEvents();
			RunStarts();
			Broadcast("Update");
			RunCoroutinesAndInvokes();
			Broadcast("LateUpdate");
			// OnGUI is sent once per frame here, while Unity sends it for each GUI event, which
			// means at least a layout pass and a repaint pass per frame.
			Broadcast("OnGUI");
			EndOfFrame();
		}
		internal static void EndOfFrame() {
			foreach (KeyValuePair<Object, float> d in toDestroy.ToArray()) {
				if (d.Value > Time.time) continue;
				toDestroy.Remove(d);
				if (d.Key != null) DestroyNow(d.Key);
			}
			if (pendingLevel != null) {
				object level = pendingLevel;
				pendingLevel = null;
				LoadLevelNow(level);
			}
		}
		internal static void LoadLevelNow(object level) {
			foreach (GameObject go in SceneObjects()) {
				if (go.transform.parentT == null && !go.keepOnLoad) DestroyNow(go);
			}
			toDestroy.RemoveAll(d => d.Key == null);
			Host.Scene scene = Host.FindScene(level);
			Application.loadedLevel = scene.index;
			Application.loadedLevelName = scene.name;
			if (scene.build != null) Build(scene.build);
		}
		// Runs a scene's builder with Awake held back, then wakes what it made, as a loaded scene is.
		internal static void Build(Action build) {
			bool outer = building;
			building = true;
			try {
				build();
			} finally {
				building = outer;
			}
			if (outer) return;
			foreach (GameObject go in SceneObjects()) {
				if (go.transform.parentT == null) WakeTree(go);
			}
		}
	}
}
