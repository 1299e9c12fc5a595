// Tests of the menu framework and the two start menus: NMenuManager, MenuMain, MenuMain2.
using System.Reflection;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class MenuTests : TestScene
	{

		/// <summary>
		/// Read on every use, so after StartHost rebuilds the scene this gives whatever
		/// NMenuManager.Manager holds at that moment.
		/// </summary>
		NMenuManager Manager
		{
			get
			{
				return NMenuManager.Manager;
			}
		}


		// Starts the host on the saved data as it is (a restart), and lets the loading bar finish.
		void StartHost()
		{
			Scene.Clear();
			PlayerPrefs.Reload();
			AVMsgBox.Clear();
			// Scene.Clear resets only engine state, so these game statics are put back by hand to
			// what a fresh launch would have. The video reset time becomes now.
			GameData.GameState = GameState.Menu;
			MenuMain.ShownMenuBefore = false;
			MenuDeath.VideoResetTime = System.DateTime.Now;
			m_Scene = SceneBuilder.Build();
			Do("wait 6");
		}

		// A player who has played before, at the main menu.
		void StartAtMainMenu()
		{
			PlayerData.PlayedBefore = true;
			StartHost();
			// A returning player must land on MenuMain2, not on the first-launch MenuMain.
			Assert.Same(Manager.MenuMain2, Manager.TopMenu());
		}

		/// <summary>
		/// Being top of the menu stack is not enough: the panel must be showing and the menu's own
		/// GameObject active.
		/// </summary>
		static void AssertTop(IMenu menu)
		{
			Assert.Same(menu, NMenuManager.Manager.TopMenu());
			Assert.True(menu.IsPanelShowing() && menu.gameObject.activeSelf);
		}

		[Fact]
		public void FirstLaunchPicksTheGirlStartsTheRunAndTheNextStartGoesToTheMainMenu()
		{
			// PlayedBefore is left unset here, so the host opens MenuMain. Character 12 is already
			// unlocked before any choice is made.
			StartHost();
			AssertTop(Manager.MenuMain);
			Assert.False(Manager.MenuMain2.gameObject.activeSelf);
			Assert.True(CharacterData.GetDataForID(12).IsUnlocked(0));

			// Picking the girl must select character 3, bike 2 and glider 2, unlock them, and
			// start the run.
			Do("tap MenuMain.GirlButton", "wait 2");
			AssertTop(Manager.PlayMenu);
			Assert.False(Manager.MenuMain.gameObject.activeSelf);
			Assert.Equal(GameState.Playing, GameData.GameState);
			Assert.Equal(3, PlayerData.CharacterSelected);
			Assert.Equal(2, PlayerData.BikeSelected);
			Assert.Equal(2, PlayerData.GliderSelected);
			Assert.True(CharacterData.GetDataForID(3).IsUnlocked(0));
			Assert.True(BikeData.GetDataForID(2).IsUnlocked);

			// The restart keeps the saved data, so it goes to MenuMain2 and character 3 is still
			// selected.
			StartHost();
			AssertTop(Manager.MenuMain2);
			Assert.False(Manager.MenuMain.gameObject.activeSelf);
			Assert.Equal(3, PlayerData.CharacterSelected);
		}

		[Fact]
		public void EachMainMenuButtonOpensItsScreenAndBackReturns()
		{
			StartAtMainMenu();
			// The two arrays pair up by index. For example "Daily" must open MissionsMenu and
			// "Friends" the Facebook popup, and after each back the screen must be hidden and
			// MenuMain2 on top again.
			string[] buttons = { "Shop", "Settings", "Daily", "Friends", "Characters", "MysteryCards", "ResourcePackButton", "WhatsNewButton" };
			IMenu[] screens = { Manager.MenuShop, Manager.SettingsMenu, Manager.MissionsMenu, Manager.MenuFacebookPopupMainMenu,
				Manager.CharacterSelectMenu, Manager.MysteryCardPopup, Manager.DaredevilPopup, Manager.MonthlyPopup };
			for (int i = 0; i < buttons.Length; i++)
			{
				Do("tap MenuMain2." + buttons[i], "wait 1");
				AssertTop(screens[i]);
				Do("back", "wait 1");
				AssertTop(Manager.MenuMain2);
				Assert.False(screens[i].gameObject.activeSelf);
			}
		}

		[Fact]
		public void FreeStuffPlaysTheGemVideoAndTheGemIsKept()
		{
			StartAtMainMenu();
			int gems = GameData.GemsToSpend;
			Do("tap MenuMain2.FreeStuff");
			// The title has a trailing space. The gem must be counted before the dialog is
			// answered, and the restart below checks that it was saved.
			Assert.Equal("Reward ", AVMsgBox.CurrentTitle);
			Assert.Equal(gems + 1, GameData.GemsToSpend);
			Do("answer ok");

			StartHost();
			Assert.Equal(gems + 1, GameData.GemsToSpend);
		}

		[Fact]
		public void FreeCoinsPaysOnceThenCountsDownTwoMinutes()
		{
			StartAtMainMenu();
			// The first tap pays 1000 coins and no gems, since GemsToSpend must equal
			// PlayerData.Gems. After about one second of the two-minute countdown the label reads
			// 01:59, which passes the "01:5" prefix check.
			Do("tap MenuMain2.FreeCoins", "answer ok", "wait 1");
			Assert.Equal(1000, GameData.CoinsToSpend);
			Assert.Equal(0, GameData.GemsToSpend - PlayerData.Gems);
			Assert.StartsWith("01:5", Manager.MenuMain2.VideoTimeFront.text);

			// A tap during the countdown must pay nothing and open no dialog.
			Do("tap MenuMain2.FreeCoins", "wait 1");
			Assert.Equal(1000, GameData.CoinsToSpend);
			Assert.False(AVMsgBox.IsShowingDialog());
		}

		[Fact]
		public void BackOnTheMainMenuAsksAndYesQuits()
		{
			StartAtMainMenu();
			// Back opens the "Are You Sure?" dialog. "no" keeps the menu and leaves
			// Application.QuitRequested false; "yes" sets it and hides MenuMain2.
			Do("back");
			Assert.Equal("Are You Sure?", AVMsgBox.CurrentTitle);
			Do("answer no", "wait 1");
			AssertTop(Manager.MenuMain2);
			Assert.False(Application.QuitRequested);

			Do("back", "answer yes", "wait 1");
			Assert.False(Manager.MenuMain2.gameObject.activeSelf);
			Assert.True(Application.QuitRequested);
		}

		[Fact]
		public void TapToPlayStartsTheRunAndTheMainMenuWorksAfterIt()
		{
			StartAtMainMenu();
			Do("tap MenuMain2.TapToPlay", "wait 1");
			AssertTop(Manager.PlayMenu);
			Assert.False(Manager.MenuMain2.gameObject.activeSelf);
			Assert.Equal(GameState.Playing, GameData.GameState);

			// back home after the run: its buttons answer again
			Manager.EndGame();
			Manager.DisplayMainMenu();
			Do("wait 1", "tap MenuMain2.Shop", "wait 1");
			AssertTop(Manager.MenuShop);
		}

		[Fact]
		public void PopShowsTheMenuBelowUnlessToldNot()
		{
			StartAtMainMenu();
			Manager.DisplaySettingsMenu();
			AssertTop(Manager.SettingsMenu);
			Assert.False(Manager.MenuMain2.gameObject.activeSelf);
			// PopMenu() shows the menu below again. PopMenu(false) leaves MenuMain2 on top with
			// neither panel showing.
			Manager.PopMenu();
			AssertTop(Manager.MenuMain2);

			Manager.DisplaySettingsMenu();
			Manager.PopMenu(false);
			Assert.Same(Manager.MenuMain2, Manager.TopMenu());
			Assert.False(Manager.MenuMain2.IsPanelShowing() || Manager.SettingsMenu.IsPanelShowing());
		}

		static int TimesShown(MenuMain2 menu)
		{
			// The private int field timesShown is read by reflection. If it were renamed, GetField
			// would give null and the test would fail with a NullReferenceException.
			return (int)typeof(MenuMain2).GetField("timesShown", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(menu);
		}

		[Fact]
		public void ScreensOverTheMainMenuShowItAgainAndPopupsOpenOverIt()
		{
			StartAtMainMenu();
			Do("wait 1");
			MenuMain2 menu = Manager.MenuMain2;
			// The buttons' local positions are recorded now, so that after the popup closes,
			// showing the menu again must leave each button exactly where it was.
			GameObject[] buttons = { menu.ShopObject, menu.TapToPlayObject, menu.SettingsObject, menu.WhatsNewButton.gameObject, menu.MysteryCards.gameObject };
			Vector3[] places = new Vector3[buttons.Length];
			for (int i = 0; i < buttons.Length; i++)
			{
				places[i] = buttons[i].transform.localPosition;
			}
			int shown = TimesShown(menu);
			Do("tap MenuMain2.WhatsNewButton", "wait 1");
			AssertTop(Manager.MonthlyPopup);
			Assert.False(menu.gameObject.activeSelf);
			Do("back", "wait 1");
			AssertTop(menu);
			// Coming back from the popup counts as exactly one more showing.
			Assert.Equal(shown + 1, TimesShown(menu));
			for (int i = 0; i < buttons.Length; i++)
			{
				Assert.Equal(places[i], buttons[i].transform.localPosition);
			}
			Assert.False(AVMsgBox.IsShowingDialog());

			// the plus-one popup over the main menu, once, after the second run
			PlayerData.NumTimesPlayed = 2;
			Manager.DisplaySettingsMenu();
			Manager.PopMenu();
			AssertTop(Manager.MenuPlusOnePopup);
			Assert.True(Manager.MenuMain2.IsPanelShowing());
			Assert.Equal(1, PlayerData.GooglePlusPopup);
			Do("back", "wait 1");
			AssertTop(Manager.MenuMain2);
			Manager.DisplaySettingsMenu();
			Manager.PopMenu();
			AssertTop(Manager.MenuMain2);
		}

		[Fact]
		public void EachVideoZonePaysItsOwnReward()
		{
			StartAtMainMenu();
			int gems = GameData.GemsToSpend;
			// ShowVideo is called directly with a zone number. The rewarded-gems zone must give
			// one gem and no coins.
			AVAdColonyManager.Instance.ShowVideo((int)Zones.REWARDED_GEMS);
			Assert.Equal(gems + 1, GameData.GemsToSpend);
			Assert.Equal(0, GameData.CoinsToSpend);
			AVMsgBox.Clear();

			// The zones from THOUSAND_COINS_VIDEO up to, but not including, REWARDED_GEMS must
			// together pay 3000 coins. Clearing the message box after each video dismisses its
			// reward dialog.
			for (int zone = (int)Zones.THOUSAND_COINS_VIDEO; zone < (int)Zones.REWARDED_GEMS; zone++)
			{
				AVAdColonyManager.Instance.ShowVideo(zone);
				AVMsgBox.Clear();
			}
			Assert.Equal(3000, GameData.CoinsToSpend);
			// The double-coins zone must leave the balance at 3000 here, and the gem count stays
			// one up.
			AVAdColonyManager.Instance.ShowVideo((int)Zones.DOUBLE_COINS);
			Assert.Equal(3000, GameData.CoinsToSpend);
			Assert.Equal(gems + 1, GameData.GemsToSpend);
		}
	}
}
