/*
 * Offers the player a revive after death. Show picks the buttons from PlayerData.Revived, doubles
 * the gem cost once per resurrection already bought this run, and starts the timer sound and the
 * scale-in. AnimatedShow then starts one of two countdowns. A gem payment (WaitOnGemsPurchased) or
 * a free revive (FreeRevive) calls the player's OnMenuResurrect and pops the menu. The back
 * button, or expiry of the countdown used after an earlier revive, pops the menu and sends the
 * player to the death menu. m_Showing is the shared flag that stops a late revive or timeout once
 * the menu has closed.
 */
using UnityEngine;
using System.Collections;

public class MenuResurrection : IMenu 
{
	private bool canPlayAudio = false;
	
	/// <summary>
	/// Countdown length in seconds; time accrues from Time.deltaTime while not paused, plus 0.3 s
	/// per skip tap.
	/// </summary>
	private const float TIME_ALLOWED = 3f;
	private float timeInCountdown;

    bool m_Animating = false;

    public tk2dTextMesh GemsCostTextFront;
    public tk2dTextMesh GemsCostTextBack;
    public Material CountdownTimerSpriteMat;
    public GameObject CountdownHand;
    public GameObject ScaleParent;

    public GameObject BackgroundLarge;
    public GameObject BackgroundSmall;

    public GameObject Countdown;

    public tk2dTextMesh CurrentGems;
    public tk2dUIItem ButtonSaveMe;
	public tk2dUIItem ButtonTutorial;
	public tk2dUIItem ButtonVideo;
    public tk2dUIItem TapToSkip;

    bool m_Showing = false;
    bool m_Paused = false;

	private GamePlayer m_GamePlayer;

    /// <summary>
    /// Recomputed on every Show as 1 doubled once per resurrection bought this run; static, so the
    /// last value stays visible to other code.
    /// </summary>
    public static int resurrectionCost = 1;

    private float originalCountdownScaleX;

    public GameObject GemButton;
	public GameObject TutorialButton;
	public GameObject VideoButton;
    public GameObject CurrentGemsObject;

	void Start()
    {
        ButtonSaveMe.OnClick += ButtonSaveMeOnClick;
        TapToSkip.OnClick += TapToSkipOnClick;
		ButtonVideo.OnClick += ButtonVideoOnClick;
        ButtonTutorial.OnClick += ButtonTutorialOnClick;

        // Found once by scene search; every revive and death path calls into it.
        m_GamePlayer = FindObjectOfType(typeof(GamePlayer)) as GamePlayer;

		AVAdColonyManager.Instance.OnVideoWatched += VideoWatched;
    }

	void ButtonSaveMeOnClick()
	{
		StartCoroutine(WaitOnGemsPurchased());
	}

	void ButtonVideoOnClick()
	{
		if(AVAdColonyManager.Instance.VideoAvailable(AVAdColonyManager.ZoneType.VideoReward))
		{
	        // Counted before the video plays, which doubles the gem cost the next time Show runs.
	        GameData.BoughtResurrectionsThisRun++;
			StartCoroutine(FreeRevive());
			AVAdColonyManager.Instance.ShowVideo(AVAdColonyManager.ZoneType.VideoReward);
		}
	}

	void ButtonTutorialOnClick()
	{
		StartCoroutine(FreeRevive());
	}

    void TapToSkipOnClick()
    {
        // Each tap moves the countdown forward 0.3 s, so ten taps use up the whole 3 s window.
        timeInCountdown += 0.3f;
    }

