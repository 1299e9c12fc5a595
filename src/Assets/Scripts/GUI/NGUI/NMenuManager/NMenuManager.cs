/*
 * Keeps a single instance reachable through Manager, loads saved data in Awake and pushes the main
 * menu in Start, then one frame later hides every menu that was never shown. Escape pops plain
 * panels, hands the key to menus that have their own class, and is ignored while the play menu is
 * on top. Run control sets GameData state and forwards to csGranRun. Spending and mystery-card
 * rewards change GameData amounts and copy them to PlayerData before saving.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The menu stack. A Display call hides the menu on top and shows the new one on top of it;
/// PopMenu hides the top and shows the one below. Popups open over the menu below without hiding it.
/// </summary>
public class NMenuManager : MonoBehaviour
{
	/// <summary>
	/// Set in Awake; if more than one instance wakes, the last one to do so wins.
	/// </summary>
	public static NMenuManager Manager;

	// menus with their own class
	public MenuMain MenuMain;
	public MenuMain2 MenuMain2;
	public MenuShop MenuShop;
	public MenuDeath MenuDeath;
	public MenuResurrection MenuResurrection;
	public MenuHighScore MenuHighScore;
	public MenuFreeCoinGem MenuFreeCoinGem;
	public MenuGetJar MenuGetJar;
	public MenuFacebookPopup MenuFacebookPopup;
	public MenuFacebookPopupMainMenu MenuFacebookPopupMainMenu;
	public MenuPlusOnePopup MenuPlusOnePopup;
	public MenuCardCharacterUnlock MenuCardCharacterUnlock;
	public MenuFreeGemsInfoPanel m_MenuNotEnoughGems;

	// plain panels
	public IMenu SettingsMenu;
	public IMenu MissionsMenu;
	public IMenu CharacterSelectMenu;
	public IMenu PlayMenu;
	public IMenu MysteryCardPopup;
	public IMenu DaredevilPopup;
	public IMenu MonthlyPopup;
	public IMenu TrophyScreen;
	public IMenu MysteryCardMenu;

	/// <summary>
	/// The bottom menu is at index 0 and the top at the end; a menu appears at most once, since
	/// PushMenu cuts the stack back to an existing entry before adding it and PlayGame removes
	/// PlayMenu before adding it again.
	/// </summary>
	private List<IMenu> m_Stack = new List<IMenu>();
	private CardRewardsManager m_CardRewardsManager;

	private void Awake()
	{
		Manager = this;

		// Data is loaded here, before any Start runs, so GemsToSpend can be seeded from the saved
		// gem count.
		GameData.LoadSavedData();
		GameData.GemsToSpend = PlayerData.Gems;
	}

	private void Start()
	{
		m_CardRewardsManager = new CardRewardsManager();

		PushMenu(MenuMain);

		// Menus shown by the first push stay visible; every other active IMenu in the scene is
		// hidden once its own Start has run.
		StartCoroutine(HideMenusNotShowing());

		GameAudioController.PlayMainMusic();
	}

	private IEnumerator HideMenusNotShowing()
	{
		// every menu's Start has run by the next frame
		yield return null;

		// FindObjectsOfType only returns active objects, so menus that are already inactive are
		// left alone.
		Object[] menus = FindObjectsOfType(typeof(IMenu));
		for (int i = 0; i < menus.Length; i++)
		{
			IMenu menu = (IMenu)menus[i];
			if (!menu.IsPanelShowing())
			{
				menu.Hide();
			}
		}
	}

	private void Update()
	{
		// Unity reports the Android back key as Escape; when the stack is empty the key is
		// ignored.
		if (Input.GetKeyDown(KeyCode.Escape) && m_Stack.Count > 0)
		{
			IMenu top = TopMenu();
			if (top == PlayMenu)
			{
				// no pause screen: the back key does nothing during a run
			}
			else if (top.GetType() == typeof(IMenu))
			{
				// The exact type is compared, so only a plain IMenu panel is popped here; every
				// subclass handles the key itself through OnBackButtonPressed.
				PopMenu();
			}
			else
			{
				top.OnBackButtonPressed();
			}
		}
	}

	public IMenu TopMenu()
	{
		if (m_Stack.Count == 0)
		{
			return null;
		}
		return m_Stack[m_Stack.Count - 1];
	}

	public bool IsPopup(IMenu menu)
	{
		// Only these three menus count as popups; pushing any other menu hides what is showing
		// below it.
		return menu == m_MenuNotEnoughGems || menu == MenuFacebookPopup || menu == MenuPlusOnePopup;
	}

	private void PushMenu(IMenu menu)
	{
		// Example: with the stack [Main, Shop, NotEnoughGems] and both Shop and the popup showing,
		// pushing Settings hides the popup, then hides Shop and stops there, because Shop is not a
		// popup. Pushing a popup hides nothing.
		if (!IsPopup(menu))
		{
			// hide what shows: the top and, under popups, the menu they cover
			for (int i = m_Stack.Count - 1; i >= 0; i--)
			{
				if (m_Stack[i].IsPanelShowing())
				{
					m_Stack[i].Hide();
				}
				if (!IsPopup(m_Stack[i]))
				{
					break;
				}
			}
		}

		// a menu already in the stack: go back down to it
		int index = m_Stack.IndexOf(menu);
		// Example: with the stack [Main, Settings, Missions], pushing Settings again hides
		// Missions, removes everything from Settings upward, then adds Settings back and shows it,
		// leaving [Main, Settings].
		if (index >= 0)
		{
			for (int i = m_Stack.Count - 1; i >= index; i--)
			{
				if (m_Stack[i] != menu && m_Stack[i].IsPanelShowing())
				{
					m_Stack[i].Hide();
				}
			}
			m_Stack.RemoveRange(index, m_Stack.Count - index);
		}

		m_Stack.Add(menu);
		menu.Show();
	}

	public void PopMenu()
	{
		PopMenu(true);
	}

	public void PopMenu(bool showBelow)
	{
		// Popping an empty stack does nothing.
		if (m_Stack.Count == 0)
		{
			return;
		}

		IMenu top = TopMenu();
		m_Stack.RemoveAt(m_Stack.Count - 1);
		top.Hide();

		// With showBelow false the menus below are left as they are, so the push that follows in
		// ReplaceTopMenu decides what is shown.
		if (!showBelow)
		{
			return;
		}

		// Popping the last menu quits the application.
		if (m_Stack.Count == 0)
		{
			Application.Quit();
			return;
		}

		// show the menus below that are not showing, from the topmost full menu up
		int first = m_Stack.Count - 1;
		// Example: with the stack [Main, Shop, PlusOne], the loop stops at Shop (index 1), so Shop
		// and PlusOne are shown if hidden. Index 0 is never tested, so the bottom menu always
		// counts as a full menu.
		while (first > 0 && IsPopup(m_Stack[first]))
		{
			first--;
		}
		for (int i = first; i < m_Stack.Count; i++)
		{
			if (!m_Stack[i].IsPanelShowing())
			{
				m_Stack[i].Show();
			}
		}
	}

	private void ReplaceTopMenu(IMenu menu)
	{
		// The old top leaves the stack without the menu below it being shown, so the new menu
		// takes its place; for example, OnDeathMenuShow turns [Main, Resurrection] into [Main,
		// Death].
		PopMenu(false);
		PushMenu(menu);
	}

	#region GAME

	private void StartRun()
	{
		GameData.ResetData();
		GameData.GemsToSpend = PlayerData.Gems;

		// The run's loadout is copied from the current selections: the bike costume comes from
		// GameData, the rest from PlayerData.
		GameData.CharacterUsedOnRun = PlayerData.CharacterSelected;
		GameData.CharacterCostumeUsedOnRun = PlayerData.CharacterCostumeSelected;
		GameData.BikeUsedOnRun = PlayerData.BikeSelected;
		GameData.BikeCostumeUsedOnRun = GameData.CurrentBikeCostume;
		GameData.GliderUsedOnRun = PlayerData.GliderSelected;

		// Every start is counted, restarts included, because RestartGame also goes through
		// StartRun.
		PlayerData.NumTimesPlayed++;

		GameData.GameState = GameState.Playing;
		GameData.IsPaused = false;
	}

	public void PlayGame()
	{
		StartRun();
		csGranRun.Instance.StartRun();

		// the menu on top plays its hide animation after this call: hide it once that is over
		IMenu top = TopMenu();
		// PlayMenu is moved to the top and shown at once while the old top stays visible for its
		// animation. If PlayMenu is already on top, or the stack is empty, the ordinary push is
		// used instead.
		if (top != null && top != PlayMenu)
		{
			m_Stack.Remove(PlayMenu);
			m_Stack.Add(PlayMenu);
			PlayMenu.Show();
			StartCoroutine(HideAfterAnimation(top));
		}
		else
		{
			DisplayPlayMenu();
		}
	}

	private IEnumerator HideAfterAnimation(IMenu menu)
	{
		yield return new WaitForSeconds(IMenu.TWEEN_POSITION_TIME);
		// one frame more: the menu's own hide animation, started with this, ends first (hiding stops its coroutines)
		yield return null;

		// Hiding is skipped if the menu was hidden during the wait or has come back to the top
		// through another push.
		if (menu.IsPanelShowing() && TopMenu() != menu)
		{
			menu.Hide();
		}
	}

	public void RestartGame()
	{
		StartRun();
		csGranRun.Instance.StartRun();
	}

	public void EndGame()
	{
		GameData.GameState = GameState.Menu;
		GameData.IsPaused = false;
		csGranRun.Instance.EndRun();
	}

	public void ResumeGame()
	{
		GameData.GameState = GameState.Playing;
		GameData.IsPaused = false;
	}

	public CanPurchase CanSpendAmountAndPurchase(int amount)
	{
		// The check and the spend happen together. Example: with 300 coins, an amount of 500
		// returns NO and changes nothing, while 200 leaves 100, which is copied to
		// PlayerData.Coins and saved.
		if (GameData.CoinsToSpend < amount)
		{
			return CanPurchase.NO;
		}

		GameData.CoinsToSpend -= amount;
		PlayerData.Coins = GameData.CoinsToSpend;
		PlayerData.SaveAll();

		return CanPurchase.YES;
	}

	#endregion

	#region DISPLAY

	public void DisplayMainMenu()
	{
		PushMenu(MenuMain2);
	}

	public void DisplayPlayMenu()
	{
		PushMenu(PlayMenu);
	}

	public void DisplaySettingsMenu()
	{
		PushMenu(SettingsMenu);
	}

	public void DisplayMissionsMenu()
	{
		PushMenu(MissionsMenu);
	}

	public void DisplayFriendsMenu()
	{
		PushMenu(MenuFacebookPopupMainMenu);
	}

	public void DisplayCharacterSelect()
	{
		PushMenu(CharacterSelectMenu);
	}

	public void DisplayShopMenu(int tab, string from)
	{
		MenuShop.InAppFrom = from;
		PushMenu(MenuShop);

		// tab 0: power-ups; 1 gems and 2 coins are on the in-app scroll
		MenuShop.PowerupScroll.SetActive(tab == 0);
		MenuShop.InAppScroll.SetActive(tab != 0);
	}

	public void DisplayFreeCoinsGemsMenu()
	{
		PushMenu(MenuFreeCoinGem);
	}

	public void DisplayMenuMysteryCard()
	{
		PushMenu(MysteryCardMenu);
		GameAudioController.PlayMysteryCardPickup();

		// Each reward adds to a GameData amount and copies it to PlayerData; the single SaveAll
		// after the switch stores whichever value changed, and a reward type not listed adds
		// nothing but still saves.
		CardRewards card = m_CardRewardsManager.GetRandomCardReward();
		Debug.Log("Mystery card: " + card.Reward);
		switch (card.Reward)
		{
		case CardRewards.RewardType.coins250k: AddCardCoins(250000); break;
		case CardRewards.RewardType.coins10k: AddCardCoins(10000); break;
		case CardRewards.RewardType.coins5k: AddCardCoins(5000); break;
		case CardRewards.RewardType.coins2k: AddCardCoins(2000); break;
		case CardRewards.RewardType.coins1k: AddCardCoins(1000); break;
		case CardRewards.RewardType.coins500: AddCardCoins(500); break;
		case CardRewards.RewardType.coins400: AddCardCoins(400); break;
		case CardRewards.RewardType.coins300: AddCardCoins(300); break;
		case CardRewards.RewardType.coins200: AddCardCoins(200); break;
		case CardRewards.RewardType.gems5: AddCardGems(5); break;
		case CardRewards.RewardType.gems2: AddCardGems(2); break;
		case CardRewards.RewardType.gems1: AddCardGems(1); break;
		case CardRewards.RewardType.headStart5: AddCardHeadStarts(5); break;
		case CardRewards.RewardType.headStart3: AddCardHeadStarts(3); break;
		case CardRewards.RewardType.headStart1: AddCardHeadStarts(1); break;
		case CardRewards.RewardType.bonusBlast5: AddCardBonusBlasts(5); break;
		case CardRewards.RewardType.bonusBlast3: AddCardBonusBlasts(3); break;
		case CardRewards.RewardType.bonusBlast1: AddCardBonusBlasts(1); break;
		case CardRewards.RewardType.helmets10: AddCardHelmets(10); break;
		case CardRewards.RewardType.helmets5: AddCardHelmets(5); break;
		case CardRewards.RewardType.helmets3: AddCardHelmets(3); break;
		case CardRewards.RewardType.helmets2: AddCardHelmets(2); break;
		case CardRewards.RewardType.helmets1: AddCardHelmets(1); break;
		case CardRewards.RewardType.characterToken: AddCardToken(); break;
		}
		PlayerData.SaveAll();
	}

	private void AddCardCoins(int coins)
	{
		GameData.CoinsToSpend += coins;
		PlayerData.Coins = GameData.CoinsToSpend;
	}

	private void AddCardGems(int gems)
	{
		GameData.GemsToSpend += gems;
		PlayerData.Gems = GameData.GemsToSpend;
	}

	private void AddCardHeadStarts(int amount)
	{
		GameData.SuperBoostQuantity += amount;
		PlayerData.SuperBoost = GameData.SuperBoostQuantity;
	}

	private void AddCardBonusBlasts(int amount)
	{
		GameData.DeathRocketQuantity += amount;
		PlayerData.DeathRocket = GameData.DeathRocketQuantity;
	}

	private void AddCardHelmets(int amount)
	{
		GameData.HelmetQuantity += amount;
		PlayerData.Helmet = GameData.HelmetQuantity;
	}

	private void AddCardToken()
	{
		// The count is raised before CanReceive is read, so the card that completes the set is the
		// one that opens MenuCardCharacterUnlock.
		Tokens token = m_CardRewardsManager.GetRandomTokenReward().token;
		token.CurrentTokens++;
		Debug.Log("Mystery card token: " + token.Token + " " + token.CurrentTokens + "/" + token.MaxTokens);

		// a full set unlocks its character or bike (Tokens.MaxedOut)
		if (!token.CanReceive)
		{
			MenuCardCharacterUnlock.SetCharacter(token.Token);
			// Neither menu is a popup, so this push hides MysteryCardMenu, which was pushed at the
			// start of DisplayMenuMysteryCard.
			PushMenu(MenuCardCharacterUnlock);
		}
	}

	public void CheckShop()
	{
		// Reopens the shop on tab 0, keeping the last InAppFrom, unless the shop is already on
		// top.
		if (TopMenu() != MenuShop)
		{
			DisplayShopMenu(0, MenuShop.InAppFrom);
		}
	}

	public void DisplayMenuMysteryCardPopup(bool b)
	{
		PushMenu(MysteryCardPopup);
	}

	public void DisplayDaredevilPopup(bool b)
	{
		PushMenu(DaredevilPopup);
	}

	public void DisplayMonthlyPopup()
	{
		PushMenu(MonthlyPopup);
	}

	public void DisplayMenuTrophyScreen()
	{
		PushMenu(TrophyScreen);
	}

	public void DisplayGetJarMenu()
	{
		PushMenu(MenuGetJar);
	}

	public void DisplayResurrectionMenu()
	{
		PushMenu(MenuResurrection);
	}

	public void DisplayFacebookPopup()
	{
		PushMenu(MenuFacebookPopup);
	}

	public void DisplayPlusOnePopup()
	{
		PushMenu(MenuPlusOnePopup);
	}

	public void DisplayNotEnoughGemsMenu()
	{
		PushMenu(m_MenuNotEnoughGems);
	}

	public void DisplayMenuHighScore(bool b)
	{
		ReplaceTopMenu(MenuHighScore);
	}

	public void OnDeathMenuShow(bool b)
	{
		ReplaceTopMenu(MenuDeath);
	}

	#endregion
}
