// Stand-in for UnityEngine's Input (the engine is not available here): the host presses keys with PressKey.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Input
	{
		private static List<KeyCode> s_Pressed = new List<KeyCode>();
		private static List<KeyCode> s_Down = new List<KeyCode>();

		public static bool GetKeyDown(KeyCode key)
		{
			return s_Down.Contains(key);
		}

		// Driver: the key counts as pressed down during the next frame only.
		public static void PressKey(KeyCode key)
		{
			s_Pressed.Add(key);
		}

		internal static void NextFrame()
		{
			s_Down = s_Pressed;
			s_Pressed = new List<KeyCode>();
		}

		internal static void Reset()
		{
			s_Pressed.Clear();
			s_Down.Clear();
		}
	}
}
