/// <summary>
/// Ad zones and the in-app catalogue.
/// Zone lists: 0 double coins, 1 to 3 the 1000-coin videos, 4 the gem video.
/// </summary>
public class AVAppConstants
{
	/// <summary>
	/// All three platform lists keep the same order, so one Zones value picks the matching zone on
	/// any store; a new zone has to go in at the same place in each list.
	/// </summary>
	public static string[] AndroidAdColonyZones = new string[]
	{
		"vz_android_double_coins",
		"vz_android_thousand_coins_1",
		"vz_android_thousand_coins_2",
		"vz_android_thousand_coins_3",
		"vz_android_rewarded_gems"
	};

	public static string[] AmazonAdColonyZones = new string[]
	{
		"vz_amazon_double_coins",
		"vz_amazon_thousand_coins_1",
		"vz_amazon_thousand_coins_2",
		"vz_amazon_thousand_coins_3",
		"vz_amazon_rewarded_gems"
	};

	public static string[] iOSAdColonyZones = new string[]
	{
		"vz_ios_double_coins",
		"vz_ios_thousand_coins_1",
		"vz_ios_thousand_coins_2",
		"vz_ios_thousand_coins_3",
		"vz_ios_rewarded_gems"
	};

	/// <summary>
	/// The zone name is the resurrection video string from GameConstants with "_vz" appended, so it
	/// follows that constant.
	/// </summary>
	public static string ResurrectionAdColonyZone = GameConstants.VideoStringRessurection + "_vz";

	/// <summary>
	/// The array order must match IAPType, because CreateInAppPurchases attaches each purchase
	/// handler by indexing with that enum's values.
	/// </summary>
	public static AVInAppPurchase[] InAppPurchases = CreateInAppPurchases();

	private static AVInAppPurchase[] CreateInAppPurchases()
	{
		// Coin texts use the "N0" format, so an amount of 25000 shows as "25,000 Coins" under an
		// English culture, while gem amounts are printed as plain numbers.
		AVInAppPurchase[] purchases = new AVInAppPurchase[]
		{
			new AVInAppPurchase(GameConstants.GemPack1Amount + " Gems"),
			new AVInAppPurchase(GameConstants.GemPack2Amount + " Gems"),
			new AVInAppPurchase(GameConstants.GemPack3Amount + " Gems"),
			new AVInAppPurchase(GameConstants.GemPack4Amount + " Gems"),
			new AVInAppPurchase(GameConstants.CoinPack1Amount.ToString("N0") + " Coins"),
			new AVInAppPurchase(GameConstants.CoinPack2Amount.ToString("N0") + " Coins"),
			new AVInAppPurchase(GameConstants.CoinPack3Amount.ToString("N0") + " Coins"),
			new AVInAppPurchase(GameConstants.CoinPack4Amount.ToString("N0") + " Coins"),
			new AVInAppPurchase(GameConstants.CoinPack5Amount.ToString("N0") + " Coins"),
			new AVInAppPurchase("Resource Pack")
		};

		purchases[(int)IAPType.GEM_PACK_1].OnBought += delegate() { AddGems(GameConstants.GemPack1Amount); };
		purchases[(int)IAPType.GEM_PACK_2].OnBought += delegate() { AddGems(GameConstants.GemPack2Amount); };
		purchases[(int)IAPType.GEM_PACK_3].OnBought += delegate() { AddGems(GameConstants.GemPack3Amount); };
		purchases[(int)IAPType.GEM_PACK_4].OnBought += delegate() { AddGems(GameConstants.GemPack4Amount); };
		purchases[(int)IAPType.COIN_PACK_1].OnBought += delegate() { AddCoins(GameConstants.CoinPack1Amount); };
		purchases[(int)IAPType.COIN_PACK_2].OnBought += delegate() { AddCoins(GameConstants.CoinPack2Amount); };
		purchases[(int)IAPType.COIN_PACK_3].OnBought += delegate() { AddCoins(GameConstants.CoinPack3Amount); };
		purchases[(int)IAPType.COIN_PACK_4].OnBought += delegate() { AddCoins(GameConstants.CoinPack4Amount); };
		purchases[(int)IAPType.COIN_PACK_5].OnBought += delegate() { AddCoins(GameConstants.CoinPack5Amount); };
		// The resource pack unlocks costume 0, the base character, of the character whose id is 5,
		// looked up through CharacterData.GetDataForID.
		purchases[(int)IAPType.RESOURCE_PACK].OnBought += delegate() { CharacterData.GetDataForID(5).Unlock(0); };

		return purchases;
	}

	/// <summary>
	/// Gems are added to the saved total first and then copied to the spendable amount, the reverse
	/// of AddCoins; both methods save straight away.
	/// </summary>
	private static void AddGems(int gems)
	{
		PlayerData.Gems += gems;
		GameData.GemsToSpend = PlayerData.Gems;
		PlayerData.SaveAll();
	}

	/// <summary>
	/// Coins are added to the spendable amount, and PlayerData.Coins is then overwritten with that
	/// figure before saving.
	/// </summary>
	private static void AddCoins(int coins)
	{
		GameData.CoinsToSpend += coins;
		PlayerData.Coins = GameData.CoinsToSpend;
		PlayerData.SaveAll();
	}
}
