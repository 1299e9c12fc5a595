/*
 * Drives the first-play screen, where a new player picks one of two riders. Show sends returning
 * players straight to the main menu; otherwise it builds a girl and a boy preview model, each with
 * its bike. On the first display it runs a six-second loading bar before the camera moves and the
 * title, settings and tap-to-play buttons tween in. A tap plays the select animations and writes
 * the chosen character, costume and bike to PlayerData. A coroutine then waits for the animation,
 * destroys the models and starts the game; m_Animating keeps the hide tweens behind play, settings
 * and quit from overlapping.
 */
using UnityEngine;
using System.Collections;

public class MenuMain : IMenu
{
    private const float ADVERT_HEIGHT_OFFSET = 0.0f;
    public TweenScale wobbleTween;
    /// <summary>
    /// Static, so it outlives this instance. Show sets it after the loading bar has run once, so
    /// later displays skip the bar; a confirmed quit sets it back to false.
    /// </summary>
    public static bool ShownMenuBefore = false;
    /// <summary>
    /// True only while AnimatedHide runs. The play, settings and quit paths check it, so only one
    /// hide tween and its finish action run at a time.
    /// </summary>
    private bool m_Animating = false;
    
    public tk2dUIItem TapToPlayLeft;
    public tk2dUIItem TapToPlayRight;
    
    public tk2dUIItem BoyButton;
    public tk2dUIItem GirlButton;
    
    public tk2dUIItem Title;
    public tk2dUIItem Settings;
    
    public GameObject TapToPlayObject;
    public GameObject TitleObject;
    public GameObject SettingsObject;
    
    /// <summary>
    /// Keeps a second Show from rebuilding models that already exist; Hide clears it so the next
    /// Show builds them again.
    /// </summary>
    private bool createdCharacter = false;
    private GameObject m_GirlObject;
    private GameObject m_BoyObject;
    private GameObject m_GirlBikeObject;
    private GameObject m_BoyBikeObject;
    private Transform GirlTransform;
    private Transform BoyTransform;
    
    /// <summary>
    /// Set by the first pick and cleared at the end of Show, so each display accepts one selection.
    /// </summary>
    private bool selectedChar = false;
    public BMXCharaceBikeManager CharacterBikeManager;
    
    public GameObject Preloader;
    public tk2dClippedSprite LoadingBar;
    public GameObject LoadingText;
    
    /// <summary>
    /// Lets MoveBottomButtons drop calls that arrive while its settings tween is still running.
    /// </summary>
    private bool movingButtons = false;

    void Start()
    {
        // Puts the title, settings and tap-to-play objects at their off-screen start points before
        // any tween uses them.
        ResetTransformsForAnimation();
        TapToPlayRight.OnClick += TapToPlayRightOnClick;
        TapToPlayLeft.OnClick += TapToPlayLeftOnClick;
        
        // The boy button goes to the left handler and the girl button to the right one, so each
        // side of the screen and each portrait button picks the same character.
        BoyButton.OnClick += TapToPlayLeftOnClick;
        GirlButton.OnClick += TapToPlayRightOnClick;
        
        Title.OnClick += OnLogoClick;
        Settings.OnClick += SettingsButtonOnClick;
        
        SetPreloaderSize();
    }
    
    private void OnLogoClick()
    {
        wobbleTween.enabled = true;
        wobbleTween.Reset();
        wobbleTween.Play(true);
    }
    
    private void TapToPlayRightOnClick()
    {
        // Ignores taps once a character is chosen, so the selection writes and the PlayTap
        // coroutine run only once per Show.
        if (!selectedChar)
        {
            TapToPlayOnClick(true);
        }
    }
    
    private void TapToPlayLeftOnClick()
    {
        if (!selectedChar)
        {
            TapToPlayOnClick(false);
        }
    }
    
    private void SetPreloaderSize()
    {
        // ar is about 1.667 and currentAR is height over width. Only screens taller than that are
        // scaled, and there the larger ratio is currentAR/ar. For 1080x2160, currentAR is 2.0, so
        // the preloader grows by about 1.2.
        float ar = 16.0f / 9.6f;
        float currentAR = (float)Screen.height / (float)Screen.width;
        
        if (currentAR > 1.67f)
        {
            Preloader.transform.localScale = Preloader.transform.localScale * Mathf.Max(ar / currentAR, currentAR / ar);
        }
    }

