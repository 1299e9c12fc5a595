/*
 * Runs the shop screen. Start wires each item row's buy button to that row, and each row's event
 * to PurchaseItem or PurchaseInApp, then fills in prices. Coin purchases check CanAfford, deduct
 * GameData.CoinsToSpend, raise the matching quantity or level, mirror it into PlayerData, and
 * write the coin balance back to PlayerData.Coins. Real-money items go to AVInAppUnity by index
 * into AVAppConstants.InAppPurchases. Leaving for the free coins/gems menu, or going back, both
 * run through AnimatedHide guarded by m_Animating, and the two tab buttons switch between the
 * powerup and in-app scroll areas.
 */
using UnityEngine;
using System.Collections;
using KC;
using System;

public class MenuShop : IMenu 
{
	private bool m_Animating = false;

    public static string InAppFrom = "Shop Screen";

	public tk2dTextMesh CoinAmount;
	public tk2dTextMesh GemAmount;

	public tk2dUIItem ResourcePack;
	public tk2dUIItem Back;
	public tk2dUIItem InApps;
	public tk2dUIItem Powerups;
    public tk2dUIItem FreeCoinGems;
	public tk2dUIItem Coins;
    public tk2dUIItem Gems;
    public tk2dUIItem RestorePurchaseButton;

	public tk2dUIItem Coins1;
	public tk2dUIItem Coins2;
	public tk2dUIItem Coins3;
	public tk2dUIItem Gems1;
	public tk2dUIItem Gems2;
	public tk2dUIItem Gems3;

	public GameObject PowerupScroll;
	public GameObject InAppScroll;
    public tk2dUIScrollableArea InAppScrollArea;

	public ShopConsumable[] ConsumableItems;
	public ResourceItem[] ResourceItems;
	public InAppItem[] InAppItems;
	public ShopPowerup[] PowerupItems;

	/// <summary>
	/// SuperBoost, Helmet, BonusBlast and MysteryCard are priced as consumables; Magnet,
	/// Double_Jump, Score_Doubler and Glider are priced as levelled powerups. Both row types raise
	/// the same PurchaseItem handler.
	/// </summary>
	public enum ItemType{SuperBoost, Helmet, BonusBlast, Magnet, Double_Jump, Score_Doubler, Glider, MysteryCard};

	void Start ()
	{
		Back.OnClick += BackButtonOnClick;
        RestorePurchaseButton.OnClick += RestorePurchaseOnClick;
		Powerups.OnClick += PowerupsOnClick;
		InApps.OnClick += InAppsOnClick;
        FreeCoinGems.OnClick += FreeCoinGemsOnClick;
		Coins.OnClick += CoinsOnClick;
        Gems.OnClick += GemsOnClick;

		// Each row's event must be subscribed here before its buy button is clicked, because the
		// row raises the event directly.
		for(int i = 0; i < ConsumableItems.Length; i++)
		{
			ConsumableItems[i].BuyButton.OnClick += ConsumableItems[i].BuyButtonOnClick;
			ConsumableItems[i].PurchaseItem += PurchaseItem;
            ConsumableItems[i].SetPriceAndDescription();
		}

		for(int i = 0; i < InAppItems.Length; i++)
        {
			InAppItems[i].BuyButton.OnClick += InAppItems[i].BuyButtonOnClick;
			InAppItems[i].PurchaseInApp += PurchaseInApp;
            InAppItems[i].SetPriceAndDescription();
		}

        // Resource rows get no purchase event; their buy button calls their own Purchase.
        for (int i = 0; i < ResourceItems.Length; i++)
        {
            ResourceItems[i].BuyButton.OnClick += ResourceItems[i].BuyButtonOnClick;
            ResourceItems[i].SetPriceAndDescription();
        }
		
		for(int i = 0; i < PowerupItems.Length; i++)
        {
			PowerupItems[i].BuyButton.OnClick += PowerupItems[i].BuyButtonOnClick;
			PowerupItems[i].PurchaseItem += PurchaseItem;
			PowerupItems[i].SetPriceAndDescription();
		}
    }

    /// <summary>
    /// Labels refresh every frame, so balance changes made by other menus show up at once.
    /// </summary>
    public void Update ()
    {
		UpdateCoinGem();
    }
	
