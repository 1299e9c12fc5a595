// Stand-in for UnityEngine's Random (the engine is not available here).
namespace UnityEngine
{
	public sealed class Random
	{
		private static int s_Seed = System.Environment.TickCount;
		private static System.Random s_Random = new System.Random(s_Seed);

		public static int seed
		{
			get { return s_Seed; }
			set
			{
				s_Seed = value;
				s_Random = new System.Random(value);
			}
		}

		public static float value
		{
			// NextDouble stays below 1, so 1 never comes back here, while Unity's value can return
			// 1.
			get { return (float)s_Random.NextDouble(); }
		}

		public static int Range(int min, int max)
		{
			return min >= max ? min : s_Random.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			return min + (max - min) * value;
		}
	}
}
