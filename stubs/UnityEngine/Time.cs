// Stand-in for UnityEngine's Time (the engine is not available here).
using System.Diagnostics;

namespace UnityEngine
{
	public class Time
	{
		internal static double s_Time;
		internal static float s_DeltaTime;
		internal static int s_FrameCount;
		private static Stopwatch s_Clock = Stopwatch.StartNew();

		public static float time
		{
			get { return (float)s_Time; }
		}

		public static float deltaTime
		{
			get { return s_DeltaTime; }
		}

		public static float realtimeSinceStartup
		{
			get { return (float)s_Clock.Elapsed.TotalSeconds; }
		}
	}
}
