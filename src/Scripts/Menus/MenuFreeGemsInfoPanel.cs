/*
 * Shows a panel that scales in from a quarter of its size and grants a one-time reward of 5 gems
 * when its button or the back key is used. A saved preference flag guards the reward, so after the
 * first award a click changes nothing and leaves the panel open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MenuFreeGemsInfoPanel : IMenu
{
	bool m_Animating;	
	
	public bool GotEnoughGems;
	public GameObject ScaleParent;
	
	public ButtonEventHandler ButtonGetFreeGems;
	
	private void Start()
	{
		ButtonGetFreeGems.onTouchUpInside += ButtonGetFreeGemsOnClick;
	}
	
	void ButtonGetFreeGemsOnClick(object sender, EventArgs e)
	{
		if(!m_Animating)
		{
			// The flag is set before the 5 gems are added, and GemsToSpend is synced to the new
			// total before saving.
			if(PlayerPrefs.GetInt("AwardedSaveMe", 0) == 0)
			{
				PlayerPrefs.SetInt("AwardedSaveMe", 1);
				PlayerData.Gems += 5;
				GameData.GemsToSpend = PlayerData.Gems;
				PlayerData.SaveAll();
				
				
				GameAudioController.PlayMenuBack();
				
				StartCoroutine(AnimatedHide(()=> {
					NMenuManager.Manager.PopMenu();
				}));
			}
		}
	}
	
	public override void Show ()
	{
		base.Show();
		StartCoroutine(AnimatedShow());
	}
	
	IEnumerator AnimatedShow()
	{
		m_Animating = true;
		
		ScaleParent.transform.localScale = new Vector3(0.25f, 0.25f, 0.25f);
		TweenScale scaleTween = TweenScale.Begin(ScaleParent, 0.75f, Vector3.one);
		scaleTween.method = UITweener.Method.EaseInOut;
		
		yield return new WaitForSeconds(0.75f);
		
		m_Animating = false;
		
		yield break;
	}
	
	IEnumerator AnimatedHide(Action finishAction)
	{
		m_Animating = true;
		
		// The finish action runs at once, before the first yield, so the pop happens in the same
		// frame as the click.
		finishAction();
		
		m_Animating = false;
		
		yield break;
	}
	
	private void BackButtonOnClick(object sender, EventArgs e)
	{
		ButtonGetFreeGemsOnClick(null, null);
	}
	
	public override void OnBackButtonPressed ()
	{
		BackButtonOnClick(null, null);
	}
}