    private void TapToPlayOnClick(bool isGirl)
    {
        // Set before anything else, so both tap handlers reject any further taps.
        selectedChar = true;
        
        // false means the boy, picked on the left: his models play SelectYes and the girl's play
        // SelectNo.
        if (!isGirl)
        {
            GirlTransform.GetComponent<Animation>().Play("SelectNo");
            m_GirlBikeObject.transform.GetComponent<Animation>().Play("SelectNoGirl");
            
            BoyTransform.GetComponent<Animation>().Play("SelectYes");
            m_BoyBikeObject.transform.GetComponent<Animation>().Play("SelectYesBoy");
            
            // The boy is character 0 with costume 0 and bike 0; the matching data entries are
            // unlocked and selected too.
            PlayerData.CharacterSelected = 0;
            PlayerData.CharacterCostumeSelected = 0;
            PlayerData.BikeSelected = 0;
            GameData.CurrentBikeCostume = 0;
            
            CharacterData.GetDataForID(0).UnlockAndSelect(0);
            BikeData.GetDataForID(0).UnlockAndSelect();
            
            StartCoroutine(PlayTap(BoyTransform.GetComponent<Animation>()));
        }
        else
        {
            GirlTransform.GetComponent<Animation>().Play("SelectYes");
            m_GirlBikeObject.transform.GetComponent<Animation>().Play("SelectYesGirl");
            
            BoyTransform.GetComponent<Animation>().Play("SelectNo");
            m_BoyBikeObject.transform.GetComponent<Animation>().Play("SelectNoBoy");
            
            // The girl is character 3 with bike 2, and only this branch also sets GliderSelected,
            // to 2.
            PlayerData.CharacterSelected = 3;
            PlayerData.CharacterCostumeSelected = 0;
            PlayerData.BikeSelected = 2;
            PlayerData.GliderSelected = 2;
            GameData.CurrentBikeCostume = 0;
            
            CharacterData.GetDataForID(3).UnlockAndSelect(0);
            BikeData.GetDataForID(2).UnlockAndSelect();
            
            StartCoroutine(PlayTap(GirlTransform.GetComponent<Animation>()));
        }
        
        // Makes every later Show of this menu pop it and open the main menu instead.
        PlayerData.PlayedBefore = true;
    }

    private IEnumerator PlayTap(Animation anim)
    {
        // wait for the "selected" animation to play
        while (GameData.GameState != GameState.Playing && anim.isPlaying)
        {
            yield return new WaitForEndOfFrame();
        }
        
        // The loop above ends when the chosen rider's animation stops or the game state becomes
        // Playing. Each field is nulled after Destroy, so the null checks here and in
        // CreateCharacterModels see nothing left over.
        if (m_GirlObject != null)
        {
            GameObject.Destroy(m_GirlObject);
            m_GirlObject = null;
        }
        if (m_BoyObject != null)
        {
            GameObject.Destroy(m_BoyObject);
            m_BoyObject = null;
        }
        if (m_GirlBikeObject != null)
        {
            GameObject.Destroy(m_GirlBikeObject);
            m_GirlBikeObject = null;
        }
        if (m_BoyBikeObject != null)
        {
            GameObject.Destroy(m_BoyBikeObject);
            m_BoyBikeObject = null;
        }
        NMenuManager.Manager.PlayGame();
        
        // The hide tween has an empty finish action here, and the sound plays only if that tween
        // starts.
        if (!m_Animating)
        {
            StartCoroutine(AnimatedHide(() => { }));
            AudioManager.Manager.PlaySound(GameAudioController.Instance.MenuBongoTry);
        }
    }

    private void SettingsButtonOnClick()
    {
        // The settings menu opens from the finish callback, so only after the buttons have slid
        // away.
        if (!m_Animating)
        {
            StartCoroutine(AnimatedHide(() => { NMenuManager.Manager.DisplaySettingsMenu(); }));
            GameAudioController.PlayMenuForward();
        }
    }