	public override void Show()
	{
		base.Show();

			if (isActiveAndEnabled)
			{
				UpdateCoinGem();
			}

            // Prices are re-read on each Show so labels pick up any price text set since Start.
            for (int i = 0; i < InAppItems.Length; i++)
            {
                InAppItems[i].SetPriceAndDescription();
            }

            for ( int i = 0; i < ConsumableItems.Length; i++ )
            {
                ConsumableItems[i].SetAmount();
            }

		AVAdMobManager.Instance.ShowBanner();
	}

	void UpdateCoinGem()
	{
		CoinAmount.text = GameData.CoinsToSpend.ToString("N0");
		GemAmount.text = GameData.GemsToSpend.ToString("N0");
	}

    void PurchaseInApp(int inappType)
    {
		// inappType is the row's inAppArrayPos, an index into AVAppConstants.InAppPurchases.
		AVInAppUnity.Instance.RequestPurchase(AVAppConstants.InAppPurchases[inappType]);
    }

	
	//Checks if player has enough gems/coins
	//Opens the free coins/gems menu if they don't have enough for the item
	bool CanAfford(bool coinNotGem, float price)
	{
		//if coinNotGem is true we check coins
		if(coinNotGem)
		{
			if(GameData.CoinsToSpend >= price)
			{
				return true;
			}

			// When coins are short, the player is redirected to the free coins/gems menu and
			// nothing is deducted.
			CoinsOnClick();
		}
		else
		{
			if(GameData.GemsToSpend >= price)
			{
				return true;
			}
			
			GemsOnClick();
		}

		return false;
	}

	/// <summary>
	/// Each branch deducts only after CanAfford passes; a failed check leaves every quantity and
	/// level unchanged.
	/// </summary>
	void PurchaseItem(ItemType itemType)
	{
		switch(itemType)
		{
		case ItemType.BonusBlast:
		{
			if(CanAfford(true, PlayerData.DeathRockePrice))
			{
				GameData.CoinsToSpend -= PlayerData.DeathRockePrice;
				GameData.DeathRocketQuantity++;
				PlayerData.DeathRocket = GameData.DeathRocketQuantity;
				Mission.AddProgressToMissions(MissionType.PurchaseAnItem, 1);
				GoogleAnalytics.Instance.LogEvent("Boost", "Bought", "Bonus Blast", 1);
			}
			break;
		}
		case ItemType.SuperBoost:
		{
			if(CanAfford(true, PlayerData.SuperBoostPrice))
			{
				GameData.CoinsToSpend -= PlayerData.SuperBoostPrice;
				GameData.SuperBoostQuantity++;
				PlayerData.SuperBoost = GameData.SuperBoostQuantity;
				Mission.AddProgressToMissions(MissionType.PurchaseAnItem, 1);
				GoogleAnalytics.Instance.LogEvent("Boost", "Bought", "Helicopter", 1);
			}
			break;
		}
		case ItemType.Helmet:
		{
			if (CanAfford(true, PlayerData.HelmetPrice))
			{
				GameData.CoinsToSpend -= PlayerData.HelmetPrice;
				GameData.HelmetQuantity++;
				PlayerData.Helmet = GameData.HelmetQuantity;
                Mission.AddProgressToMissions(MissionType.PurchaseAnItem, 1);
				GoogleAnalytics.Instance.LogEvent("Boost", "Bought", "Helmet", 1);
			}
			break;
		}
	        case ItemType.MysteryCard:
	        {
	            // A mystery card deducts coins and opens its own menu; no quantity, mission
	            // progress or analytics event is recorded here.
	            if (CanAfford(true, PlayerData.MysteryCardPrice))
	            {
	                GameData.CoinsToSpend -= PlayerData.MysteryCardPrice;
	                NMenuManager.Manager.DisplayMenuMysteryCard();
	            }
	            break;
	        }
		case ItemType.Magnet:
		{
			// The level check stops indexing past the last price. With 5 prices, levels 0–4 can be
			// bought. Example: MagnetLevel 2 charges MagnetPrices[2], becomes 3, and logs "Level
			// 3".
			if(GameData.MagnetLevel <= PlayerData.MagnetPrices.Length - 1 && CanAfford(true, PlayerData.MagnetPrices[GameData.MagnetLevel]))
			{
				GameData.CoinsToSpend -= PlayerData.MagnetPrices[GameData.MagnetLevel];
				GameData.MagnetLevel++;
				PlayerData.Magnet = GameData.MagnetLevel;
                Mission.AddProgressToMissions(MissionType.PurchaseAnItem, 1);
                GoogleAnalytics.Instance.LogEvent("Powerup", "Magnet", "Level " + GameData.MagnetLevel, 1);
			}
			break;
		}
		case ItemType.Glider:
		{
			if(GameData.GliderLevel <= PlayerData.GliderPrices.Length - 1 && CanAfford(true, PlayerData.GliderPrices[GameData.GliderLevel]))
			{
				GameData.CoinsToSpend -= PlayerData.GliderPrices[GameData.GliderLevel];
				GameData.GliderLevel++;
				PlayerData.Glider = GameData.GliderLevel;
                Mission.AddProgressToMissions(MissionType.PurchaseAnItem, 1);
                GoogleAnalytics.Instance.LogEvent("Powerup", "Glider", "Level " + GameData.GliderLevel, 1);
			}
			break;
		}
		case ItemType.Double_Jump:
		{
			if(GameData.DoubleJumpLevel <= PlayerData.DoubleJumpPrices.Length - 1 && CanAfford(true, PlayerData.DoubleJumpPrices[GameData.DoubleJumpLevel]))
			{
				GameData.CoinsToSpend -= PlayerData.DoubleJumpPrices[GameData.DoubleJumpLevel];
				GameData.DoubleJumpLevel++;
				PlayerData.DoubleJump = GameData.DoubleJumpLevel;
                Mission.AddProgressToMissions(MissionType.PurchaseAnItem, 1);
                GoogleAnalytics.Instance.LogEvent("Powerup", "Double Jump", "Level " + GameData.DoubleJumpLevel, 1);
			}
			break;
		}
		case ItemType.Score_Doubler:
		{
			if(GameData.ScoreDoublerLevel <= PlayerData.ScoreDoublerPrices.Length - 1 && CanAfford(true, PlayerData.ScoreDoublerPrices[GameData.ScoreDoublerLevel]))
			{
				GameData.CoinsToSpend -= PlayerData.ScoreDoublerPrices[GameData.ScoreDoublerLevel];
				GameData.ScoreDoublerLevel++;
				PlayerData.ScoreDoubler = GameData.ScoreDoublerLevel;
				Mission.AddProgressToMissions(MissionType.PurchaseAnItem, 1);
                GoogleAnalytics.Instance.LogEvent("Powerup", "Score Doubler", "Level " + GameData.ScoreDoublerLevel, 1);
			}
			break;
		}
		}
		// Runs after every call, even when nothing was bought, so PlayerData.Coins always matches
		// the spendable balance.
		PlayerData.Coins = GameData.CoinsToSpend;
		UpdateCoinGem();
	}
	
