/*
 * Runs the main menu panel: the first time it is shown it plays a timed loading bar, and after
 * that it slides its buttons from offset positions back to their rest positions. Each button click
 * slides the buttons back out and then opens the target menu. Start seeds first-run selections,
 * wires the click handlers and the video-watched event, and records every button's rest position,
 * which AnimatedShow, AnimatedHide and ResetTransformsForAnimation all offset from. m_Animating
 * makes clicks during a hide tween do nothing. A two-minute deadline shared through
 * MenuDeath.VideoResetTime gates the free-coins video, and Update refreshes its countdown label
 * each frame.
 */
using UnityEngine;
using System.Collections;

public class MenuMain2: IMenu
{
	private const float ADVERT_HEIGHT_OFFSET = 0.0f;
	/// <summary>
	/// Counts calls to Show. The Plus One popup needs a count above 1, so it is never offered on
	/// this instance's first show.
	/// </summary>
	private int timesShown = 0;
	public TweenScale wobbleTween;
	/// <summary>
	/// True from the start of AnimatedHide until its finish action has run. Click handlers check it
	/// so that a second tap during the tween starts no second hide.
	/// </summary>
	private bool m_Animating = false;
	public tk2dUIItem TapToPlay;
	public tk2dUIItem Settings;
	public tk2dUIItem RobotButton;
	public tk2dUIItem WhatsNewButton;
	public tk2dUIItem ResourcePackButton;
	public tk2dUIItem Daily;
	public tk2dUIItem Friends;
	public tk2dUIItem Characters;
	public tk2dUIItem Shop;
	public tk2dUIItem FreeStuff;
	public tk2dUIItem MysteryCards;
	public tk2dUIItem FreeCoins;
	public tk2dTextMesh FreeStuffFront;
	public tk2dTextMesh FreeStuffBack;
	public tk2dTextMesh VideoTimeFront;
	public tk2dTextMesh VideoTimeBack;

	public GameObject FreeButtonObject;
	public GameObject PaintSplatObject;
	public GameObject TapToPlayObject;
	public GameObject SettingsObject;
	public GameObject RobotButtonObject;
	public GameObject DailyObject;
	public GameObject FriendsObject;
	public GameObject CharactersObject;
	public GameObject ShopObject;
	/// <summary>
	/// Set after Show asks csGranRun to create the character and cleared by Hide, so the character
	/// is created once per show rather than on every repeated Show call.
	/// </summary>
	bool createdCharacter = false;


	public tk2dSprite PaintSplat;

	private Vector3 origEventsPos;
	/// <summary>
	/// Start fills these from the scene layout. The show tween moves buttons back to them, and the
	/// hide pose adds an offset to them.
	/// </summary>
	private Vector3 origSettingsPos;
	private Vector3 origEventsRightPos;
	private Vector3 origTapToPlayPos;
	private Vector3 origMissionsPos;
	private Vector3 origDailyPos;
	private Vector3 origFriendsPos;
	private Vector3 origCharactersPos;
	private Vector3 origShopPos;
	private Vector3 origPaintSplatPos;
	private Vector3 origFreeButtonPos;
	private Vector3 origRobotButtonPos;
	private Vector3 origResourcePackButtonPos;
	private Vector3 origWhatsNewButtonPos;
	private Vector3 origMysteryCardButtonPos;
	private Vector3 origFreeCoinPos;
	public GameObject Preloader;
	public tk2dClippedSprite LoadingBar;
	public GameObject LoadingText;

	/// <summary>
	/// Added to a rest position to get the hidden pose. For example, rest (1, 2, 0) plus
	/// RightOffset gives (4, 2, 1). All three offsets also raise z by 1.
	/// </summary>
	private Vector3 RightOffset = new Vector3(3f, 0f, 1f);
	private Vector3 UpOffset = new Vector3(0f, 5f, 1f);
	private Vector3 DownOffset = new Vector3(0f, -5f, 1f);

	/// <summary>
	/// Makes a second MoveBottomButtons call return at once while a previous tween is still
	/// running.
	/// </summary>
	private bool movingButtons = false;

	/// <summary>
	/// Cleared when the coins video is requested. UpdateTimeTillResetText recomputes it every frame
	/// from the shared deadline, so the label and the flag stay in step.
	/// </summary>
	private bool canClickThousand = true;

