// The shop, in-app packs, mystery cards and tokens, free coins and gems, the small popups.
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Drives the shop and its popups through tap and back commands on a built scene. It checks the
	/// wallet, item counts, mission progress and which menu NMenuManager has on top. OpenShop sets
	/// the coins before building, opens the shop and runs one frame, and Tap fails on any reply
	/// from the command. Card tests fix Random.seed so draws repeat, and the in-app test switches
	/// the store from unpaid to paid answers with AnswerPaidForTest. The weighted draw and token
	/// tests build reward lists directly and check odds and cut-offs.
	/// </summary>
	public class ShopTests : TestScene
	{
		static SceneBuilder OpenShop(int coins)
		{
			// Coins are set before Build so the new shop reads them; one frame lets the shop menu
			// come up.
			PlayerData.Coins = coins;
			SceneBuilder scene = SceneBuilder.Build();
			NMenuManager.Manager.DisplayShopMenu(0, "Test");
			Scene.Frame();
			return scene;
		}

		static void Tap(SceneBuilder scene, string path)
		{
			// Any text Program.Command returns fails the test, so a tap must produce an empty
			// reply.
			Assert.Equal(string.Empty, Program.Command(scene, "tap " + path));
		}

		static IMenu Top()
		{
			return NMenuManager.Manager.TopMenu();
		}

		[Fact]
		public void ConsumablesCostCoinsAndSurviveARestart()
		{
			SceneBuilder scene = OpenShop(5500);
			// Mission slot 3 is made current so buying an item completes its one-star
			// PurchaseAnItem mission.
			Mission.CurrentMissionA = 3;
			Tap(scene, "MenuShop.ConsumableItems[0].BuyButton");
			Tap(scene, "MenuShop.ConsumableItems[1].BuyButton");
			Tap(scene, "MenuShop.ConsumableItems[2].BuyButton");
			// The three buys cost 5000 coins in all, taking 5500 down to 500. The helmet count
			// shown on the button follows the quantity.
			Assert.Equal(500, GameData.CoinsToSpend);
			Assert.Equal(7, GameData.HelmetQuantity);
			Assert.Equal(1, GameData.SuperBoostQuantity);
			Assert.Equal(1, GameData.DeathRocketQuantity);
			Assert.Equal("7", scene.Find<MenuShop>().ConsumableItems[0].itemAmount.text);
			Assert.Equal(MissionType.PurchaseAnItem, Mission.OneStarMissions[3].Type);
			Assert.True(Mission.OneStarMissions[3].IsComplete());

			// too few coins: the free coins and gems screen opens, nothing is taken
			Tap(scene, "MenuShop.ConsumableItems[1].BuyButton");
			Assert.Same(scene.Find<MenuFreeCoinGem>(), Top());
			Assert.Equal(500, GameData.CoinsToSpend);
			Assert.Equal(1, GameData.SuperBoostQuantity);

			// The restart reads all four values back from the saved prefs.
			Scene.Clear();
			PlayerPrefs.Reload();
			SceneBuilder.Build();
			Assert.Equal(500, GameData.CoinsToSpend);
			Assert.Equal(7, GameData.HelmetQuantity);
			Assert.Equal(1, GameData.SuperBoostQuantity);
			Assert.Equal(1, GameData.DeathRocketQuantity);
		}

		[Fact]
		public void PowerupsGoUpToTheTopLevelThenReadMax()
		{
			// all sums every level price of the four powerups. Starting with 100 more means buying
			// every level must leave exactly 100, proving each level charged its listed price
			// once.
			int all = 0;
			for (int i = 0; i < PlayerData.MagnetPrices.Length; i++)
			{
				all += PlayerData.MagnetPrices[i] + PlayerData.GliderPrices[i] + PlayerData.DoubleJumpPrices[i] + PlayerData.ScoreDoublerPrices[i];
			}
			SceneBuilder scene = OpenShop(all + 100);
			MenuShop shop = scene.Find<MenuShop>();
			Tap(scene, "MenuShop.PowerupItems[0].BuyButton");
			Assert.Equal(1, GameData.MagnetLevel);
			Assert.Equal(all + 100 - PlayerData.MagnetPrices[0], GameData.CoinsToSpend);
			// After one magnet level, only the first level mark is lit.
			Assert.True(shop.PowerupItems[0].FullLevels[0].gameObject.activeSelf);
			Assert.False(shop.PowerupItems[0].FullLevels[1].gameObject.activeSelf);
			for (int p = 0; p < shop.PowerupItems.Length; p++)
			{
				for (int i = 0; i < PlayerData.MagnetPrices.Length; i++)
				{
					// Each button is tapped once per price entry. The magnet already had one tap,
					// so its last tap lands on a maxed item and must cost nothing for the 100 to
					// remain.
					Tap(scene, "MenuShop.PowerupItems[" + p + "].BuyButton");
				}
			}
			Assert.Equal(100, GameData.CoinsToSpend);
			Assert.Equal(7, PlayerData.Magnet);
			Assert.Equal(7, PlayerData.Glider);
			Assert.Equal(7, PlayerData.DoubleJump);
			Assert.Equal(7, PlayerData.ScoreDoubler);
			for (int p = 0; p < shop.PowerupItems.Length; p++)
			{
				// At the top level the price reads Max, the level text reads Level 7 and the
				// seventh level mark is lit.
				Assert.Equal("Max", shop.PowerupItems[p].PriceTextFront.text);
				Assert.Equal("Level 7", shop.PowerupItems[p].LevelText.text);
				Assert.True(shop.PowerupItems[p].FullLevels[6].gameObject.activeSelf);
			}
		}

		/// <summary>
		/// Sums the coins, gems, consumables and saved token counts that a mystery card can credit.
		/// </summary>
		static int Wealth()
		{
			return GameData.CoinsToSpend + GameData.GemsToSpend + GameData.HelmetQuantity + GameData.SuperBoostQuantity + GameData.DeathRocketQuantity
				+ PlayerData.GetIntSecure("CoreyTokens") + PlayerData.GetIntSecure("EricaTokens") + PlayerData.GetIntSecure("BubblesTokens")
				+ PlayerData.GetIntSecure("CoreyBikeTokens") + PlayerData.GetIntSecure("EricaBikeTokens") + PlayerData.GetIntSecure("BubblesBikeTokens");
		}

		[Fact]
		public void MysteryCardsCreditRewardsUntilATokenSetUnlocksItsCharacter()
		{
			// A fixed seed makes the sequence of card rewards repeat on every run.
			Random.seed = 7;
			SceneBuilder scene = OpenShop(50000);
			MenuCardCharacterUnlock unlock = scene.Find<MenuCardCharacterUnlock>();
			bool unlocked = false;
			// Up to 40 cards are bought, stopping as soon as the unlock menu is on top.
			for (int i = 0; i < 40 && !unlocked; i++)
			{
				int before = Wealth();
				Tap(scene, "MenuShop.ConsumableItems[3].BuyButton");
				// something besides the 500 coins changed: the reward was credited and saved
				Assert.NotEqual(before - PlayerData.MysteryCardPrice, Wealth());
				// Spendable and saved coins must agree after every card.
				Assert.Equal(GameData.CoinsToSpend, PlayerData.Coins);
				unlocked = Top() == unlock;
				if (!unlocked)
				{
					Assert.Same(NMenuManager.Manager.MysteryCardMenu, Top());
					// Back closes the card menu and returns to the shop before the next buy.
					Program.Command(scene, "back");
					Assert.Same(scene.Find<MenuShop>(), Top());
				}
			}
			Assert.True(unlocked);
			// Corey's set of two is by far the likeliest to fill first
			Assert.Equal("CONGRATULATIONS!\nCOREY UNLOCKED", unlock.CharacterTitle.text);
			Assert.True(CharacterData.GetDataForID(11).IsUnlocked(0));
			// Continuing from the unlock menu goes straight back to the shop, with the card menu
			// hidden too.
			Tap(scene, "MenuCardCharacterUnlock.TapToContinue");
			Assert.Same(scene.Find<MenuShop>(), Top());
			Assert.True(scene.Find<MenuShop>().IsPanelShowing());
			Assert.False(NMenuManager.Manager.MysteryCardMenu.IsPanelShowing());
		}

		[Fact]
		public void InAppPacksAskTheStoreWhichAnswersUnpaidUnlessATestPays()
		{
			// Until a test asks for paid answers, the store answers every request unpaid, so
			// neither the packs nor the restore add anything.
			SceneBuilder scene = OpenShop(0);
			MenuShop shop = scene.Find<MenuShop>();
			Assert.False(shop.InAppScroll.activeSelf);
			Tap(scene, "MenuShop.InApps");
			Assert.True(shop.InAppScroll.activeSelf);
			Assert.False(shop.PowerupScroll.activeSelf);
			Assert.Equal(GameConstants.GemPack1Amount + " Gems", shop.InAppItems[0].DescriptionText.text);
			int gems = GameData.GemsToSpend;
			Tap(scene, "MenuShop.InAppItems[0].BuyButton");
			Tap(scene, "MenuShop.InAppItems[4].BuyButton");
			Tap(scene, "MenuShop.RestorePurchaseButton");
			Assert.Equal(gems, GameData.GemsToSpend);
			Assert.Equal(0, GameData.CoinsToSpend);

			// The resource pack shows INFO and opens the info popup instead of buying; back closes
			// it.
			Assert.Equal("INFO", shop.ResourceItems[0].PriceTextFront.text);
			Tap(scene, "MenuShop.ResourceItems[0].BuyButton");
			Assert.Same(NMenuManager.Manager.DaredevilPopup, Top());
			Program.Command(scene, "back");

			// With paid answers, the same taps credit the gem pack to both saved and spendable
			// gems and the coin pack to saved coins. The resource pack unlocks character 5 and its
			// price then reads BOUGHT.
			KC.AVInAppUnity.Instance.AnswerPaidForTest();
			Tap(scene, "MenuShop.InAppItems[0].BuyButton");
			Tap(scene, "MenuShop.InAppItems[4].BuyButton");
			Assert.Equal(gems + GameConstants.GemPack1Amount, PlayerData.Gems);
			Assert.Equal(GameConstants.GemPack1Amount + gems, GameData.GemsToSpend);
			Assert.Equal(GameConstants.CoinPack1Amount, PlayerData.Coins);
			KC.AVInAppUnity.Instance.RequestPurchase(AVAppConstants.InAppPurchases[(int)IAPType.RESOURCE_PACK]);
			Assert.True(CharacterData.GetDataForID(5).IsUnlocked(0));
			Assert.Equal("BOUGHT", shop.ResourceItems[0].PriceTextFront.text);
		}

		[Fact]
		public void FreeCoinsAndGemsVideosAndTabs()
		{
			SceneBuilder scene = OpenShop(0);
			Tap(scene, "MenuShop.FreeCoinGems");
			MenuFreeCoinGem free = scene.Find<MenuFreeCoinGem>();
			Assert.Same(free, Top());
			// Opening the free coins and gems screen shows the banner, and backing out of the shop
			// hides it again.
			Assert.True(AVAdMobManager.Instance.BannerShowing);
			Tap(scene, "MenuFreeCoinGem.WatchVideo");
			// The first video pays 1000 coins and shows a message that must be answered.
			// Afterwards the button no longer reads FREE! and another watch adds nothing, while
			// the gem video adds one gem.
			Assert.Equal(1000, PlayerData.Coins);
			Assert.Equal("You earned 1000 coins!", AVMsgBox.CurrentMessage);
			Program.Command(scene, "answer ok");
			Assert.NotEqual("FREE!", free.FreeTextFront.text);
			Tap(scene, "MenuFreeCoinGem.WatchVideo");
			Assert.Equal(1000, PlayerData.Coins);
			int gems = PlayerData.Gems;
			Tap(scene, "MenuFreeCoinGem.WatchVideoGem");
			Assert.Equal(gems + 1, PlayerData.Gems);
			Program.Command(scene, "answer ok");

			// The Coins and Gems tabs return to the shop; Coins opens its in-app scroll.
			Tap(scene, "MenuFreeCoinGem.Coins");
			Assert.Same(scene.Find<MenuShop>(), Top());
			Assert.True(scene.Find<MenuShop>().InAppScroll.activeSelf);
			Tap(scene, "MenuShop.FreeCoinGems");
			Tap(scene, "MenuFreeCoinGem.Gems");
			Assert.Same(scene.Find<MenuShop>(), Top());
			Tap(scene, "MenuShop.FreeCoinGems");
			Program.Command(scene, "back");
			Assert.Same(scene.Find<MenuShop>(), Top());
			Assert.False(free.IsPanelShowing());
			Program.Command(scene, "back");
			Assert.False(AVAdMobManager.Instance.BannerShowing);
		}

		[Fact]
		public void GetJarPlusOneAndFacebookPopupsShowAndClose()
		{
			PlayerData.Gems = 12;
			SceneBuilder scene = OpenShop(3000);
			NMenuManager.Manager.DisplayGetJarMenu();
			Scene.Frame();
			MenuGetJar jar = scene.Find<MenuGetJar>();
			Assert.Same(jar, Top());
			// Coins are shown with group separators by the N0 format in the current culture, and
			// gems as a plain number.
			Assert.Equal(3000.ToString("N0"), jar.CurrentCoinsLabel.text);
			Assert.Equal("12", jar.CurrentGemsLabel.text);
			Program.Command(scene, "back");
			// Back starts the panel closing, so half a second runs before the check that it is
			// hidden.
			Scene.Run(0.5f);
			Assert.False(jar.IsPanelShowing());

			NMenuManager.Manager.DisplayPlusOnePopup();
			Scene.Frame();
			Tap(scene, "MenuPlusOnePopup.CloseButton");
			Assert.False(scene.Find<MenuPlusOnePopup>().IsPanelShowing());

			NMenuManager.Manager.DisplayFriendsMenu();
			Scene.Run(0.5f);
			// Connect keeps this popup on top; only Close hides it, leaving the shop on top again.
			Tap(scene, "MenuFacebookPopupMainMenu.ConnectButton");
			Assert.Same(scene.Find<MenuFacebookPopupMainMenu>(), Top());
			Tap(scene, "MenuFacebookPopupMainMenu.CloseButton");
			Scene.Run(0.5f);
			Assert.False(scene.Find<MenuFacebookPopupMainMenu>().IsPanelShowing());
			Assert.Same(scene.Find<MenuShop>(), Top());
		}

		[Fact]
		public void WeightedDrawFollowsWeightsAndSkipsZeroWeights()
		{
			Random.seed = 3;
			// Weights 0, 1, 0, 3: weight-0 entries are never drawn, and gems1 takes 1 in 4 draws.
			// That is about 1000 of 4000, inside the allowed 850 to 1150.
			CardRewards[] list = new CardRewards[]
			{
				new CardRewards(CardRewards.RewardType.coins200, 0f),
				new CardRewards(CardRewards.RewardType.gems1, 1f),
				new CardRewards(CardRewards.RewardType.helmets1, 0f),
				new CardRewards(CardRewards.RewardType.coins1k, 3f)
			};
			int gems = 0;
			for (int i = 0; i < 4000; i++)
			{
				CardRewards drawn = (CardRewards)GetRandomFromWeightedList.GetRandomItem(list);
				Assert.NotEqual(0f, drawn.Chance);
				if (drawn == list[1])
				{
					gems++;
				}
			}
			Assert.InRange(gems, 850, 1150);
		}

		[Fact]
		public void TokensStopOnceTheirSetIsFullAndCardsThenLeaveThemOut()
		{
			CoreyBikeToken bike = new CoreyBikeToken();
			// The reward's chance follows its token: 5 while the set can still receive, 0 once it
			// is full.
			TokenRewards reward = new TokenRewards(bike, 5f);
			Assert.Equal(5f, reward.Chance);
			bike.CurrentTokens = bike.MaxTokens - 1;
			Assert.True(bike.CanReceive);
			// Filling the set to MaxTokens stops it receiving and unlocks bike 11.
			bike.CurrentTokens++;
			Assert.False(bike.CanReceive);
			Assert.Equal(0f, reward.Chance);
			Assert.True(BikeData.GetDataForID(11).IsUnlocked);

			Tokens[] all = new Tokens[] { new EricaToken(), new CoreyToken(), new BubblesToken(), new EricaBikeToken(), new BubblesBikeToken() };
			// With every other token closed and the bike token above already full, 500 draws never
			// give a character token.
			for (int i = 0; i < all.Length; i++)
			{
				all[i].CanReceive = false;
			}
			CardRewardsManager manager = new CardRewardsManager();
			for (int i = 0; i < 500; i++)
			{
				Assert.NotEqual(CardRewards.RewardType.characterToken, manager.GetRandomCardReward().Reward);
			}
		}
	}
}