	public override void OnBackButtonPressed()
	{
		BackButtonOnClick();
	}
	
	public override void Hide()
	{
		AVAdMobManager.Instance.HideBanner();
		base.Hide();
	}

	/// <summary>
	/// The callback runs synchronously before the coroutine's first yield, so m_Animating is
	/// already false when the next menu opens.
	/// </summary>
	private IEnumerator AnimatedHide(System.Action finishAction)
    {
        m_Animating = true;

        m_Animating = false;
        finishAction();
        yield break;
    }

	private void BackButtonOnClick()
    {
        if (!m_Animating)
        {
            GameAudioController.PlayMenuBack();

            StartCoroutine(AnimatedHide(() =>
            {
                NMenuManager.Manager.PopMenu();
            }));
        }
	}

    private void RestorePurchaseOnClick()
    {
        AVInAppUnity.Instance.RestorePurchases();
    }

    private void FreeCoinGemsOnClick()
    {
        if (!m_Animating)
        {
            GameAudioController.PlayMenuBack();

            StartCoroutine(AnimatedHide(() =>
            {
                NMenuManager.Manager.DisplayFreeCoinsGemsMenu();
            }));
        }
    }

	public void CoinsOnClick()
    {
		CoinsOnClick("Shop Screen");
	}

	public void GemsOnClick()
    {
		GemsOnClick("Shop Screen");
	}