    IEnumerator WaitOnGemsPurchased()
    {
        // Refresh the spendable balance so the cost check below uses the current gem count.
        GameData.GemsToSpend = PlayerData.Gems;
        // The not-enough-gems menu opens only if the player is short and the "AwardedSaveMe" pref
        // is still at its default of 0.
        if (resurrectionCost > GameData.GemsToSpend && PlayerPrefs.GetInt("AwardedSaveMe", 0) == 0)
        {
            NMenuManager.Manager.DisplayNotEnoughGemsMenu();
        }
        // Waits frame by frame until something raises GameData.GemsToSpend to cover the cost, and
        // gives up if the menu stops showing meanwhile.
        while (resurrectionCost > GameData.GemsToSpend)
        {
            if (!m_Showing)
            {
                yield break;
            }

            yield return new WaitForEndOfFrame();
        }

        yield return new WaitForSeconds(0.1f);

        // No revive happens while a message box is open; it waits for the dialog to close.
        while (AVMsgBox.IsShowingDialog())
        {
            yield return new WaitForEndOfFrame();
        }

        // Rechecked because the back button or a timeout may have closed the menu during the waits
        // above.
        if (m_Showing)
        {
            PlayerData.Gems -= resurrectionCost;
            GameData.GemsToSpend = PlayerData.Gems;

            // Cleared before popping, so a countdown still running finds it false on expiry and
            // does not send the player to the death menu.
            m_Showing = false;

            GameData.BoughtResurrectionsThisRun++;

            // Tells the not-enough-gems menu that the player now has enough gems.
            NMenuManager.Manager.m_MenuNotEnoughGems.GotEnoughGems = true;

            m_GamePlayer.OnMenuResurrect();

            NMenuManager.Manager.PopMenu();

            canPlayAudio = false;
            GameAudioController.StopGameOverTimer();
        }
    }

	IEnumerator FreeRevive()
    {
        while (AVMsgBox.IsShowingDialog())
        {
            yield return new WaitForEndOfFrame();
        }

        if (m_Showing)
        {
            // Marks the free revive as used, so the next Show offers the gem button and uses
            // CountdownMenu.
            PlayerData.Revived = true;

            m_Showing = false;

            m_GamePlayer.OnMenuResurrect();

            NMenuManager.Manager.PopMenu();

            canPlayAudio = false;
            GameAudioController.StopGameOverTimer();
        }
	}

    public override void Hide()
    {
		base.Hide();
		canPlayAudio = false;
		GameAudioController.StopGameOverTimer();
    }
	
	public override void Show()
	{
		base.Show();
        canPlayAudio = true;

        // After a free revive only the paid gem button is offered; otherwise the free tutorial
        // button is shown instead. The video button is hidden in both branches.
        if (PlayerData.Revived)
        {
            GemButton.SetActive(true);
            TutorialButton.SetActive(false);
            CurrentGemsObject.SetActive(true);
            VideoButton.SetActive(false);

            BackgroundLarge.SetActive(false);
            BackgroundSmall.SetActive(true);
            Countdown.SetActive(true);
        }
        else
        {
            BackgroundLarge.SetActive(false);
            BackgroundSmall.SetActive(true);

            GemButton.SetActive(false);
            VideoButton.SetActive(false);
			TutorialButton.SetActive(true);
            CurrentGemsObject.SetActive(true);

            Countdown.SetActive(true);
        }

		if(canPlayAudio)
		{
            GameAudioController.PlayGameOverTimer();
		}

        resurrectionCost = 1;

        // Example: with 3 resurrections bought, the cost goes 1 → 2 → 4 → 8; "N0" adds group
        // separators, e.g. 1,024.
        for (int i = 0; i < GameData.BoughtResurrectionsThisRun; i++)
        {
            resurrectionCost *= 2;
        }

        GemsCostTextFront.text = resurrectionCost.ToString("N0");
        GemsCostTextBack.text = resurrectionCost.ToString("N0");

        m_Paused = false;

        // Enables the purchase and revive coroutines, which act only while this is true.
        m_Showing = true;

        CurrentGems.text = GameData.GemsToSpend + string.Empty;

        StartCoroutine(AnimatedShow());
	}

    IEnumerator AnimatedShow()
    {
        m_Animating = true;

        // Starts at quarter size and tweens to full size over 0.3 s; the wait below matches the
        // tween, so the countdown starts only after the panel is fully grown.
        ScaleParent.transform.localScale = new Vector3(0.25f, 0.25f, 0.25f);

        TweenScale scaleTween = TweenScale.Begin(ScaleParent, 0.3f, Vector3.one);
        scaleTween.method = UITweener.Method.EaseIn;

        yield return new WaitForSeconds(0.3f);

        // Only the revived path uses the countdown that ends in the death menu; the first-chance
        // path just runs the clock down.
        if (PlayerData.Revived)
        {
            StartCoroutine(CountdownMenu());
        }
        else
        {
            StartCoroutine(JustCountdownClock());
        }

        m_Animating = false;

        yield break;
    }

