using UnityEngine;
using System;
using System.Collections;

public class MenuDeath : IMenu {

	private const float ScrollSpacing = 0.175f;
	private const float WeeklyScrollSpacing = 0.127f;
	private const float WeeklyLabelSpacing = 0.145f;

	private const float CharacterSelectHeight = 0.05f;
	private const float CharacterSelectDistance = 0.125f;
	private const float CharacterSelectLargeSize = 1.6f;
	private const float CharacterSelectSmallSize = 0.6f;
	private const float CharacterSelectDotHeight = -0.01f;

    public tk2dTextMesh TimeRemainingLabel;
    public tk2dTextMesh TimeRemainingLabel2;

    public static DateTime VideoResetTime = DateTime.Now;
	private bool canClickCoinDouble;

    public tk2dUIItem DoubleCoinsButton;
    public tk2dUIItem GemVideoButton;
    public tk2dUIItem Bonus1000CoinsButton;

    public GameObject WeekOver;
    public GameObject LegendBadge;
    public GameObject ProBadge;
    public GameObject SemiProBadge;
    public GameObject RookieBadge;

    public tk2dSprite BackgroundPanelLegend1;
    public tk2dSprite BackgroundPanelLegend2;

    public tk2dSprite BackgroundPanelPro1;
    public tk2dSprite BackgroundPanelPro2;

    public tk2dSprite BackgroundPanelSemiPro1;
	public tk2dSprite BackgroundPanelSemiPro2;

    public tk2dSprite BackgroundPanelRookie1;
	public tk2dSprite BackgroundPanelRookie2;

    public tk2dSprite BackgroundPanelNoMedal1;
	public tk2dSprite BackgroundPanelNoMedal2;

    public GameObject LegendLabel;
    public GameObject ProLabel;
    public GameObject SemiProLabel;
    public GameObject RookieLabel;
    public GameObject NoMedalLabel;

    public tk2dTextMesh PlatinumTopScore;
    public tk2dTextMesh GoldTopScore;
    public tk2dTextMesh SilverTopScore;
    public tk2dTextMesh BronzeTopScore;
    public tk2dTextMesh NoMedalTopScore;

    public tk2dTextMesh PlatinumTopScoreBack;
    public tk2dTextMesh GoldTopScoreBack;
    public tk2dTextMesh SilverTopScoreBack;
    public tk2dTextMesh BronzeTopScoreBack;
    public tk2dTextMesh NoMedalTopScoreBack;

    public tk2dUIItem InviteFriends;
    private bool friendsSetup = false;
    public tk2dTextMesh FriendsName;
    public tk2dTextMesh FriendsScore;

    public tk2dSprite BackgroundPanel1;
    public tk2dSprite BackgroundPanel2;

    public GameObject FacebookImage;
    public GameObject FacebookProfileImage;

    public Transform ScoresParent;
    public Transform WeeklyScoresParent;

    public tk2dUIScrollableArea ScoreScroll;
    public tk2dUIScrollableArea WeeklyScoreScroll;
    private float ScoreScrollContentLength;
    private float WeeklyScoreScrollContentLength;

    public GameObject FacebookPanel;
    public GameObject FacebookPanel2;
    public tk2dUIItem ConnectButton;
    public tk2dUIItem ConnectButton2;
    public tk2dUIItem ConnectButtonHiScore;
    public tk2dUIItem ConnectButtonWeekly;
    public tk2dUIItem WeeklyRewardsButton;

    public GameObject ComingSoon;
    public GameObject ComingSoon2;

    public BMXCharaceBikeManager CharacterBikeManager;

    public GameObject MainPanelParent;
    public GameObject ButtonPanel;
    public GameObject CharacterHolder;
    public tk2dTextMesh ScoreValue;
    public tk2dTextMesh CoinsValue;
    public tk2dTextMesh DistanceValue;
    public tk2dTextMesh TotalCoins;
    public tk2dTextMesh TotalGems;
    public tk2dUIItem HomeButton;
    public tk2dUIItem ShopButton;
    public tk2dUIItem PlayButton;
    public tk2dUIItem CharactersButton;
    public tk2dUIItem FreeStuffButton;
    public tk2dUIItem MissionsButton;
    public tk2dUIItem LocalLeaderboardsButton;
    public tk2dUIItem LeaderboardsButton;

    public tk2dUIItem CoinButton;
    public tk2dUIItem GemButton;
    public tk2dUIItem MoreCoinsButton;
	
