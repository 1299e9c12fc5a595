// Stand-in for the game's AdColony video-ad wrapper (the ad network is not available here): a video shown plays at once.
using System;
using UnityEngine;

public class AVAdColonyManager : MonoBehaviour
{
	public enum ZoneType
	{
		VideoReward,
	}

	public static AVAdColonyManager Instance;

	public event Action<string> OnVideoWatched;
	public event Action OnVideoShown;
	public event Action OnVideoDismissed;

	private void Awake()
	{
		Instance = this;
	}

	public bool VideoAvailable(int zone)
	{
		return true;
	}

	public bool VideoAvailable(ZoneType zone)
	{
		return true;
	}

	public void ShowVideo(int zone)
	{
		PlayVideo(AVAppConstants.AndroidAdColonyZones[zone]);
	}

	public void ShowVideo(ZoneType zone)
	{
		PlayVideo(AVAppConstants.ResurrectionAdColonyZone);
	}

	private void PlayVideo(string zoneId)
	{
		if (OnVideoShown != null)
		{
			OnVideoShown();
		}
		if (OnVideoWatched != null)
		{
			OnVideoWatched(zoneId);
		}
		if (OnVideoDismissed != null)
		{
			OnVideoDismissed();
		}
	}
}
