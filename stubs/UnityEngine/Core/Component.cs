// Stand-in for Unity's Component, Behaviour and MonoBehaviour: the link to the GameObject,
// enabling, Invoke and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>
	/// Each Component reaches its GameObject through go and hands every lookup and message on to
	/// it. Behaviour sends OnEnable or OnDisable only once it has been awoken and its object is
	/// active. MonoBehaviour keeps its pending Invoke calls and coroutines in lists that Engine
	/// steps each frame, and StartCoroutine runs the first step straight away.
	/// </summary>
	public class Component : Object {
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public bool CompareTag(string tag) { return go.CompareTag(tag); }

		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public Component GetComponent(string type) { return go.GetComponent(type); }
		public Component[] GetComponents(Type type) { return go.GetComponents(type); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public Component GetComponentInChildren(Type type) { return go.GetComponentInChildren(type); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive) { return go.GetComponentInChildren<T>(includeInactive); }
		public Component[] GetComponentsInChildren(Type type) { return go.GetComponentsInChildren(type); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive) { return go.GetComponentsInChildren(type, includeInactive); }
		public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return go.GetComponentsInChildren<T>(includeInactive); }
		public Component GetComponentInParent(Type type) { return go.GetComponentInParent(type); }
		public T GetComponentInParent<T>() { return go.GetComponentInParent<T>(); }

		public void SendMessage(string methodName) { go.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }
		public void BroadcastMessage(string methodName) { go.BroadcastMessage(methodName); }
		public void BroadcastMessage(string methodName, object value) { go.BroadcastMessage(methodName, value); }
	}

	public class Behaviour : Component {
		bool enabledFlag = true;
		internal bool awoken;
		internal bool onEnableCalled;

		public bool enabled {
			get { return enabledFlag; }
			set {
				if (enabledFlag == value) return;
				enabledFlag = value;
				if (awoken && go.activeInHierarchy) Engine.SetEnabledState(this, value);
			}
		}
		public bool isActiveAndEnabled { get { return enabledFlag && go.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal readonly List<Engine.Invocation> invokes = new List<Engine.Invocation>();

		public bool useGUILayout { get; set; } = true;

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			invokes.Add(new Engine.Invocation { method = methodName, due = Time.time + time, repeat = repeatRate });
		}
		public void CancelInvoke() { invokes.Clear(); }
		public void CancelInvoke(string methodName) { invokes.RemoveAll(i => i.method == methodName); }

		public Coroutine StartCoroutine(IEnumerator routine) {
			Coroutine c = new Coroutine(routine);
			coroutines.Add(c);
			Engine.StepCoroutine(this, c);
			return c;
		}
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value) {
			return StartCoroutine((IEnumerator)Engine.Call(this, methodName, value, value != null, false));
		}
		public void StopCoroutine(IEnumerator routine) { coroutines.ForEach(c => { if (c.routine == routine) c.done = true; }); }
		public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
		public void StopAllCoroutines() { coroutines.ForEach(c => c.done = true); coroutines.Clear(); }
	}

	public class YieldInstruction {}

	public sealed class Coroutine : YieldInstruction {
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal readonly IEnumerator routine;
		internal bool done;
		internal float resumeAt;
		internal int resumeFrame;
		internal Coroutine waitingFor;
		internal Coroutine(IEnumerator routine) { this.routine = routine; stack.Push(routine); }
	}

	public sealed class WaitForSeconds : YieldInstruction {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute {}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute {}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute {
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}
}