    private int Main_Panel_Y_Offset = 30;
    private int Button_Panel_Y_Offset = -30;
    private bool m_Animating = false;

    public int CurrentSelectedSkin;
    private GameObject[] OrderedCharacters;
	
	public GameObject MissionsTab;
	public GameObject LocalLeaderboardsTab;
	public GameObject LeaderboardsTab;
	
    private GameObject m_PlayerObject = null;
    private GameObject m_PlayerBikeObject = null;
	
	public MissionTabObject[] MissionTabs;

	[Serializable]
	public class HouseAdParts {
		public GameObject AdHolder;
		public GameObject CloseHolder;
		public AVAdRenderer AdRenderer;
		public tk2dUIItem Close;
		public tk2dUIItem AdClick;

		private void ClickAd () {
			AdRenderer.Click();
			CloseAd ();
		}
		
		public void CloseAd () {
			AdHolder.SetActive(false);
			CloseHolder.SetActive(false);
		
		}

		public void Start () {
			Close.OnClick += CloseAd;
			AdClick.OnClick += ClickAd;
		}

		public void Show () {
			AdHolder.SetActive(true);
			CloseHolder.SetActive(true);
		}
	}
	
	public HouseAdParts houseAd;

	int lastAdShown = 0;
	float LastAdTime = 0f;

	bool canClickThousand = true;
	
	void Start ()
	{
		WeeklyRewardsButton.OnClick += WeeklyRewardsOnClick;


        PlayButton.OnClick += PlayButtonOnClick;
		HomeButton.OnClick += HomeButtonOnClick;
		CharactersButton.OnClick += CharactersButton_OnClick;
		MissionsButton.OnClick += MissionTabOnClick;
		LocalLeaderboardsButton.OnClick += LocalLeaderboardsTabOnClick;
		LeaderboardsButton.OnClick += LeaderboardsTabOnClick;
		ShopButton.OnClick += ShopButtonOnClick;
		FreeStuffButton.OnClick += FreeStuffButton_OnClick;
		CoinButton.OnClick += CoinsOnClick;
		GemButton.OnClick += GemsOnClick;
		MoreCoinsButton.OnClick += delegate() { MoreCoinsButtonOnClick(MoreCoinsButton, EventArgs.Empty); };
		
		DoubleCoinsButton.OnClick += DoubleCoinsOnClick;
        GemVideoButton.OnClick += GemOnClick;
        Bonus1000CoinsButton.OnClick += ThousandCoinsOnClick;
		
		AVAdColonyManager.Instance.OnVideoWatched += VideoShown;
		
		MissionTabs[0].SkipMissionButton.OnClick += FinishMissionAOnClick;
		MissionTabs[1].SkipMissionButton.OnClick += FinishMissionBOnClick;
		MissionTabs[2].SkipMissionButton.OnClick += FinishMissionCOnClick;

        ScoreScrollContentLength = ScoreScroll.ContentLength;

        ConnectButton.OnClick += ConnectButtonOnClick;
        ConnectButton2.OnClick += ConnectButtonOnClick;
        ConnectButtonHiScore.OnClick += ConnectButtonOnClick;
        ConnectButtonWeekly.OnClick += ConnectButtonOnClick;

        ConnectButtonHiScore.gameObject.SetActive(false);
        ConnectButtonWeekly.gameObject.SetActive(false);

		if(AVGooglePlayInterface.IsSignedIn() || AVGooglePlayInterface.HasSignedIn() || AVGameCenterUnity.IsSignedIn() || AVGameCenterUnity.HasSignedIn()) {
			HideFacebook();
		}

		houseAd.Start();

        ComingSoon.SetActive(false);
        ComingSoon2.SetActive(false);
	}

    public void Reset()
    {
        ScoreScroll.SetScrollPercentWithoutEvent(0);
        Debug.Log("NODE RESET FRIENDS");
        friendsSetup = false;
    }
	
	void CharactersButton_OnClick()
	{
		if (!m_Animating) {
			
			StartCoroutine(AnimatedHide(delegate() {
				NMenuManager.Manager.DisplayCharacterSelect();
				
			}));
			GameAudioController.PlayMenuForward();
		}
	}
	
	void Update ()
	{
		if (isActiveAndEnabled) {
            ScaleTextToFit();
	        UpdateTimeTillResetText();
		}
	}

	private void IncrementAchievements() {
		if (GameData.ScoreChanged) {
			GameData.ScoreChanged = false;
		}
	}
	