	private void Start()
	{
		// Runs on the first launch only, because PlayedBefore is set at the end. It selects ID 12
		// for character, bike and glider, resets the costumes to 0, and unlocks the character and
		// bike.
		if (!PlayerData.PlayedBefore) {
			PlayerData.CharacterSelected = 12;
			PlayerData.CharacterCostumeSelected = 0;
			PlayerData.BikeSelected = 12;
			GameData.CurrentBikeCostume = 0;

			CharacterData.GetDataForID(12).UnlockAndSelect(0);
			BikeData.GetDataForID(12).UnlockAndSelect();

			PlayerData.GliderSelected = 12;

			PlayerData.PlayedBefore = true;
		}

		// Hides the resource pack button as soon as its purchase completes, without waiting for
		// the next Show.
		AVAppConstants.InAppPurchases[(int)IAPType.RESOURCE_PACK].OnBought += HideResourcePackButton;

		SetPaintSplatSize();
		SetPreloaderSize();
		TapToPlay.OnClick += TapToPlayOnClick;
		Settings.OnClick += SettingsButtonOnClick;
		Daily.OnClick += DailyButtonOnClick;
		Friends.OnClick += FriendsButtonOnClick;
		Characters.OnClick += CharactersButtonOnClick;
		Shop.OnClick += ShopButtonOnClick;
		FreeStuff.OnClick += FreeStuffOnClick;
		MysteryCards.OnClick += MysteryCardOnClick;
		FreeCoins.OnClick += FreeCoinsOnClick;
		WhatsNewButton.OnClick += MonthlyPopupOnClick;
		ResourcePackButton.OnClick += ResourcePackButtonOnClick;

		AVAdColonyManager.Instance.OnVideoWatched += VideoShown;

		// Rest positions must be read before ResetTransformsForAnimation moves the objects.
		// Otherwise the offset pose would be recorded as the rest pose, and every show and hide
		// would drift by one offset.
		origSettingsPos = SettingsObject.transform.localPosition;
		origTapToPlayPos = TapToPlayObject.transform.localPosition;
		origDailyPos = DailyObject.transform.localPosition;
		origFriendsPos = FriendsObject.transform.localPosition;
		origCharactersPos = CharactersObject.transform.localPosition;
		origPaintSplatPos = PaintSplatObject.transform.localPosition;
		origFreeButtonPos = FreeButtonObject.transform.localPosition;
		origFreeCoinPos = FreeCoins.transform.localPosition;
		origRobotButtonPos = RobotButtonObject.transform.localPosition;
		origMysteryCardButtonPos = MysteryCards.gameObject.transform.localPosition;
		origWhatsNewButtonPos = WhatsNewButton.gameObject.transform.localPosition;
		origResourcePackButtonPos = ResourcePackButton.gameObject.transform.localPosition;
		origShopPos = ShopObject.transform.localPosition;

		// Parks every button at its hidden pose, so nothing appears at rest before the first
		// AnimatedShow tweens it in.
		ResetTransformsForAnimation();
	}

	private void FreeStuffOnClick() {
		AVAdColonyManager.Instance.ShowVideo((int)Zones.REWARDED_GEMS);
	}

	private void FreeCoinsOnClick() {
		if(canClickThousand) {
			AVAdColonyManager.Instance.ShowVideo((int)Zones.THOUSAND_COINS_VIDEO);
			// Sets the shared deadline two minutes ahead. The label then counts down from it; with
			// 90 seconds left it shows "01:30".
			MenuDeath.VideoResetTime = System.DateTime.Now.AddMinutes(2);
			canClickThousand = false;
		}


	}

	private void Update() {
		if(isActiveAndEnabled) {
			UpdateTimeTillResetText();
		}

	}

	private void UpdateTimeTillResetText() {
		// Goes negative once the deadline has passed, which selects the "FREE!" branch below.
		System.TimeSpan span = MenuDeath.VideoResetTime - System.DateTime.Now;

		if(span.TotalSeconds > 0) {
			// Pads each field to two digits: 5 becomes "05" and 12 stays "12".
			string hours = (span.Hours.ToString().Length == 1 ? "0" : string.Empty) + span.Hours;
			string mins = (span.Minutes.ToString().Length == 1 ? "0" : string.Empty) + span.Minutes;
			string secs = (span.Seconds.ToString().Length == 1 ? "0" : string.Empty) + span.Seconds;
			VideoTimeFront.text = mins + ":" + secs;
			VideoTimeBack.text = mins + ":" + secs;
			canClickThousand = false;
		}
		else {
			//Reset the Text
			VideoTimeFront.text = "FREE!";
			VideoTimeBack.text = "FREE!";
			canClickThousand = true;
		}
	}