    private void CreateCharacterModels()
    {
        if (m_GirlObject != null)
        {
            GameObject.Destroy(m_GirlObject);
            m_GirlObject = null;
        }
        if (m_BoyObject != null)
        {
            GameObject.Destroy(m_BoyObject);
            m_BoyObject = null;
        }
        
        // Each of the four models uses the same pattern: instantiate the cached asset if it is
        // loaded; otherwise clear all cached characters, or bikes, then load and instantiate just
        // this one.
        if (CharacterBikeManager.GetCharacter(3, 0).IsLoaded())
        {
            m_GirlObject = (GameObject)Instantiate(CharacterBikeManager.GetCharacter(3, 0).ObjectData);
        }
        else
        {
            CharacterBikeManager.ClearCharacters();
            CharacterBikeManager.GetCharacter(3, 0).Load();
            m_GirlObject = (GameObject)Instantiate(CharacterBikeManager.GetCharacter(3, 0).ObjectData);
        }
        // Both riders are placed at the same spot.
        m_GirlObject.transform.position = new Vector3(0, 0.02f, -5.8f);
        
        
        if (CharacterBikeManager.GetCharacter(0, 0).IsLoaded())
        {
            m_BoyObject = (GameObject)Instantiate(CharacterBikeManager.GetCharacter(0, 0).ObjectData);
        }
        else
        {
            CharacterBikeManager.ClearCharacters();
            CharacterBikeManager.GetCharacter(0, 0).Load();
            m_BoyObject = (GameObject)Instantiate(CharacterBikeManager.GetCharacter(0, 0).ObjectData);
        }
        
        m_BoyObject.transform.position = new Vector3(0, 0.02f, -5.8f);
        
        if (CharacterBikeManager.GetBike(2, 0).IsLoaded())
        {
            m_GirlBikeObject = (GameObject)Instantiate(CharacterBikeManager.GetBike(2, 0).ObjectData);
        }
        else
        {
            CharacterBikeManager.ClearBikes();
            CharacterBikeManager.GetBike(2, 0).Load();
            m_GirlBikeObject = (GameObject)Instantiate(CharacterBikeManager.GetBike(2, 0).ObjectData);
        }
        
        GirlTransform = m_GirlObject.transform;
        // Parenting each bike to its rider at local zero makes it follow the rider's transform
        // while the select animations play.
        m_GirlBikeObject.transform.parent = GirlTransform;
        m_GirlBikeObject.transform.localPosition = Vector3.zero;
        
        if (CharacterBikeManager.GetBike(0, 0).IsLoaded())
        {
            m_BoyBikeObject = (GameObject)Instantiate(CharacterBikeManager.GetBike(0, 0).ObjectData);
        }
        else
        {
            CharacterBikeManager.ClearBikes();
            CharacterBikeManager.GetBike(0, 0).Load();
            m_BoyBikeObject = (GameObject)Instantiate(CharacterBikeManager.GetBike(0, 0).ObjectData);
        }
        
        BoyTransform = m_BoyObject.transform;
        m_BoyBikeObject.transform.parent = BoyTransform;
        m_BoyBikeObject.transform.localPosition = Vector3.zero;
        
        // Idle loops run until a pick replaces them with SelectYes or SelectNo clips.
        GirlTransform.GetComponent<Animation>().Play("SelectIdle");
        m_GirlBikeObject.transform.GetComponent<Animation>().Play("SelectIdleGirl");
        
        BoyTransform.GetComponent<Animation>().Play("SelectIdle");
        m_BoyBikeObject.transform.GetComponent<Animation>().Play("SelectIdleBoy");
    }

    public override void Show()
    {
        base.Show();
        
        // PlayedBefore is set by any pick, so after that this screen only hands over to the main
        // menu.
        if (PlayerData.PlayedBefore)
        {
            NMenuManager.Manager.PopMenu(false);
            NMenuManager.Manager.DisplayMainMenu();
        }
        else
        {
            // Builds the models only once per Show and Hide cycle.
            if (!createdCharacter)
            {
                CreateCharacterModels();
            }
            createdCharacter = true;
            // Later displays drop the loader and animate the buttons in straight away.
            if (ShownMenuBefore)
            {
                Preloader.SetActive(false);
                LoadingBar.gameObject.SetActive(false);
                LoadingText.gameObject.SetActive(false);
                StartCameraTransition();
                StartCoroutine(AnimatedShow());
            }
            else
            {
                Preloader.SetActive(true);
                LoadingBar.gameObject.SetActive(true);
                LoadingText.gameObject.SetActive(true);
                
                // Parks the buttons far off at x = 1000 while the loading bar shows; FakeLoading
                // moves them back after the wait.
                TitleObject.transform.position = new Vector3(1000, 0, 0);
                SettingsObject.transform.position = new Vector3(1000, 0, 0);
                TapToPlayObject.transform.position = new Vector3(1000, 0, 0);
                ShownMenuBefore = true;
                StartCoroutine(FakeLoading());
            }
        }
        
        selectedChar = false;
    }

    private IEnumerator FakeLoading()
    {
        float waitTime = 0;
        float timeToWait = 6;
        // Runs for up to six seconds and stops early if the panel is no longer showing. The clip
        // width goes from 0.5 to 1.0, so at three seconds the bar is three quarters full.
        while (waitTime < timeToWait && IsPanelShowing())
        {
            waitTime += Time.deltaTime;
            LoadingBar.ClipRect = new Rect(0, 0, 0.5f + 0.5f * (waitTime / timeToWait), 1.0f);
            yield return new WaitForEndOfFrame();
        }
        // The camera moves and the loader hides whether the loop timed out or the panel closed.
        StartCameraTransition();
        
        Preloader.SetActive(false);
        LoadingBar.gameObject.SetActive(false);
        LoadingText.gameObject.SetActive(false);
        
        TitleObject.transform.localPosition = new Vector3(0f, -0.5f, 0.2f);
        SettingsObject.transform.localPosition = new Vector3(-0.12f, -0.12f, 0.2f);
        TapToPlayObject.transform.localPosition = new Vector3(0f, -0.64f, 0.6912702f);
        StartCoroutine(AnimatedShow());
    }

