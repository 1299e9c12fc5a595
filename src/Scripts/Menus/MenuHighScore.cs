/*
 * Shows the high score screen with copies of the character and bike used on the run, riding and
 * growing in from small size, while a sting plays and the music fades back in. Show clears models
 * from any earlier display, builds the rider with the bike as its child, and starts ScaleForward
 * and FadeInMusic. Tapping or the back key moves on to the death menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MenuHighScore : IMenu
{
	public tk2dUIItem TapToContinue;
	public tk2dTextMesh HighScore;
		
	private Vector3 InitialPlayerPos;
	
	private GameObject m_PlayerObject;
	private GameObject m_PlayerBikeObject;
	
	public BMXCharaceBikeManager CharacterBikeManager;
	
	public GameObject CharacterHolder;
	
	private void Start()
	{
		TapToContinue.OnClick += TapToContinueOnClick;
	}
	
	private void TapToContinueOnClick()
	{
		NMenuManager.Manager.OnDeathMenuShow(false);
	}
	
	public override void OnBackButtonPressed ()
	{
		TapToContinueOnClick();
	}
	
	public override void Show ()
	{
		base.Show();
		
		// Destroying the previous display's models first keeps repeated shows from stacking copies
		// under the holder.
		if(m_PlayerObject != null)
		{
			Destroy(m_PlayerObject);
		}
		
		if(m_PlayerBikeObject != null)
		{
			Destroy(m_PlayerBikeObject);
		}
		
		CharacterBikeManager.ClearCharacters();
		
		if(CharacterBikeManager.GetCharacter(GameData.CharacterUsedOnRun, GameData.CharacterCostumeUsedOnRun).IsLoaded())
		{
			m_PlayerObject = (GameObject)Instantiate(CharacterBikeManager.GetCharacter(GameData.CharacterUsedOnRun, GameData.CharacterCostumeUsedOnRun).ObjectData);
		}
		else
		{
			CharacterBikeManager.GetCharacter(GameData.CharacterUsedOnRun, GameData.CharacterCostumeUsedOnRun).Load();
			m_PlayerObject = (GameObject)Instantiate(CharacterBikeManager.GetCharacter(GameData.CharacterUsedOnRun, GameData.CharacterCostumeUsedOnRun).ObjectData);	
		}
		
		if(CharacterBikeManager.GetBike(GameData.BikeUsedOnRun, GameData.BikeCostumeUsedOnRun).IsLoaded())
		{
			m_PlayerBikeObject = (GameObject)Instantiate(CharacterBikeManager.GetBike(GameData.BikeUsedOnRun, GameData.BikeCostumeUsedOnRun).ObjectData);
		}
		else
		{
			CharacterBikeManager.GetBike(GameData.BikeUsedOnRun, GameData.BikeCostumeUsedOnRun).Load();
			m_PlayerBikeObject = (GameObject)Instantiate(CharacterBikeManager.GetBike(GameData.BikeUsedOnRun, GameData.BikeCostumeUsedOnRun).ObjectData);
		}
		
		m_PlayerObject.transform.parent = CharacterHolder.transform;
		// The bike is a child of the rider, so the rider's rotation, scale and position changes
		// also move the bike, and MoveToLayer reaches it through the rider's children.
		m_PlayerBikeObject.transform.parent = m_PlayerObject.transform;
		
		m_PlayerObject.transform.localPosition = Vector3.zero;
		m_PlayerBikeObject.transform.localPosition = Vector3.zero;
		
		m_PlayerObject.transform.localRotation = Quaternion.Euler(new Vector3(0, 31.3f, 0));
		
		m_PlayerObject.animation.Play("Ride");
		
		m_PlayerBikeObject.animation.Play("Ride");
		
		MoveToLayer(m_PlayerObject.transform, 9);
		
		HighScore.text = GameData.BestScore + string.Empty;
		
		m_PlayerObject.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
		
		InitialPlayerPos = m_PlayerObject.transform.localPosition;
		// The rider starts one unit left of the holder origin at 0.1 scale, and ScaleForward
		// brings it to the centre.
		m_PlayerObject.transform.localPosition += Vector3.left;

		StartCoroutine(ScaleForward());
		
		GameAudioController.PlayHighScoreSting();
		
		StartCoroutine(FadeInMusic());
	}
	
	IEnumerator FadeInMusic()
	{
		float timeToWait = 2.0f;
		float t = 0.0f;
		
		// Only unpaused time is counted, so the music waits for 2 s of play; if the menu is left
		// first, the wait ends and the music is untouched.
		while(t < timeToWait)
		{
			if(GameData.GameState != GameState.Pause)
			{
				t += Time.deltaTime;
			}
			
			if(!isActiveAndEnabled)
			{
				yield break;
			}
			
			yield return new WaitForEndOfFrame();
		}
		
		float vol = 0.0f;
		
		if(isActiveAndEnabled)
		{
			if(!AudioManager.MusicMuted)
			{
				GameAudioController.ResumeMusic();
				GameAudioController.SetVolume(0.0f);
			}
			else
			{
				vol = 1.0f;				
			}
			
			while(vol < 1.0f)
			{
				if(GameData.GameState != GameState.Pause)
				{
					// Half of each frame's time is added, so the ramp from 0 to 1 takes about 2 s
					// unpaused; at 60 fps each step is about 0.0083. When muted, vol already
					// starts at 1 and the ramp is skipped.
					vol += Time.deltaTime/2.0f;
				}

				if(!isActiveAndEnabled)
				{
					GameAudioController.SetVolume(1.0f);
					yield break;
				}
				
				GameAudioController.SetVolume(vol);
				yield return new WaitForEndOfFrame();
			}
		}
	}
	
	IEnumerator ScaleForward()
	{
		// Scale lerps toward 1.1, a target past the 1.0 exit, so the loop ends. From 0.1 at
		// deltaTime 0.016, the first step gives 0.1 + 1.0 × 0.016 = 0.116. The loop also stops if
		// a later Show destroys the rider.
		while( m_PlayerObject != null && m_PlayerObject.transform.localScale.x < 1.0f )
		{
			m_PlayerObject.transform.localPosition = Vector3.Lerp(m_PlayerObject.transform.localPosition, Vector3.zero, Time.deltaTime * 1.2f);
			m_PlayerObject.transform.localScale = Vector3.Lerp(m_PlayerObject.transform.localScale, Vector3.one * 1.1f, Time.deltaTime);
			
			yield return new WaitForEndOfFrame();
		}
	}
	
	void MoveToLayer(Transform root, int layer) 
	{
		root.gameObject.layer = layer;
		foreach(Transform child in root)
			MoveToLayer(child, layer);
	}
}
