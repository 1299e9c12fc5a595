/*
 * Passes messages straight to Unity's Debug.Log.
 */
using UnityEngine;

// Logging wrapper.
public static class AVDebug
{
	public static void Log(object message)
	{
		Debug.Log(message);
	}
}
