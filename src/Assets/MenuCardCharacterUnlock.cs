/*
 * Shows a card announcing a newly unlocked character or bike. SetCharacter must run before Show:
 * it sets the model index, the bike flag and the title. Show then builds that model under the
 * holder, plays its idle and the starburst, and starts the music fade-in coroutine. Tapping
 * continue or pressing back pops this menu and then checks the shop.
 */
using UnityEngine;
using System;
using System.Collections;

public class MenuCardCharacterUnlock : IMenu
{
	public tk2dUIItem TapToContinue;
	public tk2dTextMesh CharacterTitle;
	/// <summary>
	/// Local position the model is placed at, recorded in Show before the model is shifted one unit
	/// left.
	/// </summary>
	private Vector3 InitialPlayerPos;
	private GameObject m_PlayerObject;
	public BMXCharaceBikeManager CharacterBikeManager;
	public GameObject CharacterHolder;
	public GameObject Starburst;

	/// <summary>
	/// Index passed to GetCharacter or GetBike; SetCharacter sets it to 9, 10 or 11.
	/// </summary>
	private int characterToShow;
	private bool isBike;

	private void Start()
	{
		TapToContinue.OnClick += TapToContinueOnClick;
	}

	private void TapToContinueOnClick()
	{
		// The menu is popped before CheckShop runs.
		NMenuManager.Manager.PopMenu();
		NMenuManager.Manager.CheckShop();
	}

	public override void OnBackButtonPressed()
	{
		TapToContinueOnClick();
	}

	public override void Show()
	{
		base.Show();

		// Destroys the model from an earlier Show so that repeated showings do not stack copies
		// under the holder.
		if(m_PlayerObject != null)
		{
			Destroy(m_PlayerObject);
		}

		CharacterBikeManager.ClearCharacters();

		if(!isBike)
		{
			// If the asset data is not loaded yet, Load is called before ObjectData is
			// instantiated.
			if(CharacterBikeManager.GetCharacter(characterToShow, GameData.CharacterCostumeUsedOnRun).IsLoaded())
			{
				m_PlayerObject = (GameObject) Instantiate(CharacterBikeManager.GetCharacter(characterToShow, GameData.CharacterCostumeUsedOnRun).ObjectData);
			}
			else
			{
				CharacterBikeManager.GetCharacter(characterToShow, GameData.CharacterCostumeUsedOnRun).Load();

				m_PlayerObject = (GameObject) Instantiate(CharacterBikeManager.GetCharacter(characterToShow, GameData.CharacterCostumeUsedOnRun).ObjectData);
			}
			m_PlayerObject.animation.Play("IdleStart");
			m_PlayerObject.transform.parent = CharacterHolder.transform;
			m_PlayerObject.transform.localPosition = new Vector3(0,0,0);
		}
		else
		{
			if(CharacterBikeManager.GetBike(characterToShow, GameData.BikeCostumeUsedOnRun).IsLoaded())
			{
				m_PlayerObject = (GameObject) Instantiate(CharacterBikeManager.GetBike(characterToShow, GameData.BikeCostumeUsedOnRun).ObjectData);
			}
			else
			{
				CharacterBikeManager.GetBike(characterToShow, GameData.BikeCostumeUsedOnRun).Load();

				m_PlayerObject = (GameObject) Instantiate(CharacterBikeManager.GetBike(characterToShow, GameData.BikeCostumeUsedOnRun).ObjectData);
			}
			m_PlayerObject.animation.Play("SelectScreenIdle");
			m_PlayerObject.transform.parent = CharacterHolder.transform;
			// Bikes sit 0.25 higher than characters in the holder.
			m_PlayerObject.transform.localPosition = new Vector3(0,0.25f,0);
		}
		m_PlayerObject.transform.localRotation = Quaternion.Euler(new Vector3(0,0,0));
		InitialPlayerPos = m_PlayerObject.transform.localPosition;
		// Moves the model one unit left of its recorded spot, so a bike ends at (-1, 0.25, 0).
		m_PlayerObject.transform.localPosition = m_PlayerObject.transform.localPosition +  Vector3.left;

		GameAudioController.PlayHighScoreSting ();
		StartCoroutine(FadeInMusic());
		Starburst.animation.Play("Start");
		// Spin is queued, so it starts once Start finishes.
		Starburst.animation.PlayQueued("Spin");
	}

