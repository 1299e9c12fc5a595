// Stand-in for UnityEngine's Application (the engine is not available here): Quit only raises a flag the host reads.
namespace UnityEngine
{
	public sealed class Application
	{
		public static bool QuitRequested;

		public static void Quit()
		{
			QuitRequested = true;
		}
	}
}
