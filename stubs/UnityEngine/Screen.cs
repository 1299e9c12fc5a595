// Stand-in for UnityEngine's Screen (the engine is not available here): a 640x1136 portrait phone.
namespace UnityEngine
{
	public sealed class Screen
	{
		/// <summary>
		/// Fixed values, unlike Unity, which reports the device's current screen size.
		/// </summary>
		public static int width
		{
			get { return 640; }
		}

		public static int height
		{
			get { return 1136; }
		}
	}
}
