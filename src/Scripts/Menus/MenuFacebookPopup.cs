/*
 * Shows a popup that grows its Holder from zero to full scale and, on close, shrinks it back
 * before passing control to the next menu. The isAnimating flag stays set for the 0.3 s each tween
 * lasts. While it is set, close requests do nothing, so one hide pops the menu stack at most once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MenuFacebookPopup : IMenu
{	
	public tk2dUIItem CloseButton;
	public tk2dUIItem ConnectButton;
	
	public GameObject Holder;
	private bool isAnimating = false;
	
	Vector3 startScale = new Vector3(1.0f, 1.0f, 1.0f);
	
	private void Start()
	{	
		CloseButton.OnClick += BackButtonOnClick;	
		ConnectButton.OnClick += ConnectButtonOnClick;
	}
	
	public override void Show ()
	{
		base.Show();
		ResetForAnimation();
		StartCoroutine(AnimatedShow());
	}
	
	IEnumerator AnimatedShow()
	{
		isAnimating = true;
		

		ResetForAnimation();
		
		TweenScale scaleTween = TweenScale.Begin(Holder, 0.3f, startScale);
		scaleTween.method = UITweener.Method.EaseInOut;
		
		yield return new WaitForSeconds(0.3f);
		
		isAnimating = false;
	}
	
	void ResetForAnimation()
	{
		Holder.transform.localScale = Vector3.zero;
	}
	
	public IEnumerator AnimatedHide(Action finishAction)
	{
		isAnimating = true;
	
		TweenScale scaleTween = TweenScale.Begin(Holder, 0.3f, Vector3.zero);
		scaleTween.method = UITweener.Method.EaseInOut;
		

		yield return new WaitForSeconds(0.3f);
	
		isAnimating = false;
		
		finishAction();
	}
	
	private void ConnectButtonOnClick()
	{
	}
	
	private void BackButtonOnClick()
	{
		if(!isAnimating && IsPanelShowing())
		{
			// Once the shrink finishes, the popup is popped. The high score menu is shown if this
			// run set a new best, otherwise the death menu.
			StartCoroutine(AnimatedHide(() => {
				NMenuManager.Manager.PopMenu();
				
				if(GameData.HitHighscore)
				{
					NMenuManager.Manager.DisplayMenuHighScore(false);
				}
				else
				{
					NMenuManager.Manager.OnDeathMenuShow(false);
				}
			}));
		}
	}
	
	public override void OnBackButtonPressed ()
	{
		BackButtonOnClick();
	}
}