	public override void Show()
	{
		base.Show();
		IncrementAchievements();

        bool PREVIEW_LEADERBOARD = true;

        ConnectButtonHiScore.gameObject.SetActive(false);
        ConnectButtonWeekly.gameObject.SetActive(false);
		
        if (PlayerData.SignedInToFacebook == 0 && PREVIEW_LEADERBOARD)
		{
			FacebookPanel.SetActive(true);
            FacebookPanel2.SetActive(true);
            ConnectButton.gameObject.SetActive(true);
            ConnectButton.gameObject.transform.localPosition = new Vector3(0.141f, -0.665f, -2.9f);
            ConnectButton2.gameObject.SetActive(true);
            ConnectButton2.gameObject.transform.localPosition = new Vector3(0.141f, -0.665f, -2.9f);

			if(AVGooglePlayInterface.IsSignedIn() || AVGooglePlayInterface.HasSignedIn() || AVGameCenterUnity.IsSignedIn() || AVGameCenterUnity.HasSignedIn()) {
				FacebookPanel.SetActive(false);
				FacebookPanel2.SetActive(false);
				ConnectButton.gameObject.SetActive(false);
				ConnectButton2.gameObject.SetActive(false);
				ConnectButtonHiScore.gameObject.SetActive(true);
				ConnectButtonWeekly.gameObject.SetActive(true);
			}


        }
        else
        {
		
			FacebookPanel.SetActive(false);
            FacebookPanel2.SetActive(false);

			if(!PREVIEW_LEADERBOARD || AVGooglePlayInterface.IsSignedIn() || AVGooglePlayInterface.HasSignedIn() || AVGameCenterUnity.IsSignedIn() || AVGameCenterUnity.HasSignedIn()) {
				ConnectButton.gameObject.SetActive(false);
				ConnectButton2.gameObject.SetActive(false);
				
				if (PREVIEW_LEADERBOARD) {
					ConnectButtonHiScore.gameObject.SetActive(true);
					ConnectButtonWeekly.gameObject.SetActive(true);
				}
				
			}else {
				ConnectButton.gameObject.SetActive(true);
                ConnectButton2.gameObject.SetActive(true);
			}
        }

        if (m_PlayerObject != null)
        {
            Destroy(m_PlayerObject);
        }
        if (m_PlayerBikeObject != null)
        {
            Destroy(m_PlayerBikeObject);
        }

        CharacterBikeManager.ClearCharacters();

        if (CharacterBikeManager.GetCharacter(GameData.CharacterUsedOnRun, GameData.CharacterCostumeUsedOnRun).IsLoaded())
        {
            m_PlayerObject = (GameObject)Instantiate(CharacterBikeManager.GetCharacter(GameData.CharacterUsedOnRun, GameData.CharacterCostumeUsedOnRun).ObjectData);
        }
        else
        {
            CharacterBikeManager.GetCharacter(GameData.CharacterUsedOnRun, GameData.CharacterCostumeUsedOnRun).Load();
            m_PlayerObject = (GameObject)Instantiate(CharacterBikeManager.GetCharacter(GameData.CharacterUsedOnRun, GameData.CharacterCostumeUsedOnRun).ObjectData);
        }

        if (CharacterBikeManager.GetBike(GameData.BikeUsedOnRun, GameData.BikeCostumeUsedOnRun).IsLoaded())
        {
            m_PlayerBikeObject = (GameObject)Instantiate(CharacterBikeManager.GetBike(GameData.BikeUsedOnRun, GameData.BikeCostumeUsedOnRun).ObjectData);
        }
        else
        {
            CharacterBikeManager.GetBike(GameData.BikeUsedOnRun, GameData.BikeCostumeUsedOnRun).Load();
            m_PlayerBikeObject = (GameObject)Instantiate(CharacterBikeManager.GetBike(GameData.BikeUsedOnRun, GameData.BikeCostumeUsedOnRun).ObjectData);
        }

        m_PlayerObject.transform.parent = CharacterHolder.transform;
        m_PlayerBikeObject.transform.parent = m_PlayerObject.transform;

        m_PlayerObject.transform.localPosition = Vector3.zero;
        m_PlayerBikeObject.transform.localPosition = Vector3.zero;
        m_PlayerObject.transform.localRotation = Quaternion.identity;
        m_PlayerObject.animation.Play("IdleBike1");
        m_PlayerBikeObject.animation.Play("IdleBike1");

        MoveToLayer(m_PlayerObject.transform, 9);



        ScoreValue.text = "0";

        CoinsValue.text = "0";

        DistanceValue.text = "0m";
        StartCoroutine(AnimatedShow());

        m_PlayerObject.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);

