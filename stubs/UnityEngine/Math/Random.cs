// Stand-in for Unity's Random: int Range excludes max, float Range includes it (either order);
// backed by one System.Random, which the host's Reset seeds anew so that a test repeats.
namespace UnityEngine {
	public static class Random {
		static System.Random rng = new System.Random();

		internal static void Seed(int seed) { rng = new System.Random(seed); }

		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
		public static float Range(float min, float max) {
			float f = min + (max - min) * (rng.Next(0x1000001) / (float)0x1000000);
			return min < max ? Mathf.Clamp(f, min, max) : Mathf.Clamp(f, max, min);
		}
	}
}
