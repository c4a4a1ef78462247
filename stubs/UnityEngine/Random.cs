// Stand-in for Unity's UnityEngine.Random (headless, deterministic): one System.Random seeded by InitState
// (seed 0 until the host calls InitState). Int Range excludes max; float Range and value include both ends.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random rng = new System.Random(0);

		public static void InitState(int seed) { rng = new System.Random(seed); }

		// 0..1 inclusive, in steps of 2^-24 (a float's precision).
		public static float value { get { return rng.Next(0, (1 << 24) + 1) / (float)(1 << 24); } }

		public static float Range(float min, float max) { return min + (max - min) * value; }

		public static int Range(int min, int max)
		{
			if (min == max) return min;
			// Unity: when max < min the result lies in (max, min].
			if (min > max) return max + 1 + rng.Next(0, min - max);
			return rng.Next(min, max);
		}
	}
}