	/// <summary>
	/// screenFrom is not read here; both overloads open the same free coins/gems menu.
	/// </summary>
	public void CoinsOnClick(string screenFrom)
    {
        if(!m_Animating)
        {
            GameAudioController.PlayMenuBack();

            StartCoroutine(AnimatedHide(() =>
            {
                NMenuManager.Manager.DisplayFreeCoinsGemsMenu();
            }));
        }
	}

	
	public void GemsOnClick(string screenFrom)
    {
        if(!m_Animating)
        {
            GameAudioController.PlayMenuBack();

            StartCoroutine(AnimatedHide(() =>
            {
                NMenuManager.Manager.DisplayFreeCoinsGemsMenu();
            }));
        }
	}
	
	void PowerupsOnClick()
	{
		PowerupScroll.SetActive(true);
		InAppScroll.SetActive(false);
	}

	void InAppsOnClick()
	{
		PowerupScroll.SetActive(false);
		InAppScroll.SetActive(true);
	}

    /// <summary>
    /// One coin-priced consumable row; the price comes from PlayerData and the owned count from
    /// GameData.
    /// </summary>
    [Serializable]
	public class ShopConsumable
	{
		public event Action<ItemType> PurchaseItem;
		public ItemType itemType;
		public tk2dTextMesh PriceTextFront;
		public tk2dTextMesh PriceTextBack;
		public tk2dTextMesh DescriptionText;
		public tk2dUIItem BuyButton;
		
		public tk2dTextMesh itemAmount;

		public void SetPriceAndDescription()
		{
			int price = 0;
			switch(itemType)
			{
			case(ItemType.Helmet):
				price = PlayerData.HelmetPrice;
				break;
			case(ItemType.BonusBlast):
				price = PlayerData.DeathRockePrice;
				break;
			case(ItemType.SuperBoost):
				price = PlayerData.SuperBoostPrice;
				break;
            case(ItemType.MysteryCard):
                price = PlayerData.MysteryCardPrice;
                break;
			}

			PriceTextBack.text = price.ToString("N0");
			PriceTextFront.text = PriceTextBack.text;

			SetAmount();
		}

		/// <summary>
		/// MysteryCard has no case here, so its count shows 0. Counts above 99 shrink to 0.7 scale,
		/// so 100 and up are drawn smaller to fit.
		/// </summary>
		public void SetAmount()
		{
			int amount = 0;
			switch(itemType)
			{
			case(ItemType.Helmet):
				amount = GameData.HelmetQuantity;
				break;
			case(ItemType.BonusBlast):
				amount = GameData.DeathRocketQuantity;
				break;
			case(ItemType.SuperBoost):
				amount = GameData.SuperBoostQuantity;
				break;
			}
			itemAmount.text = amount.ToString("N0");
			if(amount > 99)
			{
				itemAmount.transform.localScale = Vector3.one * 0.7f;
			}
			else 
			{
				itemAmount.transform.localScale = Vector3.one;
			}
		}

		/// <summary>
		/// The count is refreshed after the purchase handler runs, so a successful buy shows the
		/// new quantity at once.
		/// </summary>
		public void BuyButtonOnClick()
		{
			PurchaseItem(itemType);
			SetAmount();
		}
	}

	
	
