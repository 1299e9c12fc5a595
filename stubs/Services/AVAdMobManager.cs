// Stand-in for the game's AdMob banner and interstitial wrapper (the ad network is not available here): it records what was shown.
using UnityEngine;

public class AVAdMobManager : MonoBehaviour
{
	public static AVAdMobManager Instance;

	public bool BannerShowing = false;
	public int InterstitialsShown = 0;

	private void Awake()
	{
		Instance = this;
	}

	public void ShowBanner()
	{
		BannerShowing = true;
	}

	public void HideBanner()
	{
		BannerShowing = false;
	}

	public void ShowAbMobIntersitial()
	{
		InterstitialsShown++;
	}
}
