using System.Text;
using UnityEngine;

// Small helpers shared by the menus and the saved data.
public static class AVUtility
{
	// Tweens the object's local position to pos over the given time, easing in and out.
	public static void TweenPositionEaseInOut(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition.Begin(go, duration, pos).method = UITweener.Method.EaseInOut;
	}

	// Scrambles a string for PlayerPrefs: reversed, each letter and digit moved on by one (z to a, 9 to 0).
	public static string ScrambleStringFlip(string s)
	{
		StringBuilder builder = new StringBuilder(s.Length);
		for (int i = s.Length - 1; i >= 0; i--)
		{
			builder.Append(ShiftChar(s[i]));
		}
		return builder.ToString();
	}

	private static char ShiftChar(char c)
	{
		if (c >= 'a' && c <= 'z')
		{
			return c == 'z' ? 'a' : (char)(c + 1);
		}
		if (c >= 'A' && c <= 'Z')
		{
			return c == 'Z' ? 'A' : (char)(c + 1);
		}
		if (c >= '0' && c <= '9')
		{
			return c == '9' ? '0' : (char)(c + 1);
		}
		return c;
	}
}