	/// <summary>
	/// Reacts only when the watched zone string equals the REWARDED_GEMS entry in the Android,
	/// Amazon or iOS zone table; other zones are ignored here.
	/// </summary>
	private void VideoShown(string watched) {
		if(watched == AVAppConstants.AndroidAdColonyZones[(int)Zones.REWARDED_GEMS] || watched == AVAppConstants.AndroidAdColonyZones[(int)Zones.REWARDED_GEMS] ||
			watched == AVAppConstants.AmazonAdColonyZones[(int)Zones.REWARDED_GEMS] || watched == AVAppConstants.AmazonAdColonyZones[(int)Zones.REWARDED_GEMS] ||
			watched == AVAppConstants.iOSAdColonyZones[(int)Zones.REWARDED_GEMS] || watched == AVAppConstants.iOSAdColonyZones[(int)Zones.REWARDED_GEMS]) {

			// Skips the message when another dialog is already open, but the gem is still granted
			// below.
			if(AVMsgBox.IsShowingDialog() == false)
				AVMsgBox.Show("Reward ", "You earned " + GameData.VideoGemReward + " Gem(s)!", AVMsgBoxType.OK,
					delegate(AVMsgBoxResponse response) {
					});



			PlayerData.GemVideoWatched();
			// Adds one gem to the spendable total and copies that total into the saved player
			// data, so both always hold the same count.
			GameData.GemsToSpend++;
			PlayerData.Gems = GameData.GemsToSpend;
		}
	}

	private void SetPreloaderSize() {
		// Example on a 2436x1125 screen: aspect = 2436/1125 ≈ 2.165, which is above 1.670. The
		// factor is max(1.667/2.165 ≈ 0.77, 2.165/1.667 ≈ 1.30) = 1.30, so the preloader grows by
		// about 30%. Above 5/3 the second term is always the larger.
		float minAspect = 5/3f;
		float aspect = (float)Screen.height / (float)Screen.width;
		if(aspect > 1.670f) {
			Preloader.transform.localScale = Preloader.transform.localScale * Mathf.Max(minAspect / aspect, aspect / minAspect);
		}
	}

	private void SetPaintSplatSize() {
		if(PaintSplat != null) {
			float minAspect = 5/3f;
			float aspect = (float)Screen.height / (float)Screen.width;
			Vector3 paintSplatScale = PaintSplat.scale;
			// Only x is scaled, by 5/3 divided by the aspect. At aspect 2.0 the splat narrows to
			// 0.833 of its width; at 1.5 it widens to 1.111.
			paintSplatScale.x = PaintSplat.scale.x * (minAspect / aspect);
			PaintSplat.scale = paintSplatScale;
		}
	}

	private void EventsRight_OnClick()
	{
	}

	private void EventsOnClick()
	{
	}

	private void OnLogoClick()
	{
		// Reset before Play restarts the wobble from its first frame even if a previous wobble is
		// mid-way.
		wobbleTween.enabled = true;

		wobbleTween.Reset();
		wobbleTween.Play(true);
	}

	void TapToPlayOnClick()
	{
		// PlayGame runs on every tap, even during a hide tween. Only the slide-out and the sound
		// are skipped in that case, and the hide has no follow-up action.
		NMenuManager.Manager.PlayGame();

		if(!m_Animating)
		{
			StartCoroutine(AnimatedHide(()=>{}));
			AudioManager.Manager.PlaySound(GameAudioController.Instance.MenuBongoTry);
		}
	}

	void MysteryCardOnClick()
	{
		if(!m_Animating)
		{
			StartCoroutine(AnimatedHide(()=>
			                            {
				NMenuManager.Manager.DisplayMenuMysteryCardPopup(true);
			}));
			GameAudioController.PlayMenuForward();
		}
	}

