// Stand-in for UnityEngine's QualitySettings (the engine is not available here).
namespace UnityEngine
{
	public sealed class QualitySettings
	{
		private static int s_Level = 2;

		public static int GetQualityLevel()
		{
			return s_Level;
		}

		public static void SetQualityLevel(int index)
		{
			s_Level = index;
		}
	}
}
