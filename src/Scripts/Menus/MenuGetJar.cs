/*
 * Shows the jar shop screen and fills the coin and gem labels from PlayerData. The top and bottom
 * bars slide in from 100 units off their anchors while the background fades from transparent to
 * white. Backing out plays the reverse tweens, waits their 0.4 s, then pops the menu. Hide snaps
 * everything back to the off-screen start, so the next Show begins from the same pose even if the
 * menu was closed without the animation.
 */
using System;
using System.Collections;
using UnityEngine;

public class MenuGetJar : IMenu
{
	/// <summary>
	/// Duration of every tween here, position and color alike, and of the wait before the pop.
	/// </summary>
	private const float TWEEN_COLOR_TIME = 0.4f;
	
	private bool m_AnimatingMenu = false;
	
	public ButtonEventHandler BackButton;
	
	public ButtonEventHandler OfferAButton;
	public ButtonEventHandler OfferBButton;
	public ButtonEventHandler OfferCButton;
	public ButtonEventHandler OfferDButton;
	public ButtonEventHandler OfferEButton;
	public ButtonEventHandler OfferFButton;
	public ButtonEventHandler OfferGButton;
	public ButtonEventHandler OfferHButton;
	
	public UILabel CurrentCoinsLabel;
	public UILabel CurrentGemsLabel;
	
	public UITiledSprite BackgroundSprite;
	
	public GameObject TopAnchorOffsetObject;
	public GameObject BottomAnchorOffsetObject;
	
	public GameObject OfferAOffsetObject;
	public GameObject OfferBOffsetObject;
	public GameObject OfferCOffsetObject;
	public GameObject OfferDOffsetObject;
	
	private const float OfferSpacing = 150.0f;
	
	private void Start()
	{
		BackButton.onTouchUpInside += BackButtonOnClick;
	}
	
	
	public override void Show ()
	{
		base.Show();
		StartCoroutine(AnimatedShow());
		
		UpdateCoins();
	}
	
	public void UpdateCoins()
	{
		// N0 gives whole numbers with group separators, e.g. 1234567 coins shows as 1,234,567
		// under an English culture.
		CurrentCoinsLabel.text = PlayerData.Coins.ToString("N0");
		CurrentGemsLabel.text = PlayerData.Gems.ToString("N0");
	}
	
	IEnumerator AnimatedShow()
	{
		TopAnchorOffsetObject.transform.localPosition = new Vector3(0.0f, 100.0f, 0.0f);
		BottomAnchorOffsetObject.transform.localPosition = new Vector3(0.0f, -100.0f, 0.0f);
		BackgroundSprite.color = new Color(255.0f, 255.0f, 255.0f, 0.0f);
		
		TweenPosition topTween = TweenPosition.Begin(TopAnchorOffsetObject, TWEEN_COLOR_TIME, Vector3.zero);
		topTween.method = UITweener.Method.EaseInOut;
		
		TweenPosition bottomTween = TweenPosition.Begin(BottomAnchorOffsetObject, TWEEN_COLOR_TIME, Vector3.zero);
		bottomTween.method = UITweener.Method.EaseInOut;
		
		TweenColor backgroundColorTween = TweenColor.Begin(BackgroundSprite.gameObject, TWEEN_COLOR_TIME, Color.white);
		backgroundColorTween.method = UITweener.Method.EaseInOut;

		// The tweens run by themselves, so the coroutine ends right after starting them.
		yield break;
	}
	
	public override void Hide ()
	{
		base.Hide();
		
		TopAnchorOffsetObject.transform.localPosition = new Vector3(0.0f, 100.0f, 0.0f);
		BottomAnchorOffsetObject.transform.localPosition = new Vector3(0.0f, -100.0f, 0.0f);
		BackgroundSprite.color = new Color(255.0f, 255.0f, 255.0f, 0.0f);
	}
	
	IEnumerator AnimatedHide()
	{
		m_AnimatingMenu = true;
		
		TweenPosition topTween = TweenPosition.Begin(TopAnchorOffsetObject, TWEEN_COLOR_TIME, new Vector3(0.0f, 100.0f, 0.0f));
		topTween.method = UITweener.Method.EaseInOut;
		
		TweenPosition bottomTween = TweenPosition.Begin(BottomAnchorOffsetObject, TWEEN_COLOR_TIME, new Vector3(0.0f, -100.0f, 0.0f));
		bottomTween.method = UITweener.Method.EaseInOut;
		
		TweenColor backgroundColorTween = TweenColor.Begin(BackgroundSprite.gameObject, TWEEN_COLOR_TIME, new Color(255.0f, 255.0f, 255.0f, 0.0f));
		backgroundColorTween.method = UITweener.Method.EaseInOut;
		
		// Popping only after the wait keeps the menu visible until the slide-out ends.
		yield return new WaitForSeconds(TWEEN_COLOR_TIME);
		
		NMenuManager.Manager.PopMenu();
		
		m_AnimatingMenu = false;
		
		yield break;
	}
	
	private void BackButtonOnClick(object sender, EventArgs e)
	{
		// Repeat presses during the hide are ignored, since each one would start another hide and
		// pop the stack again.
		if(!m_AnimatingMenu)
		{
			StartCoroutine(AnimatedHide());
			GameAudioController.PlayMenuBack();
		}
	}
	
	public override void OnBackButtonPressed ()
	{
		BackButtonOnClick(null, null);
	}
	
}
