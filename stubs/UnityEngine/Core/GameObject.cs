// Stand-in for Unity's GameObject: components, tag, layer, activation, the scene searches and
// messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfFlag = true;
		internal bool keepOnLoad;
		internal bool isPrefab;
		string tagName = "Untagged";

		public GameObject() : this("New Game Object") {}
		public GameObject(string name, params Type[] components) {
			this.name = name;
			Transform t = new Transform();
			t.go = this;
			this.components.Add(t);
			Engine.Register(this);
			foreach (Type type in components) AddComponent(type);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Any string is stored as the tag here, while Unity accepts only tags defined in the
		/// project's tag list.
		/// </summary>
		public string tag { get { return tagName; } set { tagName = value; } }
		/// <summary>
		/// Any int is kept as the layer, while Unity allows only layers 0 to 31.
		/// </summary>
		public int layer { get; set; }
		public bool CompareTag(string tag) { return tagName == tag; }

		public bool activeSelf { get { return activeSelfFlag; } }
		public bool activeInHierarchy {
			get {
				for (Transform t = transform; t != null; t = t.parent) {
					if (!t.gameObject.activeSelfFlag) return false;
				}
				return true;
			}
		}
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		public void SetActive(bool value) {
			if (value == activeSelfFlag) return;
			bool before = activeInHierarchy;
			activeSelfFlag = value;
			if (before != activeInHierarchy) Engine.ActivationChanged(this, !before);
		}

		internal bool InPrefab { get { return transform.root.gameObject.isPrefab; } }

		public Component AddComponent(Type componentType) {
			foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true)) {
				if (GetComponent(req.m_Type0) == null) AddComponent(req.m_Type0);
			}
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.go = this;
			if (c is Transform) {
				((Transform)c).CopyFrom(transform);
				components[0] = c;
				return c;
			}
			Engine.FillSerializedDefaults(c);
			components.Add(c);
			if (activeInHierarchy && !InPrefab) Engine.Wake(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type) {
			foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(string type) {
			foreach (Component c in components) if (c.GetType().Name == type && !c.destroyed) return c;
			return null;
		}
		public Component[] GetComponents(Type type) {
			return components.Where(c => type.IsInstanceOfType(c) && !c.destroyed).ToArray();
		}
		public T[] GetComponents<T>() { return GetComponents(typeof(T)).Cast<T>().ToArray(); }

		public Component GetComponentInChildren(Type type) { return GetComponentInChildren(type, false); }
		public Component GetComponentInChildren(Type type, bool includeInactive) {
			Component[] all = GetComponentsInChildren(type, includeInactive);
			return all.Length > 0 ? all[0] : null;
		}
		public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T)); }
		public T GetComponentInChildren<T>(bool includeInactive) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }
		public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive) {
			List<Component> found = new List<Component>();
			CollectInChildren(type, includeInactive, found);
			return found.ToArray();
		}
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray(); }
		void CollectInChildren(Type type, bool includeInactive, List<Component> found) {
			if (!includeInactive && !activeInHierarchy) return;
			found.AddRange(GetComponents(type));
			foreach (Transform child in transform.children.ToArray()) child.gameObject.CollectInChildren(type, includeInactive, found);
		}
		public Component GetComponentInParent(Type type) {
			for (Transform t = transform; t != null; t = t.parent) {
				Component c = t.gameObject.activeInHierarchy ? t.gameObject.GetComponent(type) : null;
				if (c != null) return c;
			}
			return null;
		}
		public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }

		public void SendMessage(string methodName) { SendMessage(methodName, null); }
		public void SendMessage(string methodName, object value) {
			if (!activeInHierarchy) return;
			foreach (Component c in components.ToArray()) {
				if (c is MonoBehaviour && !c.destroyed) Engine.Call(c, methodName, value, true);
			}
		}
		public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null); }
		public void BroadcastMessage(string methodName, object value) {
			SendMessage(methodName, value);
			foreach (Transform child in transform.children.ToArray()) child.gameObject.BroadcastMessage(methodName, value);
		}

		public static GameObject Find(string name) {
			string[] path = name.Trim('/').Split('/');
			foreach (GameObject go in Engine.SceneObjects()) {
				if (go.name != path[path.Length - 1] || !go.activeInHierarchy) continue;
				Transform t = go.transform;
				int i = path.Length - 2;
				for (; i >= 0; i--) {
					t = t.parent;
					if (t == null || t.name != path[i]) break;
				}
				if (i < 0 && (!name.StartsWith("/") || t.parent == null)) return go;
			}
			return null;
		}
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject FindGameObjectWithTag(string tag) {
			// A tag that is not defined gives null in this stub, unlike Unity, which throws a
			// UnityException.
			foreach (GameObject go in Engine.SceneObjects()) if (go.tagName == tag && go.activeInHierarchy) return go;
			return null;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag) {
			// A tag that is not defined gives an empty array here, unlike Unity, which throws a
			// UnityException.
			return Engine.SceneObjects().Where(go => go.tagName == tag && go.activeInHierarchy).ToArray();
		}
	}
}
