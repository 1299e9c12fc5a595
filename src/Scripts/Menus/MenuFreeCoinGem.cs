/*
 * Shows gem and coin balances, offers rewarded videos and shop shortcuts, and shows a banner ad
 * while the menu is open. Watching the coin video starts a two-minute cooldown kept in
 * MenuDeath.VideoResetTime. Update redraws that countdown every frame and turns the coin video
 * back on once the time has passed. The coin reward comes in through the ad manager's
 * OnVideoWatched event, which adds to the spendable balance and writes it to PlayerData.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MenuFreeCoinGem : IMenu
{
	public tk2dUIItem Back;
	public tk2dUIItem GemsCoins;
	public tk2dUIItem WatchVideo;
	public tk2dUIItem WatchVideoGem;
	
	public tk2dUIItem Coins;
	public tk2dUIItem Gems;
	
	public tk2dTextMesh CurrentGems;
	public tk2dTextMesh CurrentCoins;

	public tk2dTextMesh VideoAdRewardFront;
	public tk2dTextMesh VideoAdRewardBack;

	public tk2dTextMesh FreeTextFront;
	public tk2dTextMesh FreeTextBack;

	public tk2dTextMesh GemAdRewardFront;
	public tk2dTextMesh GemAdRewardBack;
	
	public GameObject VideoAdHolder;
	
	bool m_Animating;
	
	/// <summary>
	/// Gate for the coin video. It is set false on click and recomputed every frame from the shared
	/// reset time.
	/// </summary>
	bool canClickThousand = true;

	private void Start()
	{
		Back.OnClick += BackButtonOnClick;
		GemsCoins.OnClick += GemCoinsOnClick;
		
		WatchVideo.OnClick += WatchVideoOnClick;
		WatchVideoGem.OnClick += WatchVideoGemOnClick;

		Coins.OnClick += CoinsOnClick;
		Gems.OnClick += GemsOnClick;

		AVAdColonyManager.Instance.OnVideoWatched += VideoShown;
	}
	
	public override void Show ()
	{
		base.Show();
		CurrentGems.text = GameData.GemsToSpend.ToString("N0");
		CurrentCoins.text = GameData.CoinsToSpend.ToString("N0");
		
		VideoAdRewardFront.text = "1k";
		VideoAdRewardBack.text = VideoAdRewardFront.text;

		GemAdRewardFront.text = ""+GameData.VideoGemReward;
		GemAdRewardBack.text = ""+GameData.VideoGemReward;
		
		AVAdMobManager.Instance.ShowBanner();
	}
	
	void Update()
	{
		if(isActiveAndEnabled)
		{
			UpdateTimeTillResetText();
		}
	}
	
	/// <summary>
	/// Runs finishAction in the coroutine's first step, so there is no hide animation here.
	/// </summary>
	IEnumerator AnimatedHide(Action finishAction)
	{
		m_Animating = true;
		
		m_Animating = false;
		
		finishAction();
		
		yield break;
	}
	
	public override void OnBackButtonPressed ()
	{
		BackButtonOnClick();
	}
	
	private void BackButtonOnClick()
	{
		if(!m_Animating)
		{
			StartCoroutine(AnimatedHide(() => {
				NMenuManager.Manager.PopMenu();
				GameAudioController.PlayMenuForward();
			}));
		}
	}

	private void WatchVideoOnClick()
	{
		if(canClickThousand)
		{
			AVAdColonyManager.Instance.ShowVideo((int)Zones.THOUSAND_COINS_VIDEO_2);
			// The cooldown starts at the click, not at the reward, so it runs even if the video
			// never reports as watched.
			MenuDeath.VideoResetTime = DateTime.Now.AddMinutes(2);
			canClickThousand = false;
		}
	}
	
	private void WatchVideoGemOnClick()
	{
		AVAdColonyManager.Instance.ShowVideo((int)Zones.REWARDED_GEMS);
	}
	
	void UpdateTimeTillResetText()
	{
		TimeSpan timeTillReset = (MenuDeath.VideoResetTime - DateTime.Now);
		// Example: a reset time 90 seconds ahead gives Minutes 1 and Seconds 30, shown as "01:30".
		// Hours are not displayed, which fits because the cooldown is only two minutes.
		if(timeTillReset.TotalSeconds > 0 )
		{
			string hours = ((timeTillReset.Hours.ToString().Length == 1) ?"0" : string.Empty)+ timeTillReset.Hours;
			string minutes = ((timeTillReset.Minutes.ToString().Length == 1) ?"0" : string.Empty)+ timeTillReset.Minutes;
			string seconds = ((timeTillReset.Seconds.ToString().Length == 1) ?"0" : string.Empty)+ timeTillReset.Seconds;
			FreeTextFront.text = minutes+":"+seconds;
			FreeTextBack.text = minutes+":"+seconds;
			canClickThousand = false;
		}	
		else
		{
			FreeTextFront.text = "FREE!";
			FreeTextBack.text = "FREE!";
			canClickThousand = true;
		}
	}
	
	void GemCoinsOnClick()
	{
	}
	
	void CoinsOnClick()
	{
		if(!m_Animating)
		{
			StartCoroutine(AnimatedHide(()=> {
				NMenuManager.Manager.DisplayShopMenu(2, "Free Coin Gem");
			}));
		}
	}
	
	void GemsOnClick()
	{
		if(!m_Animating)
		{
			StartCoroutine(AnimatedHide(()=> {
				NMenuManager.Manager.DisplayShopMenu(1, "Free Coin Gem");
			}));
		}
	}
	
	void VideoShown(string watched)
	{
		Debug.Log("AdColony " + watched);
		
		// Compares the returned zone with both coin zones in every platform table, so a coin
		// reward from any store build is credited here. Gem zone rewards are not handled in this
		// method.
		if(watched == AVAppConstants.AndroidAdColonyZones[(int)Zones.THOUSAND_COINS_VIDEO_2] || watched == AVAppConstants.AndroidAdColonyZones[(int)Zones.THOUSAND_COINS_VIDEO_3]
			|| watched == AVAppConstants.AmazonAdColonyZones[(int)Zones.THOUSAND_COINS_VIDEO_2] || watched == AVAppConstants.AmazonAdColonyZones[(int)Zones.THOUSAND_COINS_VIDEO_3]
			|| watched == AVAppConstants.iOSAdColonyZones[(int)Zones.THOUSAND_COINS_VIDEO_2] || watched == AVAppConstants.iOSAdColonyZones[(int)Zones.THOUSAND_COINS_VIDEO_3])
		{
			
			// If a dialog is already open, the message is skipped, but the coins below are still
			// credited.
			if(!AVMsgBox.IsShowingDialog())
			{
				AVMsgBox.Show("Reward ", "You earned "+GameData.VideoCoinReward+" coins!", AVMsgBoxType.OK, (response) => { });
			}
			
			GameData.CoinsToSpend += GameData.VideoCoinReward;
			PlayerData.Coins = GameData.CoinsToSpend;
			
			
			CurrentGems.text = GameData.GemsToSpend.ToString("N0");
			CurrentCoins.text = GameData.CoinsToSpend.ToString("N0");
		}
	}
	
	public override void Hide ()
	{
		AVAdMobManager.Instance.HideBanner();
		base.Hide ();
	}
}