    /// <summary>
    /// Advances only while not paused and while the not-enough-gems panel is hidden. When time runs
    /// out it does nothing more, so the menu stays until a button is used.
    /// </summary>
    IEnumerator JustCountdownClock()
    {
        timeInCountdown = 0;

        while (timeInCountdown < TIME_ALLOWED)
        {
            if (!m_Paused && !NMenuManager.Manager.m_MenuNotEnoughGems.IsPanelShowing())
            {
                timeInCountdown += Time.deltaTime;

                // Fill falls from 1.01 to 0.01. At 1.5 s, fill = 1.01 − 0.5 = 0.51, and the hand
                // turns 0.51 × 360 − 90 = 93.6 degrees.
                float fill = 1.01f - (timeInCountdown / TIME_ALLOWED);
                CountdownTimerSpriteMat.SetFloat("_Cutoff", fill);
                CountdownHand.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, (fill * 360.0f) - 90.0f));

                ScaleParent.SetActive(true);
            }

            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// Also pauses while a message box is open. While either overlay is up it hides the panel and
    /// stops the timer sound, and it restarts the sound once the overlay clears.
    /// </summary>
    IEnumerator CountdownMenu()
    {
        timeInCountdown = 0;

        bool stoppedSound = false;

        while (timeInCountdown < TIME_ALLOWED)
        {
            if (!m_Paused && !NMenuManager.Manager.m_MenuNotEnoughGems.IsPanelShowing() && !AVMsgBox.IsShowingDialog())
            {
                if (stoppedSound && IsPanelShowing() && canPlayAudio)
                {
                    GameAudioController.PlayGameOverTimer();
                    stoppedSound = false;
                }

                timeInCountdown += Time.deltaTime;

                float fill = 1.01f - (timeInCountdown / TIME_ALLOWED);
                CountdownTimerSpriteMat.SetFloat("_Cutoff", fill);
                CountdownHand.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, (fill * 360.0f) - 90.0f));

                ScaleParent.SetActive(true);
            }
            else if (NMenuManager.Manager.m_MenuNotEnoughGems.IsPanelShowing() || AVMsgBox.IsShowingDialog())
            {
				GameAudioController.StopGameOverTimer();
				stoppedSound = true;
                ScaleParent.SetActive(false);
            }

            yield return new WaitForEndOfFrame();
        }

        // A timeout counts as declining the revive, unless a purchase or free revive has already
        // cleared m_Showing.
        if (m_Showing)
        {
            BackButtonOnClick();
        }
    }
	
	private IEnumerator AnimatedHide(System.Action finishAction)
    {
		canPlayAudio = false;
		GameAudioController.StopGameOverTimer();
        m_Animating = true;

        finishAction();

        m_Animating = false;

        yield break;
    }
	
	private void BackButtonOnClick()
    {
        if (!m_Animating)
        {
            // Cancels the countdown and any pending gem-purchase wait, so neither can revive the
            // player after the death menu is chosen.
            StopAllCoroutines();

            m_Showing = false;

            GameAudioController.PlayMenuBack();

            StartCoroutine(AnimatedHide(() =>
            {
                NMenuManager.Manager.PopMenu();
                // The menu is popped before the player is sent to the death menu.
                m_GamePlayer.SendToDeathMenu();
            }));
        }
	}
	
	public override void OnBackButtonPressed()
	{
		BackButtonOnClick();
	}

	void VideoWatched(string zone)
	{
		// Only zone names starting with this exact prefix set the watching flag.
		if(zone.StartsWith ("ressurection"))
		{
			GameData.WatchingVid = true;
		}
	}

    IEnumerator ResumeGame()
    {
        yield return new WaitForEndOfFrame();
        NMenuManager.Manager.ResumeGame();
    }
}