	public void SetCharacter(Tokens.TokenType UnlockedCharacterType)
	{
		switch(UnlockedCharacterType)
		{
			case Tokens.TokenType.BUBBLES:
				characterToShow = 9;
				CharacterTitle.text = "CONGRATULATIONS!\n" + CharacterData.Monkey.Name.ToUpper() + " UNLOCKED";
				isBike = false;
				break;
			case Tokens.TokenType.ERICA:
				characterToShow = 10;
				CharacterTitle.text = "CONGRATULATIONS!\n" + CharacterData.Sasha.Name.ToUpper() + " UNLOCKED";
				isBike = false;
				break;
			case Tokens.TokenType.COREY:
				characterToShow = 11;
				CharacterTitle.text = "CONGRATULATIONS!\n" + CharacterData.Corey.Name.ToUpper() + " UNLOCKED";
				isBike = false;
				break;
			case Tokens.TokenType.BUBBLES_BIKE:
				characterToShow = 9;
				CharacterTitle.text = "CONGRATULATIONS!\n" + BikeData.MonkeyBike.Name.ToUpper() + " UNLOCKED";
				isBike = true;
				break;
			case Tokens.TokenType.ERICA_BIKE:
				characterToShow = 10;
				CharacterTitle.text = "CONGRATULATIONS!\n" + BikeData.SashaBike.Name.ToUpper() + " UNLOCKED";
				isBike = true;
				break;
			case Tokens.TokenType.COREY_BIKE:
				characterToShow = 11;
				CharacterTitle.text = "CONGRATULATIONS!\n" + BikeData.CoreyBike.Name.ToUpper() + " UNLOCKED";
				isBike = true;
				break;
			// Any other token type falls back to the Corey character.
			default:
				characterToShow = 11;
				CharacterTitle.text = "CONGRATULATIONS!\n" + CharacterData.Corey.Name.ToUpper() + " UNLOCKED";
				isBike = false;
				break;
		}
	}

	private IEnumerator FadeInMusic()
	{
		float timeToWait = 2;
		float t = 0;
		
		// Time only counts while the game is not paused, so a pause lengthens the two-second wait.
		while(t < timeToWait)
		{
			if(GameData.GameState != GameState.Pause)
			{
				t+= Time.deltaTime;
			}
			
			if(isActiveAndEnabled == false)
			{
				yield break;
			}
			
			yield return new WaitForEndOfFrame();
		}
		
		float vol = 0;
		
		if(isActiveAndEnabled == true)
		{
			if(AudioManager.MusicMuted == false)
			{
				GameAudioController.ResumeMusic();
				GameAudioController.SetVolume(0);
			}
			else
			{
				// With music muted, vol starts at 1, so the ramp loop below is skipped and the
				// volume is not touched.
				vol = 1;
			}
			
			while(vol < 1)
			{
				if(GameData.GameState != GameState.Pause)
				{
					// The volume rises by half the frame time, so the ramp takes about two
					// unpaused seconds, roughly 120 frames at 60 fps.
					vol += Time.deltaTime/2.0f;
				}
				
				if(isActiveAndEnabled == false)
				{
					// If the card is hidden mid-fade, full volume is restored before the coroutine
					// stops.
					GameAudioController.SetVolume(1);
					yield break;
				}
				
				GameAudioController.SetVolume(vol);
				yield return new WaitForEndOfFrame();
			}
		}
	}
}