	void ResourcePackButtonOnClick()
	{
		if(!m_Animating)
		{
			StartCoroutine(AnimatedHide(()=>
			                            {
				NMenuManager.Manager.DisplayDaredevilPopup(false);
			}));
			GameAudioController.PlayMenuForward();
		}
	}

	void MonthlyPopupOnClick()
	{
		if(!m_Animating)
		{
			StartCoroutine(AnimatedHide(()=>
			                            {
				NMenuManager.Manager.DisplayMonthlyPopup();
			}));
			GameAudioController.PlayMenuForward();
		}
	}

	void HideRobotButton() {
		RobotButton.gameObject.SetActive(false);
	}

	void HideResourcePackButton() {
		ResourcePackButton.gameObject.SetActive(false);
	}

	void SettingsButtonOnClick()
	{
		if(!m_Animating)
		{
			StartCoroutine(AnimatedHide(()=>
			{
				NMenuManager.Manager.DisplaySettingsMenu();
			}));
			GameAudioController.PlayMenuForward();
		}
	}

	void MissionsButtonOnClick()
	{
		if(!m_Animating)
		{
			StartCoroutine(AnimatedHide(()=>
			{
				NMenuManager.Manager.DisplayMissionsMenu();
			}));
			GameAudioController.PlayMenuForward();
		}
	}

	/// <summary>
	/// Opens the missions menu after the buttons have slid out.
	/// </summary>
	void DailyButtonOnClick() {
		if(!m_Animating)
		{
			StartCoroutine(AnimatedHide(() =>
			{
				NMenuManager.Manager.DisplayMissionsMenu();
			}));
			GameAudioController.PlayMenuForward();
		}
	}

	void FriendsButtonOnClick() {
		if(!m_Animating)
		{
			StartCoroutine(AnimatedHide(() =>
			{
				NMenuManager.Manager.DisplayFriendsMenu();
			}));
			GameAudioController.PlayMenuForward();
		}
	}

	void CharactersButtonOnClick()
	{
		if(!m_Animating)
		{
			StartCoroutine(AnimatedHide(()=>
			{
				NMenuManager.Manager.DisplayCharacterSelect();
			}));
			GameAudioController.PlayMenuForward();
		}
	}

	void ShopButtonOnClick()
	{
		if(!m_Animating)
		{
			StartCoroutine(AnimatedHide(()=>
			{
				// Opens the shop with 0 and the "MainMenu" tag passed through to the menu manager.
				NMenuManager.Manager.DisplayShopMenu(0, "MainMenu");
			}));
			GameAudioController.PlayMenuForward();
		}
	}

	public override void Show()
	{	
		// The robot button is hidden on every show. The resource pack button is hidden once
		// character 5 is unlocked at index 0.
		HideRobotButton();

		if(CharacterData.GetDataForID(5).IsUnlocked(0))
			HideResourcePackButton();

		timesShown++;
		// Offered at most once, because GooglePlusPopup is set to 1 before the popup is displayed.
		// It also needs more than one play and no ad shown just before.
		if(timesShown > 1 && PlayerData.NumTimesPlayed > 1 && !GameData.JustShownAd) {
			if(PlayerData.GooglePlusPopup == 0) {
				PlayerData.GooglePlusPopup = 1;
				NMenuManager.Manager.DisplayPlusOnePopup();
			}
		}


        if (!createdCharacter)
        {
            csGranRun.Instance.CreateCharacter(false, true);
        }
        createdCharacter = true;

		base.Show();

		// ShownMenuBefore is static on MenuMain and is cleared when the player confirms quitting.
		// Only the very first show, or the first show after that, runs the loading bar; later
		// shows animate in at once.
		if(MenuMain.ShownMenuBefore) {
			Preloader.SetActive(false);
			LoadingBar.gameObject.SetActive(false);
			LoadingText.gameObject.SetActive(false);
			StartCameraTransition();

			StartCoroutine(AnimatedShow());

			FreeStuffFront.text = string.Empty + GameData.VideoGemReward;
			FreeStuffBack.text = string.Empty + GameData.VideoGemReward;
			FreeStuff.gameObject.SetActive(true);
		} else {
			Preloader.SetActive(true);
			LoadingBar.gameObject.SetActive(true);
			LoadingText.gameObject.SetActive(true);
			MenuMain.ShownMenuBefore = true;
			StartCoroutine(FakeLoading());
		}
	}