        UpdateAllMissionTabs();

		AVAdMobManager.Instance.ShowBanner();
		if(GameData.JustRun) {
			canClickCoinDouble =true;
			ProcessAds();
			GameData.JustRun = false;
		}
		
		GemVideoButton.gameObject.SetActive(false);
		DoubleCoinsButton.gameObject.SetActive(false);
		
		
		if(GameData.CoinsCollectedOnRun>=800 && GameData.CoinsCollectedOnRun<=1200) {
			if(AVAdColonyManager.Instance.VideoAvailable((int)Zones.DOUBLE_COINS)) {
				DoubleCoinsButton.gameObject.SetActive(true);
				GemVideoButton.gameObject.SetActive(false);
			
			} else if(AVAdColonyManager.Instance.VideoAvailable((int)Zones.REWARDED_GEMS)) {
				DoubleCoinsButton.gameObject.SetActive(false);
				GemVideoButton.gameObject.SetActive(true);
			}
		}else {
			DoubleCoinsButton.gameObject.SetActive(false);
			if(AVAdColonyManager.Instance.VideoAvailable((int)Zones.REWARDED_GEMS)) {
				GemVideoButton.gameObject.SetActive(true);
			}
		}
		
	
	}
	
	private void ProcessAds()
	{
	
		GameData.JustShownAd = false;
		
		GameData.NumberOfRuns++;

		if(Time.time-LastAdTime >= 115f) {
			
			GameData.NumberOfRuns = 2 + 2 * lastAdShown;
			LastAdTime =Time.time;
		}
		
		if(GameData.NumberOfRuns % 8 == 2) {
			lastAdShown = 1;
			AVAdMobManager.Instance.ShowAbMobIntersitial();
			GameData.JustShownAd = true;
			LastAdTime =Time.time;
			
		} else if(GameData.NumberOfRuns % 8 == 4) {
			lastAdShown = 2;
			AVAdMobManager.Instance.ShowAbMobIntersitial();
			GameData.JustShownAd = true;
			LastAdTime =Time.time;
			
		} else if(GameData.NumberOfRuns % 8 == 6) {
			lastAdShown = 3;
			AVAdMobManager.Instance.ShowAbMobIntersitial();
			GameData.JustShownAd = true;
			LastAdTime =Time.time;
		} else if(GameData.NumberOfRuns % 8 == 0) {
			GameData.JustShownAd = true;
			houseAd.Show();
			lastAdShown = 0;
			LastAdTime =Time.time;
		}
	}

	private void MoveToLayer( Transform root, int layer)
	{
		root.gameObject.layer = layer;
		foreach (Transform child in root)
		{
			MoveToLayer(child, layer);
		}
	}

	public override void Hide()
	{
		AVAdMobManager.Instance.HideBanner();
		base.Hide();
	}
	
	private void PlayButtonOnClick()
	{
		if (!m_Animating)
		{
			AudioManager.Manager.PlaySound(GameAudioController.Instance.MenuBongoTry);

			StartCoroutine(AnimatedHide(delegate() {
	            NMenuManager.Manager.PopMenu(false);
	            NMenuManager.Manager.RestartGame();
	            NMenuManager.Manager.DisplayPlayMenu();
	        }));
		}
	}
	
	private void MissionTabOnClick()
	{
		MissionsTab.SetActive(true);
		LocalLeaderboardsTab.SetActive(false);
		LeaderboardsTab.SetActive(false);
	}
	
	private void LeaderboardsTabOnClick()
	{
		MissionsTab.SetActive(false);
		LocalLeaderboardsTab.SetActive(false);
		LeaderboardsTab.SetActive(true);
	}
	
	private void LocalLeaderboardsTabOnClick()
	{
		MissionsTab.SetActive(false);
		LocalLeaderboardsTab.SetActive(true);
		LeaderboardsTab.SetActive(false);
	}
	
	private void FreeStuffButton_OnClick()
	{
		if (!m_Animating) {
			GameAudioController.PlayMenuBack();
			StartCoroutine(AnimatedHide(delegate() {
				NMenuManager.Manager.DisplayFreeCoinsGemsMenu();
				
			}));
		}
	}
	
	private void DoubleCoinsOnClick()
	{
		AVAdColonyManager.Instance.ShowVideo((int)Zones.DOUBLE_COINS);
		DoubleCoinsButton.gameObject.SetActive(false);
		if(AVAdColonyManager.Instance.VideoAvailable((int)Zones.REWARDED_GEMS)) {
			GemVideoButton.gameObject.SetActive(true);
		}
	}
	
	private void GemOnClick()
	{
		AVAdColonyManager.Instance.ShowVideo((int)Zones.REWARDED_GEMS);
	}

	private void ThousandCoinsOnClick()
	{
		if(canClickThousand) {
			VideoResetTime = DateTime.Now.AddMinutes(2);
			AVAdColonyManager.Instance.ShowVideo((int)Zones.THOUSAND_COINS_VIDEO);
			canClickThousand = false;
		}
	}

	void UpdateTimeTillResetText ()
	{
		TimeSpan ts = VideoResetTime - DateTime.Now;
		if (ts.TotalSeconds > 0) {//hasn't reset yet
			string hoursRemaining = (ts.Hours.ToString ().Length == 1 ? "0" : string.Empty) + ts.Hours;
			string minutesRemaining = (ts.Minutes.ToString ().Length == 1 ? "0" : string.Empty) + ts.Minutes;
			string secondsRemaining = (ts.Seconds.ToString ().Length == 1 ? "0" : string.Empty) + ts.Seconds;
			TimeRemainingLabel.text = hoursRemaining + ":" + minutesRemaining + ":" + secondsRemaining;
			TimeRemainingLabel2.text = hoursRemaining + ":" + minutesRemaining + ":" + secondsRemaining;
			canClickThousand = false;
		} else {//has reset
			
			TimeRemainingLabel.text = string.Empty;
			TimeRemainingLabel2.text = string.Empty;
			
			canClickThousand = true;
		}
	}
	
	private void HideFacebook()
	{
        FacebookPanel.SetActive(false);
        FacebookPanel2.SetActive(false);
        ConnectButton.gameObject.SetActive(false);
        ConnectButton2.gameObject.SetActive(false);
	}
	
	private void ConnectButtonOnClick()
	{
	}
	
	private void ShopButtonOnClick()
	{
		if (!m_Animating) {
			GameAudioController.PlayMenuForward();
			StartCoroutine(AnimatedHide(delegate() {
				NMenuManager.Manager.DisplayShopMenu(0, "Menu Death");
				
			}));
		}
	}
	
	private void CoinsOnClick()
	{
		if (!m_Animating) {
			StartCoroutine(AnimatedHide(delegate() {
				NMenuManager.Manager.DisplayShopMenu(2, "Menu Death");
			}));
		}
	}
	
	private void GemsOnClick()
	{
		if (!m_Animating) {
			StartCoroutine(AnimatedHide(delegate() {
				NMenuManager.Manager.DisplayShopMenu(1, "Menu Death");
			}));
		}
	}
	
	private void HomeButtonOnClick()
	{
		if (!m_Animating) {
			GameAudioController.PlayMenuBack();
	        StartCoroutine(AnimatedHide(delegate() {
	            NMenuManager.Manager.EndGame();
	            NMenuManager.Manager.PopMenu();
	        }));
		}
	}
	
	private void WeeklyRewardsOnClick()
	{
        if (!m_Animating)
        {
            GameAudioController.PlayMenuBack();
            StartCoroutine(AnimatedHide(delegate()
            {
                NMenuManager.Manager.DisplayMenuTrophyScreen();
            }));
        }
	}
	
	
	public override void OnBackButtonPressed()
	{
		HomeButtonOnClick();
	}
	
	private void MoreCoinsButtonOnClick(object sender, EventArgs e)
	{
		if (!m_Animating) {
			GameAudioController.PlayMenuForward();
			StartCoroutine(AnimatedHide(delegate() {
				NMenuManager.Manager.DisplayGetJarMenu();
			}));
		}
	}
	
	private void GameCenterButtonOnClick(object sender, EventArgs e)
	{
		if (IsPanelShowing()) {
		}
	}
	
	private void VideoShown(string watched)
	{
		Debug.Log("VIDEO SHOWN ADCOLONY " + watched);
		TotalCoins.text = GameData.CoinsToSpend.ToString("N0");
		
		if(watched==AVAppConstants.AndroidAdColonyZones[(int)Zones.DOUBLE_COINS] 
					|| watched==AVAppConstants.AmazonAdColonyZones[(int)Zones.DOUBLE_COINS]
					|| watched==AVAppConstants.iOSAdColonyZones[(int)Zones.DOUBLE_COINS]) {
			GameData.CoinsToSpend += GameData.CoinsCollectedOnRun;
			PlayerData.Coins = GameData.CoinsToSpend;
			TotalCoins.text = PlayerData.Coins.ToString("N0");
			TotalGems.text = PlayerData.Gems.ToString("N0");
			if (!AVMsgBox.IsShowingDialog()) {
				AVMsgBox.Show("Reward ", "You earned " +GameData.CoinsCollectedOnRun + " Coin(s)!", AVMsgBoxType.OK,delegate(AVMsgBoxResponse response) {
						
					});
			}
		}else if(watched==AVAppConstants.AndroidAdColonyZones[(int)Zones.THOUSAND_COINS_VIDEO] 
					|| watched==AVAppConstants.AmazonAdColonyZones[(int)Zones.THOUSAND_COINS_VIDEO]
					|| watched==AVAppConstants.iOSAdColonyZones[(int)Zones.THOUSAND_COINS_VIDEO]) {
			GameData.CoinsToSpend += GameData.VideoCoinReward;
			PlayerData.Coins = GameData.CoinsToSpend;
			TotalCoins.text = PlayerData.Coins.ToString("N0");
			TotalGems.text = PlayerData.Gems.ToString("N0");
			if (!AVMsgBox.IsShowingDialog()) {
				AVMsgBox.Show("Reward ", "You earned " +GameData.VideoCoinReward + " Coin(s)!", AVMsgBoxType.OK,delegate(AVMsgBoxResponse response) {
						
					});
			}
		}
		
	}
	
	private IEnumerator AnimatedShow() {
		m_Animating = true;
		
		MainPanelParent.transform.localPosition = new Vector3(0, Main_Panel_Y_Offset, MainPanelParent.transform.localPosition.z);
		AVUtility.TweenPositionEaseInOut(MainPanelParent, TWEEN_POSITION_TIME, new Vector3(0, 0, MainPanelParent.transform.localPosition.z));
		ButtonPanel.transform.localPosition = new Vector3(0, Button_Panel_Y_Offset, ButtonPanel.transform.localPosition.z);
		AVUtility.TweenPositionEaseInOut(ButtonPanel, TWEEN_POSITION_TIME, new Vector3(0, 0, ButtonPanel.transform.localPosition.z));
		
		m_Animating = false;

		if (!GameData.HasSeenDeathScreenThisRun) {
			yield return StartCoroutine(TallyScores());
		} else {
			ScoreValue.text = GameData.ScoreThisRun.ToString("N0");
			DistanceValue.text = GameData.DistanceThisRun.ToString("N0") + "m";
			CoinsValue.text = GameData.CoinsCollectedOnRun.ToString("N0");
			TotalCoins.text = PlayerData.Coins.ToString ("N0");
			TotalGems.text = PlayerData.Gems.ToString ("N0");
		}
	}
    private void ScaleTextToFit()
    {
        if (TotalCoins.text.Length <= 9)
        {
            TotalCoins.scale = new Vector3(0.14f, 0.14f, 0.14f);
        }
        else
        {
            float mod = TotalCoins.text.Length - 9;
            TotalCoins.scale = new Vector3(0.14f - (0.01f*mod), 0.14f - (0.01f * mod), 0.14f - (0.01f * mod));
        }
        if (TotalGems.text.Length <= 3)
        {
            TotalGems.scale = new Vector3(0.14f, 0.14f, 0.14f);
        }
        else
        {
            float mod = TotalGems.text.Length - 4;
            TotalGems.scale = new Vector3(0.14f - (0.01f * mod), 0.14f - (0.01f * mod), 0.14f - (0.01f * mod));
        }
        if (ScoreValue.text.Length <= 9)
        {
            ScoreValue.scale = new Vector3(0.17f, 0.17f, 0.17f);
        }
        else
        {
            float mod = ScoreValue.text.Length - 9;
            ScoreValue.scale = new Vector3(0.17f - (0.015f * mod), 0.17f - (0.015f * mod), 0.17f - (0.015f * mod));
        }
        if (DistanceValue.text.Length <= 5)
        {
            DistanceValue.scale = new Vector3(0.13f, 0.13f, 0.13f);
        }
        else
        {
            float mod = DistanceValue.text.Length - 5;
            DistanceValue.scale = new Vector3(0.13f - (0.01f * mod), 0.13f - (0.01f * mod), 0.13f - (0.01f * mod));
        }
        if (CoinsValue.text.Length <= 4)
        {
            CoinsValue.scale = new Vector3(0.13f, 0.13f, 0.13f);
        }
        else
        {
            float mod = CoinsValue.text.Length - 4;
            CoinsValue.scale = new Vector3(0.13f - (0.012f * mod), 0.13f - (0.012f * mod), 0.13f - (0.012f * mod));
        }
    }
	private IEnumerator TallyScores() {
		
        yield return new WaitForSeconds(TWEEN_POSITION_TIME);
		bool upDown = false;
		bool upDownEx		= false;
		float timeMod		= 1.5f;
		int maxCoins		= GameData.CoinsToSpend-GameData.CoinsCollectedOnRun;
		TotalCoins.text 	= maxCoins.ToString("N0");
		int maxGems			= GameData.GemsToSpend;
		TotalGems.text		= maxGems.ToString("N0");
        // Loop that shows score
        int shownScore = 0;
        GameAudioController.StopScoreTally();
		GameAudioController.PlayScoreTally();
        while (shownScore < (int)GameData.ScoreThisRun) {
			shownScore += (int)Mathf.Max(1f, GameData.ScoreThisRun * (Time.deltaTime * timeMod));

			if(shownScore>((int)GameData.ScoreThisRun)-2) {
				shownScore = (int)GameData.ScoreThisRun;
			}

			if(upDownEx) {
				upDown = !upDown;
				upDownEx = false;
			}else {
				upDownEx = true;
			}

			ScoreValue.text = shownScore.ToString("N0");

            yield return new WaitForEndOfFrame();
        }
        GameAudioController.StopScoreTally();

        if (GameData.HitHighscore)
        {
			GameAudioController.PlayHighScore();
			float timeToWait = 0.6f;
			float t = 0;
			
			while(t< timeToWait || 
			(	GameData.PlayerCurrentCell.CellType== enCellType.Broken_Bridge 
				|| 
				GameData.PlayerCurrentCell.GetNextCell().CellType == enCellType.Broken_Bridge
			)) {
				if(GameData.GameState != GameState.Pause) {
					t += Time.deltaTime;
				}
				yield return new WaitForEndOfFrame();
			}
        }
        else
        {
			GameAudioController.PlayScoreTallyEnd();
        }

		int shownDistance = 0;

		GameAudioController.StopScoreTally();
		GameAudioController.PlayScoreTally();
        while (shownDistance < GameData.DistanceThisRun)
        {
			shownDistance += (int)Mathf.Max(1f, GameData.DistanceThisRun * (Time.deltaTime * timeMod));
			if(shownDistance>GameData.DistanceThisRun) {
				shownDistance = GameData.DistanceThisRun;
			}
			
			upDown = !upDown;
				
			DistanceValue.text = shownDistance.ToString("N0") + "m";
			
			yield return new WaitForEndOfFrame();
        }
		
		
		int shownCoins = 0;

		GameAudioController.PlayScoreTallyEnd();
		GameAudioController.StopScoreTally(	);
        
		GameAudioController.PlayScoreTally();
        while (shownCoins < GameData.CoinsCollectedOnRun)
        {
			shownCoins += (int)Mathf.Max(1f, GameData.CoinsCollectedOnRun * (Time.deltaTime * timeMod));
			if(shownCoins>GameData.CoinsCollectedOnRun) {
				shownCoins = GameData.CoinsCollectedOnRun;
			}
			
			upDown = !upDown;
				
			CoinsValue.text = shownCoins.ToString("N0");
			TotalCoins.text = (GameData.CoinsToSpend-GameData.CoinsCollectedOnRun+shownCoins).ToString("N0");
			
			yield return new WaitForEndOfFrame();
        }
		


		GameAudioController.StopScoreTally();
		GameAudioController.PlayScoreTallyEnd();

		GameData.HasSeenDeathScreenThisRun = true;
		
	}
	
	private IEnumerator AnimatedHide(Action finishAction) {
		
		m_Animating = true;
		
		houseAd.CloseAd();
		
		AVUtility.TweenPositionEaseInOut(MainPanelParent, TWEEN_POSITION_TIME, new Vector3(0, Main_Panel_Y_Offset, MainPanelParent.transform.localPosition.z));
		AVUtility.TweenPositionEaseInOut(ButtonPanel, TWEEN_POSITION_TIME, new Vector3(0, Button_Panel_Y_Offset, ButtonPanel.transform.localPosition.z));
		
        yield return new WaitForSeconds(TWEEN_POSITION_TIME);
		
		finishAction();
		m_Animating = false;
	}
	
	private void FinishMissionAOnClick()
	{
		if (Mission.CurrentMissionA < Mission.OneStarMissions.Length && !MissionTabs[0].IsAnimating)
		{
			SkipMission(Mission.OneStarMissions[Mission.CurrentMissionA],0);
		}
	}
	
	private void FinishMissionBOnClick()
	{
		if (Mission.CurrentMissionB < Mission.OneStarMissions.Length && !MissionTabs[1].IsAnimating)
		{
			SkipMission(Mission.OneStarMissions[Mission.CurrentMissionB],1);
		}
	}
	
	private void FinishMissionCOnClick()
	{
		if (Mission.CurrentMissionC < Mission.OneStarMissions.Length && !MissionTabs[2].IsAnimating)
		{
			SkipMission(Mission.OneStarMissions[Mission.CurrentMissionC],2);
		}
	}
	

    public void SkipMission(Mission missionToSkip, int tabIndex)
    {
        if (missionToSkip.Progress < missionToSkip.Goal && !AVMsgBox.IsShowingDialog())
        {
            AVMsgBox.Show("Are You Sure? ", "Are you sure you want to skip this mission for " + 2500 * missionToSkip.Stars + " Coins?", AVMsgBoxType.YES_NO, delegate(AVMsgBoxResponse response)
            {
                if ((int)response == (int)AVMsgBoxResponse.YES)
                {
                    if (GameData.CoinsToSpend >= (2500 * missionToSkip.Stars))
                    {
                        SkipMissionAfterPopup(missionToSkip, tabIndex);
                    }else {
                        AVMsgBox.Show("NOT ENOUGH COINS! ", "Would you like to visit the shop to buy more?", AVMsgBoxType.YES_NO, delegate(AVMsgBoxResponse responses)
	                    {
	                        if ((int)responses == (int)AVMsgBoxResponse.YES)
	                        {
								NMenuManager.Manager.DisplayShopMenu(2,"Missions");
							}
	                    });
					}
                }
            });
        }
    }
	
	public void SkipMissionAfterPopup(Mission missionToSkip,int tabIndex)
	{
		if (missionToSkip.Progress < missionToSkip.Goal && NMenuManager.Manager.CanSpendAmountAndPurchase(2500*missionToSkip.Stars)==CanPurchase.YES)
		{
			TotalCoins.text = GameData.CoinsToSpend.ToString("N0");

            int starsInRank = Mission.StarsInRank;
            int currentRank = Mission.CurrentRank;

			missionToSkip.Skip = true;
			missionToSkip.Progress = missionToSkip.Goal;

            if (tabIndex == 0)
                UpdateMissionTabA();
            else if (tabIndex == 1)
                UpdateMissionTabB();
            else
                UpdateMissionTabC();
			
            PlayerData.SaveAll();
		}
	}
	
	private void UpdateAllMissionTabs()
	{
		UpdateMissionTabA();
		UpdateMissionTabB();
		UpdateMissionTabC();
	}
	
	public void UpdateMissionTabA()
	{
		int currentMission = Mission.CurrentMissionA;
		MissionTabs[0].UpdateWithMission(Mission.OneStarMissions[currentMission], true);
		if (Mission.OneStarMissions[currentMission].Progress >= Mission.OneStarMissions[currentMission].Goal)
		{
			
			Mission.UpdateCurrentMissionSet();
			currentMission = Mission.CurrentMissionA;
			MissionTabs[0].AnimateComplete(Mission.OneStarMissions[currentMission]);
		}
	}
	
	public void UpdateMissionTabB()
	{
		int currentMission = Mission.CurrentMissionB;
		MissionTabs[1].UpdateWithMission(Mission.OneStarMissions[currentMission],true);
		if (Mission.OneStarMissions[currentMission].Progress >= Mission.OneStarMissions[currentMission].Goal)
		{
			
			Mission.UpdateCurrentMissionSet();
			currentMission = Mission.CurrentMissionB;
			MissionTabs[1].AnimateComplete(Mission.OneStarMissions[currentMission]);
		}
	}
	
	public void UpdateMissionTabC()
	{
		int currentMission = Mission.CurrentMissionC;
		MissionTabs[2].UpdateWithMission(Mission.OneStarMissions[currentMission],true);
		if (Mission.OneStarMissions[currentMission].Progress >= Mission.OneStarMissions[currentMission].Goal)
		{
		
			Mission.UpdateCurrentMissionSet();
			currentMission = Mission.CurrentMissionC;
			MissionTabs[2].AnimateComplete(Mission.OneStarMissions[currentMission]);
		}
	}


}
