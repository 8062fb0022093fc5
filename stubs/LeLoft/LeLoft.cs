// Stand-in for the LeLoft package's LeLoft (the loft presentation): keeps which environment is loaded and which
// camera / style / setup is shown; each Update* advances its index (wrapping at its count when the count is set),
// and does nothing while isMoving holds the lock.
using UnityEngine;

public class LeLoft : MonoBehaviour {
	public static LeLoft instance;

	public bool isMoving;
	public bool envLoaded;
	public int cam, style, setup;
	public int camCount, styleCount, setupCount;

	void Awake() {
		instance = this;
	}

	public void LoadEnv() {
		envLoaded = true;
	}

	public void UpdateCam() {
		if (!isMoving) cam = Next(cam, camCount);
	}

	public void UpdateStyle() {
		if (!isMoving) style = Next(style, styleCount);
	}

	public void UpdateSetup() {
		if (!isMoving) setup = Next(setup, setupCount);
	}

	static int Next(int index, int count) {
		return count > 0 ? (index + 1) % count : index + 1;
	}
}