	/// <summary>
	/// The bar's clip width grows from 0.5 to 1.0 over six seconds; at 3 s it is 0.5 + 0.5 × 0.5 =
	/// 0.75. If the panel stops showing, the loop ends early, but the steps after the loop still
	/// run.
	/// </summary>
	private IEnumerator FakeLoading() {
		float waitTime = 0.0f;
		float timeToWait = 6.0f;
		while(waitTime < timeToWait && IsPanelShowing()) {
			waitTime += Time.deltaTime;
			LoadingBar.ClipRect = new Rect(0, 0, 0.5f + 0.5f * (waitTime / timeToWait), 1);
			yield return new WaitForEndOfFrame();
		}
		Preloader.SetActive(false);
		LoadingBar.gameObject.SetActive(false);
		LoadingText.gameObject.SetActive(false);

		StartCameraTransition();
		StartCoroutine(AnimatedShow());

		FreeStuffFront.text = string.Empty + GameData.VideoGemReward;
		FreeStuffBack.text = string.Empty + GameData.VideoGemReward;
		FreeStuff.gameObject.SetActive(true);
	}

	public override void StartCameraTransition() {
        // Snaps the camera to the main menu framing straight away instead of easing to it.
        csGranRun.Instance.ApplyInstantCameraTransform(CutsceneCameraTransform.AGR2_MAINMENU, true);
	}

	public override void Hide()
	{	
		// Cleared so the next Show creates the character again.
		createdCharacter = false;
		base.Hide();
	}

	/// <summary>
	/// Tweens only SettingsObject to the given position. The flag is held for the tween's full
	/// duration.
	/// </summary>
	IEnumerator MoveBottomButtons(Vector3 pos) {
		if(movingButtons)
			yield break;

		movingButtons = true;
		AVUtility.TweenPositionEaseInOut(SettingsObject, TWEEN_POSITION_TIME, pos);

		yield return new WaitForSeconds(TWEEN_POSITION_TIME);
		movingButtons = false;
	}

	IEnumerator AnimatedShow()
	{
		// Snaps everything to the hidden pose first, so each show starts from the same place. The
		// coroutine ends in the same frame, and the tweens then run on their own.
		ResetTransformsForAnimation();

		AVUtility.TweenPositionEaseInOut(SettingsObject, TWEEN_POSITION_TIME, origSettingsPos);
		AVUtility.TweenPositionEaseInOut(TapToPlayObject, TWEEN_POSITION_TIME, origTapToPlayPos);
		AVUtility.TweenPositionEaseInOut(PaintSplatObject, TWEEN_POSITION_TIME, origPaintSplatPos);
		AVUtility.TweenPositionEaseInOut(FreeButtonObject, TWEEN_POSITION_TIME, origFreeButtonPos);
		AVUtility.TweenPositionEaseInOut(FreeCoins.gameObject, TWEEN_POSITION_TIME, origFreeCoinPos);
		AVUtility.TweenPositionEaseInOut(RobotButtonObject, TWEEN_POSITION_TIME, origRobotButtonPos);
		AVUtility.TweenPositionEaseInOut(MysteryCards.gameObject, TWEEN_POSITION_TIME, origMysteryCardButtonPos);
		AVUtility.TweenPositionEaseInOut(WhatsNewButton.gameObject, TWEEN_POSITION_TIME, origWhatsNewButtonPos);
		AVUtility.TweenPositionEaseInOut(ResourcePackButton.gameObject, TWEEN_POSITION_TIME, origResourcePackButtonPos);
		AVUtility.TweenPositionEaseInOut(DailyObject, TWEEN_POSITION_TIME, origDailyPos);
		AVUtility.TweenPositionEaseInOut(FriendsObject, TWEEN_POSITION_TIME, origFriendsPos);
		AVUtility.TweenPositionEaseInOut(CharactersObject, TWEEN_POSITION_TIME, origCharactersPos);
		AVUtility.TweenPositionEaseInOut(ShopObject, TWEEN_POSITION_TIME, origShopPos);

		yield break;
	}

