// Tests of the death menu and the missions: MenuDeath, Mission, MissionTabObject, CanSpendAmountAndPurchase.
using System.Collections.Generic;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class MissionTests : TestScene
	{
		/// <summary>
		/// The scene's MenuDeath, looked up again after every build.
		/// </summary>
		MenuDeath m_Death;

		// A player who has played before, at the main menu.
		void StartHost()
		{
			PlayerData.PlayedBefore = true;
			PlayerData.CharacterSelected = 3;
			Scene.Clear();
			PlayerPrefs.Reload();
			foreach (Mission mission in Mission.OneStarMissions)
			{
				mission.TakeReplaced();
			}
			m_Scene = SceneBuilder.Build();
			m_Death = m_Scene.Find<MenuDeath>();
			// With the default 1/30 s step, Run(6) makes 180 frames. The stop point is 6 s less
			// 0.00001, and 179 steps only reach about 5.967 s.
			Scene.Run(6);
		}


		// A run from the main menu (or the death menu's Play again) that ends with these values, as the run's end does.
		void Run(int distance, float score, int coins)
		{
			// The run starts from whichever menu is on top: Play again on the death menu,
			// otherwise TapToPlay. No banner may show during play.
			Do(NMenuManager.Manager.TopMenu() == m_Death ? "tap MenuDeath.PlayButton" : "tap MenuMain2.TapToPlay", "wait 1");
			Assert.Same(NMenuManager.Manager.PlayMenu, NMenuManager.Manager.TopMenu());
			Assert.False(AVAdMobManager.Instance.BannerShowing);
			GameData.GameState = GameState.Menu;
			// Distance and score are zeroed before the Add calls, so each Run reports only its own
			// values. The run's collected coins then go into the spendable balance and into
			// PlayerData.Coins.
			GameData.DistanceThisRun = 0;
			GameData.ScoreThisRun = 0;
			GameData.AddDistanceToRun(distance);
			GameData.AddScoreToRun(score);
			GameData.AddCoinsToRun(coins);
			GameData.CoinsToSpend += GameData.CoinsCollectedOnRun;
			PlayerData.Coins = GameData.CoinsToSpend;
			GameData.JustRun = true;
			NMenuManager.Manager.OnDeathMenuShow(false);
			Scene.Frame();
		}

		/// <summary>
		/// The description, a space and the progress text, for example "Collect 100 coins
		/// COMPLETE".
		/// </summary>
		string Tab(int i)
		{
			return m_Death.MissionTabs[i].Description.text + " " + m_Death.MissionTabs[i].Progress.text;
		}

		[Fact]
		public void DeathMenuTalliesScoreDistanceAndCoinsUpFromZero()
		{
			StartHost();
			Run(600, 1500, 120);
			HashSet<string> scores = new HashSet<string>();
			// These 180 frames make six seconds. The score label must be seen at "0" and show more
			// than four distinct values on its way to "1,500", so it counts up rather than
			// jumping.
			for (int i = 0; i < 180; i++)
			{
				scores.Add(m_Death.ScoreValue.text);
				Scene.Frame();
			}
			Assert.Contains("0", scores);
			Assert.True(scores.Count > 4);
			Assert.Equal("1,500", m_Death.ScoreValue.text);
			Assert.Equal("600m", m_Death.DistanceValue.text);
			Assert.Equal("120", m_Death.CoinsValue.text);
			Assert.Equal("120", m_Death.TotalCoins.text);
			Assert.Equal(PlayerData.Gems.ToString(), m_Death.TotalGems.text);
		}

		[Fact]
		public void CompletedMissionMovesOnAndSkipsCostCoinsOrOfferTheShop()
		{
			StartHost();
			int multiplier = GameData.ScoreMultiplier;
			// One hundred coins complete the "Collect 100 coins" mission at once. After 1.5
			// seconds that tab shows the next mission and one star has been earned.
			Run(100, 10, 100);
			Assert.Equal("Collect 100 coins COMPLETE", Tab(0));
			Assert.EndsWith("/500", Tab(1));
			Do("wait 1.5");
			Assert.Equal("Buy an item in the shop 0/1", Tab(0));
			Assert.Equal(1, Mission.TotalStars);

			// Each skip costs 2500 coins, so two skips take 6000 down to 1000, both in GameData
			// and in PlayerData. The score multiplier goes up by one and the next set is missions
			// 3, 4 and 5.
			GameData.CoinsToSpend = 6000;
			Do("tap MenuDeath.MissionTabs[1].SkipMissionButton");
			Assert.Equal("Are you sure you want to skip this mission for 2500 Coins?", AVMsgBox.CurrentMessage);
			Do("answer yes", "tap MenuDeath.MissionTabs[2].SkipMissionButton", "answer yes");
			Assert.Equal("Score 1,000 points COMPLETE", Tab(2));
			Assert.Equal(1000, GameData.CoinsToSpend);
			Assert.Equal(1000, PlayerData.Coins);
			Assert.Equal(multiplier + 1, GameData.ScoreMultiplier);
			Do("wait 1.5");
			Assert.Equal(new int[] { 3, 4, 5 }, new int[] { Mission.CurrentMissionA, Mission.CurrentMissionB, Mission.CurrentMissionC });
			Assert.Equal("Collect 50 coins with a magnet 0/50", Tab(2));

			// With 1000 coins a 2500-coin skip fails. "yes" on the "NOT ENOUGH COINS! " dialog
			// opens the shop's in-app scroll from "Missions", with the coins and mission A
			// unchanged.
			Do("tap MenuDeath.MissionTabs[0].SkipMissionButton", "answer yes");
			Assert.Equal("NOT ENOUGH COINS! ", AVMsgBox.CurrentTitle);
			Do("answer yes");
			Assert.Same(NMenuManager.Manager.MenuShop, NMenuManager.Manager.TopMenu());
			Assert.True(NMenuManager.Manager.MenuShop.InAppScroll.activeSelf);
			Assert.Equal("Missions", MenuShop.InAppFrom);
			Assert.Equal(1000, GameData.CoinsToSpend);
			Assert.Equal(3, Mission.CurrentMissionA);
		}

		[Fact]
		public void TabButtonsSwitchTheVisibleTab()
		{
			StartHost();
			Run(10, 10, 1);
			// Only one tab may be active at a time. The mission tabs must not be active in the
			// hierarchy while the leaderboards tab is shown.
			Do("tap MenuDeath.LeaderboardsButton");
			Assert.True(m_Death.LeaderboardsTab.activeSelf && !m_Death.MissionsTab.activeSelf && !m_Death.LocalLeaderboardsTab.activeSelf);
			Assert.False(m_Death.MissionTabs[0].gameObject.activeInHierarchy);
			Do("tap MenuDeath.LocalLeaderboardsButton");
			Assert.True(m_Death.LocalLeaderboardsTab.activeSelf && !m_Death.LeaderboardsTab.activeSelf);
			Do("tap MenuDeath.MissionsButton");
			Assert.True(m_Death.MissionsTab.activeSelf && !m_Death.LocalLeaderboardsTab.activeSelf);
			Assert.True(m_Death.MissionTabs[0].gameObject.activeInHierarchy);
		}

		[Fact]
		public void VideosDoubleTheRunsCoinsGiveAGemAndOnceAThousandCoins()
		{
			StartHost();
			Run(10, 10, 1000);
			// Doubling the run's 1000 coins gives a balance of 2000 and hides the button. The gem
			// video adds one gem. The first bonus tap pays 1000 (3000 in all), and the second only
			// shows the countdown, with no dialog.
			Do("wait 5", "tap MenuDeath.DoubleCoinsButton");
			Assert.Equal(2000, GameData.CoinsToSpend);
			Assert.Equal("You earned 1000 Coin(s)!", AVMsgBox.CurrentMessage);
			Assert.False(m_Death.DoubleCoinsButton.gameObject.activeSelf);
			int gems = GameData.GemsToSpend;
			Do("answer ok", "tap MenuDeath.GemVideoButton", "answer ok");
			Assert.Equal(gems + 1, PlayerData.Gems);
			Do("tap MenuDeath.Bonus1000CoinsButton", "answer ok", "tap MenuDeath.Bonus1000CoinsButton");
			Assert.Equal(3000, PlayerData.Coins);
			Assert.StartsWith("00:01:", m_Death.TimeRemainingLabel.text);
			Assert.False(AVMsgBox.IsShowingDialog());

			// The next run must not bring the double-coins button back.
			Run(10, 10, 500);
			Assert.False(m_Death.DoubleCoinsButton.gameObject.activeSelf);
		}

		[Fact]
		public void AdsFollowTheScheduleOverEightRuns()
		{
			// Over eight runs the banner must show after each run, an interstitial must come only
			// after runs 2, 4 and 6, and the house ad only after run 8. Close hides it.
			StartHost();
			List<int> interstitials = new List<int>();
			for (int run = 1; run <= 8; run++)
			{
				int before = AVAdMobManager.Instance.InterstitialsShown;
				Run(10, 10, 1);
				Assert.True(AVAdMobManager.Instance.BannerShowing);
				if (AVAdMobManager.Instance.InterstitialsShown > before)
				{
					interstitials.Add(run);
				}
				Assert.Equal(run == 8, m_Death.houseAd.AdHolder.activeInHierarchy);
			}
			Assert.Equal(new int[] { 2, 4, 6 }, interstitials.ToArray());
			Do("tap MenuDeath.houseAd.Close");
			Assert.False(m_Death.houseAd.AdHolder.activeInHierarchy);
		}

		[Fact]
		public void ButtonsOpenTheirScreensAndBackIsHome()
		{
			StartHost();
			Run(10, 10, 1);
			NMenuManager manager = NMenuManager.Manager;
			// The arrays pair up by index. The first three buttons all open MenuShop, only the
			// first with the powerup scroll active, and each of the three marks "Menu Death" as
			// the in-app source.
			string[] buttons = { "ShopButton", "CoinButton", "GemButton", "CharactersButton", "FreeStuffButton", "WeeklyRewardsButton", "MoreCoinsButton" };
			IMenu[] screens = { manager.MenuShop, manager.MenuShop, manager.MenuShop, manager.CharacterSelectMenu, manager.MenuFreeCoinGem, manager.TrophyScreen, manager.MenuGetJar };
			bool[] powerupTab = { true, false, false };
			for (int i = 0; i < buttons.Length; i++)
			{
				Do("wait 1", "tap MenuDeath." + buttons[i], "wait 1");
				Assert.Same(screens[i], manager.TopMenu());
				if (i < powerupTab.Length)
				{
					Assert.Equal(powerupTab[i], manager.MenuShop.PowerupScroll.activeSelf);
					Assert.Equal("Menu Death", MenuShop.InAppFrom);
				}
				Do("back", "wait 1");
				Assert.Same(m_Death, manager.TopMenu());
			}
			// After another run, back on the death menu goes home to MenuMain2 with the game state
			// back at Menu.
			Run(10, 10, 1);
			Assert.Same(m_Death, manager.TopMenu());
			Do("wait 1", "back", "wait 1");
			Assert.Same(manager.MenuMain2, manager.TopMenu());
			Assert.Equal(GameState.Menu, GameData.GameState);
		}

		[Fact]
		public void MissionProgressGoesByTypeAndTheSetMovesOnNeverPastTheEnd()
		{
			// No host is started: this works on the static mission state directly, with missions
			// 8, 5 and 0 current.
			Mission.CurrentMissionA = 8;
			Mission.CurrentMissionB = 5;
			Mission.CurrentMissionC = 0;
			GameData.CoinMultiplier = 1;
			GameData.MagnetTimeRemaining = 0;
			GameData.CoinMultiplierTimeRemaining = 1;
			// The 3 coins must count toward current missions 8 and 0 only. Mission 5 stays at 0,
			// as does mission 2, which is not current, and the 50 points change none of these
			// four.
			GameData.AddCoinsToRun(3);
			GameData.CoinMultiplierTimeRemaining = 0;
			Mission.AddProgressToMissions(MissionType.GainPoints, 50);
			Assert.Equal(3f, Mission.OneStarMissions[8].Progress);
			Assert.Equal(0f, Mission.OneStarMissions[5].Progress);
			Assert.Equal(3f, Mission.OneStarMissions[0].Progress);
			Assert.Equal(0f, Mission.OneStarMissions[2].Progress);

			// The 500 coins take mission 0 to its goal, and its progress reads back as 100 after
			// the reload. The set moves on to {8, 5, 9}, giving one star.
			Mission.AddProgressToMissions(MissionType.CollectCoins, 500);
			Mission.UpdateCurrentMissionSet();
			PlayerPrefs.Reload();
			Assert.Equal(100f, Mission.OneStarMissions[0].Progress);
			Assert.Equal(new int[] { 8, 5, 9 }, new int[] { Mission.CurrentMissionA, Mission.CurrentMissionB, Mission.CurrentMissionC });
			Assert.Equal(1, Mission.TotalStars);

			// Completing the last mission and updating twice must leave A on the last index rather
			// than past it. That gives 2 stars, both in rank 0.
			int last = Mission.OneStarMissions.Length - 1;
			Mission.CurrentMissionA = last;
			Mission.OneStarMissions[last].Progress = Mission.OneStarMissions[last].Goal;
			Mission.UpdateCurrentMissionSet();
			Mission.UpdateCurrentMissionSet();
			Assert.Equal(last, Mission.CurrentMissionA);
			Assert.Equal(2, Mission.TotalStars);
			Assert.Equal(2, Mission.StarsInRank);
			Assert.Equal(0, Mission.CurrentRank);
		}

		[Fact]
		public void CanSpendAmountAndPurchaseSpendsOnlyWhatThereIs()
		{
			StartHost();
			// 3000 minus 2500 leaves 500 in both stores. A 501 spend is then more than there is,
			// so it answers NO and nothing is taken.
			GameData.CoinsToSpend = 3000;
			Assert.Equal(CanPurchase.YES, NMenuManager.Manager.CanSpendAmountAndPurchase(2500));
			Assert.Equal(500, GameData.CoinsToSpend);
			Assert.Equal(500, PlayerData.Coins);
			Assert.Equal(CanPurchase.NO, NMenuManager.Manager.CanSpendAmountAndPurchase(501));
			Assert.Equal(500, GameData.CoinsToSpend);
			Assert.Equal(500, PlayerData.Coins);
		}
	}
}
