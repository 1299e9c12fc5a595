// Stand-in for the game's Google Analytics wrapper (the service is not available here): it records the events it is sent.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour
{
	public static GoogleAnalytics Instance;

	public List<string> Events = new List<string>();

	private void Awake()
	{
		Instance = this;
	}

	public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
	{
		Events.Add(eventCategory + "/" + eventAction + "/" + eventLabel + "/" + value);
	}
}