	IEnumerator AnimatedHide(System.Action finishAction)
	{
		m_Animating = true;

		// TapToPlay fades to fully transparent while it slides down.
		TweenAlpha.Begin(TapToPlayObject, TWEEN_POSITION_TIME, 0f);

		AVUtility.TweenPositionEaseInOut(SettingsObject, TWEEN_POSITION_TIME, origSettingsPos + UpOffset);
		AVUtility.TweenPositionEaseInOut(TapToPlayObject, TWEEN_POSITION_TIME, origTapToPlayPos + DownOffset);
		AVUtility.TweenPositionEaseInOut(PaintSplatObject, TWEEN_POSITION_TIME, origPaintSplatPos + DownOffset);
		AVUtility.TweenPositionEaseInOut(FreeButtonObject, TWEEN_POSITION_TIME, origFreeButtonPos + RightOffset);
		AVUtility.TweenPositionEaseInOut(FreeCoins.gameObject, TWEEN_POSITION_TIME, origFreeCoinPos + RightOffset);
		AVUtility.TweenPositionEaseInOut(RobotButtonObject, TWEEN_POSITION_TIME, origRobotButtonPos + RightOffset);
		AVUtility.TweenPositionEaseInOut(MysteryCards.gameObject, TWEEN_POSITION_TIME, origMysteryCardButtonPos + RightOffset);
		AVUtility.TweenPositionEaseInOut(WhatsNewButton.gameObject, TWEEN_POSITION_TIME, origWhatsNewButtonPos + RightOffset);
		AVUtility.TweenPositionEaseInOut(ResourcePackButton.gameObject, TWEEN_POSITION_TIME, origResourcePackButtonPos + UpOffset);
		AVUtility.TweenPositionEaseInOut(DailyObject, TWEEN_POSITION_TIME, origDailyPos + DownOffset);
		AVUtility.TweenPositionEaseInOut(FriendsObject, TWEEN_POSITION_TIME, origFriendsPos + DownOffset);
		AVUtility.TweenPositionEaseInOut(CharactersObject, TWEEN_POSITION_TIME, origCharactersPos + DownOffset);
		AVUtility.TweenPositionEaseInOut(ShopObject, TWEEN_POSITION_TIME, origShopPos + DownOffset);
		
		// Waits for the tweens to finish before running the finish action. The flag is cleared
		// only after the action, so clicks stay blocked while the next menu opens.
		yield return new WaitForSeconds(TWEEN_POSITION_TIME);

		finishAction();

		m_Animating = false;

		yield break;
	}

	private void ResetTransformsForAnimation() {
		SettingsObject.transform.localPosition = origSettingsPos + UpOffset;
		PaintSplatObject.transform.localPosition = origPaintSplatPos + DownOffset;
		FreeButtonObject.transform.localPosition = origFreeButtonPos + RightOffset;
		FreeCoins.transform.localPosition = origFreeCoinPos + RightOffset;
		RobotButtonObject.transform.localPosition = origRobotButtonPos + RightOffset;
		MysteryCards.gameObject.transform.localPosition = origMysteryCardButtonPos + RightOffset;
		WhatsNewButton.gameObject.transform.localPosition = origWhatsNewButtonPos + RightOffset;
		ResourcePackButton.gameObject.transform.localPosition = origResourcePackButtonPos + UpOffset;
		TapToPlayObject.transform.localPosition = origTapToPlayPos + DownOffset;
		DailyObject.transform.localPosition = origDailyPos + DownOffset;
		FriendsObject.transform.localPosition = origFriendsPos + DownOffset;
		CharactersObject.transform.localPosition = origCharactersPos + DownOffset;
		ShopObject.transform.localPosition = origShopPos + DownOffset;
	}

	public override void OnBackButtonPressed()
	{
		// Saves player data before asking. On YES, the menu replays its loading bar next time,
		// then slides out and pops. If a hide is already running, the YES does nothing.
		if(AVMsgBox.IsShowingDialog() == false) {
			PlayerData.SaveAll();
			AVMsgBox.Show("Are You Sure?",
				CharacterData.GetDataForID(PlayerData.CharacterSelected).Name + " still needs your help!" + System.Environment.NewLine + "Are you sure you want to quit?",
				AVMsgBoxType.YES_NO,
				delegate(AVMsgBoxResponse response) {
					if(response == AVMsgBoxResponse.YES) {
						if(!m_Animating) {
							MenuMain.ShownMenuBefore = false;
							StartCoroutine(AnimatedHide(()=>
						                               {
								NMenuManager.Manager.PopMenu();
							}));
						}
					}
				});
		}
	}
}
