// Test helpers: a fresh engine with the example's scenes registered, and a level loaded.
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Scene {
	protected Scene() {
		Host.Reset();
		Program.RegisterScenes();
	}

	protected static void Load(int level) {
		Host.LoadLevel(level);
	}

	protected static T Find<T>(string name) where T : Component {
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static void NoExceptions() {
		Assert.Empty(Host.exceptions);
	}
}
