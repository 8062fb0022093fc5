// Stand-in for Unity's Random: int Range excludes max, float Range includes it (either order),
// value is in [0, 1]; all backed by one System.Random.
namespace UnityEngine {
	public static class Random {
		static readonly System.Random rng = new System.Random();

		public static float value { get { return rng.Next(0x1000001) / (float)0x1000000; } }

		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
		public static float Range(float min, float max) {
			float f = min + (max - min) * value;
			return min < max ? Mathf.Clamp(f, min, max) : Mathf.Clamp(f, max, min);
		}
	}
}