    public override void StartCameraTransition()
    {
        csGranRun.Instance.ApplyInstantCameraTransform(CutsceneCameraTransform.MAIN_MENU_FIRST_PLAY, true);
    }

    public override void Hide()
    {
        // Clears the flag so the next Show rebuilds the character models.
        createdCharacter = false;
        base.Hide();
    }
    
    private IEnumerator MoveBottomButtons(Vector3 pos)
    {
        if (movingButtons)
        {
            yield break;
        }
        
        // The flag stays set for one tween time, so overlapping calls are dropped rather than
        // queued.
        movingButtons = true;
        AVUtility.TweenPositionEaseInOut(SettingsObject, TWEEN_POSITION_TIME, pos);
        yield return new WaitForSeconds(TWEEN_POSITION_TIME);
        movingButtons = false;
    }

    private IEnumerator AnimatedShow()
    {
        // Returns at once and the tweens keep running. They start from the off-screen points
        // ResetTransformsForAnimation sets and end at the same on-screen spots FakeLoading uses.
        ResetTransformsForAnimation();
        AVUtility.TweenPositionEaseInOut(TitleObject, TWEEN_POSITION_TIME, new Vector3(0f, -0.5f, 0.2f));
        AVUtility.TweenPositionEaseInOut(SettingsObject, TWEEN_POSITION_TIME, new Vector3(-0.12f, -0.12f, 0.2f));
        AVUtility.TweenPositionEaseInOut(TapToPlayObject, TWEEN_POSITION_TIME, new Vector3(0f, -0.64f, 0.6912702f));
        yield break;
    }

    private IEnumerator AnimatedHide(System.Action finishAction)
    {
        // finishAction runs only after the tween time has passed, and m_Animating is cleared after
        // it. A finish action that throws would leave the flag set.
        m_Animating = true;
        
        // Tap-to-play fades to alpha 0 as it slides down, while the title rises and settings
        // slides right.
        TweenAlpha.Begin(TapToPlayObject, TWEEN_POSITION_TIME, 0);
        
        AVUtility.TweenPositionEaseInOut(TitleObject, TWEEN_POSITION_TIME, new Vector3(0f, 1f, 0.2f));
        AVUtility.TweenPositionEaseInOut(SettingsObject, TWEEN_POSITION_TIME, new Vector3(3f, -0.15f, 0.2f));
        AVUtility.TweenPositionEaseInOut(TapToPlayObject, TWEEN_POSITION_TIME, new Vector3(0f, -1f, 0.6912702f));

        yield return new WaitForSeconds(TWEEN_POSITION_TIME);
        
        finishAction();
        
        m_Animating = false;
        
        yield break;
    }

    private void ResetTransformsForAnimation()
    {
        // The start points for AnimatedShow. They match the end points of AnimatedHide except for
        // the z values of the title and settings.
        TitleObject.transform.localPosition = new Vector3(0f, 1f, 0f);
        SettingsObject.transform.localPosition = new Vector3(3f, -0.15f, 0f);
        TapToPlayObject.transform.localPosition = new Vector3(0f, -1f, 0.6912702f);
    }

    public override void OnBackButtonPressed()
    {
        // Back is ignored while a dialog is open. Player data is saved before the quit prompt,
        // whatever the answer.
        if (!AVMsgBox.IsShowingDialog())
        {
            PlayerData.SaveAll();
            // The prompt names the selected character, looked up by PlayerData.CharacterSelected.
            AVMsgBox.Show("Are You Sure?", CharacterData.GetDataForID(PlayerData.CharacterSelected).Name + " still needs your help!" + System.Environment.NewLine + "Are you sure you want to quit?",
                            AVMsgBoxType.YES_NO, delegate(AVMsgBoxResponse response)
                            {
                                if (response == AVMsgBoxResponse.YES)
                                {
                                    if (!m_Animating)
                                    {
                                        // The static is reset so the loading bar runs again the
                                        // next time this menu is shown. The menu is popped only
                                        // once the hide tween ends, and only if no other hide is
                                        // running.
                                        ShownMenuBefore = false;
                                        
                                        StartCoroutine(AnimatedHide(() => { NMenuManager.Manager.PopMenu(); }));
                                    }
                                }
                            });
        }
    }
}