    [Serializable]
	public class ShopPowerup
	{
		public event Action<ItemType> PurchaseItem;
		public ItemType itemType;
		public tk2dTextMesh PriceTextFront;
		public tk2dTextMesh PriceTextBack;
		public tk2dTextMesh LevelText;
		public tk2dTextMesh DurationText;
		public tk2dUIItem BuyButton;
		public tk2dSprite[] FullLevels;
		/// <summary>
		/// A level is max once it reaches its price array's length. Duration is still read at that
		/// index, so each Lengths array needs an entry for the max level.
		/// </summary>
		public void SetPriceAndDescription()
		{
			int price = 0;
			int currentLevel = 0;
			float duration = 0;
			bool max = false;

			switch(itemType)
			{
			case(ItemType.Magnet):
				if(GameData.MagnetLevel < PlayerData.MagnetPrices.Length)
				{
					price = PlayerData.MagnetPrices[GameData.MagnetLevel];
				}
				else
				{
					max = true;
				}
				currentLevel = GameData.MagnetLevel;
                duration = PlayerData.MagnetLengths[GameData.MagnetLevel];
				break;
			case(ItemType.Glider):
				if(GameData.GliderLevel < PlayerData.GliderPrices.Length)
                {
					price = PlayerData.GliderPrices[GameData.GliderLevel];
				}
                else
				{
					max = true;
				}
				currentLevel = GameData.GliderLevel;
                duration = PlayerData.GliderLengths[GameData.GliderLevel];
				break;
			case(ItemType.Double_Jump):
				if(GameData.DoubleJumpLevel < PlayerData.DoubleJumpPrices.Length)
				{
					price = PlayerData.DoubleJumpPrices[GameData.DoubleJumpLevel];
				}
                else
				{
					max = true;
				}
                currentLevel = GameData.DoubleJumpLevel;
                duration = PlayerData.DoubleJumpLengths[GameData.DoubleJumpLevel];
				break;
			case(ItemType.Score_Doubler):
				if(GameData.ScoreDoublerLevel < PlayerData.ScoreDoublerPrices.Length)
				{
					price = PlayerData.ScoreDoublerPrices[GameData.ScoreDoublerLevel];
				}
                else
				{
					max = true;
				}
                currentLevel = GameData.ScoreDoublerLevel;
                duration = PlayerData.ScoreDoublerLengths[GameData.ScoreDoublerLevel];
				break;
			}

			if(!max)
			{
				PriceTextBack.text = price.ToString("N0");
				PriceTextFront.text = PriceTextBack.text;
			}
			else
			{
				PriceTextBack.text = "Max";
				PriceTextFront.text = PriceTextBack.text;
			}

			//price boxes
			for(int i = 0; i < FullLevels.Length; i++)
			{
				if(i < currentLevel)
				{
					FullLevels[i].gameObject.SetActive(true);
				}
				else
				{
					FullLevels[i].gameObject.SetActive(false);
				}
			}

			LevelText.text = "Level "+currentLevel;
			DurationText.text = string.Empty;
		}
		public void BuyButtonOnClick()
		{
			PurchaseItem(itemType);
			// Re-reads price and level after the purchase, showing the next level's price or
			// "Max".
			SetPriceAndDescription();
		}
	}

    [Serializable]
	public class InAppItem
    {
		public event Action<int> PurchaseInApp;

		public int inAppArrayPos;
		public tk2dTextMesh PriceTextFront;
		public tk2dTextMesh PriceTextBack;
		public tk2dTextMesh DescriptionText;
		public tk2dUIItem BuyButton;

		public void SetPriceAndDescription()
		{
			// An empty price leaves the previous label text in place; the description is always
			// overwritten.
			string price = AVAppConstants.InAppPurchases[inAppArrayPos].Price;
			if(price != string.Empty)
			{
				PriceTextFront.text = AVAppConstants.InAppPurchases[inAppArrayPos].Price;
				PriceTextBack.text = PriceTextFront.text;
            }
			DescriptionText.text = AVAppConstants.InAppPurchases[inAppArrayPos].Display;
        }
		
		public void BuyButtonOnClick()
		{
			PurchaseInApp(inAppArrayPos);
		}
	}

    [Serializable]
    public class ResourceItem
    {
        public int inAppArrayPos;
        public tk2dTextMesh PriceTextFront;
        public tk2dTextMesh PriceTextBack;
        public tk2dUIItem BuyButton;
        public BMXCharacterBikeIds.Characters CharacterId;

        /// <summary>
        /// Shows "BOUGHT" or "INFO" from the character's unlock state, and subscribes InAppBought
        /// so the label flips when the purchase completes.
        /// </summary>
        public void SetPriceAndDescription()
        {
            CharacterData data = CharacterData.GetDataForID((int) CharacterId);
            if (data.IsUnlocked(0))
            {
                PriceTextFront.text = "BOUGHT";
                PriceTextBack.text = PriceTextFront.text;
            }
            else
            {
                PriceTextFront.text = "INFO";
                PriceTextBack.text = PriceTextFront.text;
            }

            AVAppConstants.InAppPurchases[inAppArrayPos].OnBought += InAppBought;
        }

        public void BuyButtonOnClick()
        {
            Purchase();
        }

        void InAppBought()
        {
            PriceTextFront.text = "BOUGHT";
            PriceTextBack.text = PriceTextFront.text;
        }

        /// <summary>
        /// Nothing is bought here; a still-locked character only opens the popup.
        /// </summary>
        public void Purchase()
        {
            CharacterData data = CharacterData.GetDataForID((int) CharacterId);
            if (!data.IsUnlocked(0))
            {
                NMenuManager.Manager.DisplayDaredevilPopup(true);
            }
        }
    }
}
