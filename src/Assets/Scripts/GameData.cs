 /*
  * Holds the game's shared run state in static fields that any script can read or write. A few
  * methods fold coins, distance and score into the run totals and pass the same amounts on to
  * Mission progress. LoadSavedData copies persisted values from PlayerData into memory. ResetData
  * calls it first and then zeroes the per-run counters, so each run starts from the stored upgrade
  * levels and consumable counts. The consumable quantity setters treat any decrease as a use and
  * report it back to PlayerData.
  */
 using UnityEngine;
using System.Collections.Generic;

 public static class GameData
{
	public const int VideoGemReward = 1;
	public const int VideoCoinReward = 1000;
	public const int TwitterReward = 750;
	public const int FacebookReward = 750;
	
	public const float CoinSpawnTime = 0.65f;
	public const float CELL_SIZE = GameConstants.CellSpacing / 2f; // half a cell either side of its centre
	public const float INSIDE_STREET_BUFFER = 2f;
	
	public static GameState GameState;
	
	public static Vector3 PlayerPosition;

    public static bool JustRun = false;

    public static bool CanUseHelmet = true;

    public static bool CanUpdateGlider = true;

    public static float BaseGlider = 5;

    public static bool WatchingVid = false;

    public static bool JustShownAd = false;

    public static int NumberOfRuns = 0;

    public static int SavedNumberOfRuns = 0;
	
	public static float TutorialSpeed = 1;

    public static int PowerupsCollected = 0;
	public static bool NotificationsEnabled = false;
	public static bool InCutscene = false;
	
	public static int CurrentBikeCostume = 0;
	public static int CurrentGliderCostume = 0;
	
	public static int CharacterUsedOnRun = 0;
	public static int BikeUsedOnRun = 0;
	public static int GliderUsedOnRun = 0;
	public static int CharacterCostumeUsedOnRun = 0;
	public static int BikeCostumeUsedOnRun = 0;
	
	public static float GliderPower = 0;
	
	public static bool ShouldDeathRocket = false;
	
	/// <summary>
	/// Copied once from GameConstants.VersionNumber when the class is first used; later assignments
	/// change only this copy.
	/// </summary>
	public static string VersionNumber = GameConstants.VersionNumber;
	
	public static bool SpawnFlightTiles = false;
	public static bool SpawnFlightTiles2 = false;
	/// <summary>
	/// These lists live for the whole session; ResetData clears neither of them.
	/// </summary>
	public static List<enCellType> TileForceSpawnList = new List<enCellType>();
	public static List<AVTile> TileSpawnList = new List<AVTile>();
    public static bool UsingDistanceCulling = true;
    public static int ChavTilesRemaining = 0;
    public static float ChavTimeUntilAvailable = 10f;
    public static int ChavsHit = 1;
	
	public static int ChavsSpawned = 0;
	public static int ChavsBashedOnRun = 0;
	
	public static int ChavsAboutToSpawn = 0;

    public static bool SpawnBoostTiles = false;
	
	public static enCellTheme CurrentTheme = enCellTheme.NewYork;
	public static enCellSubTheme CurrentSubTheme = enCellSubTheme.City;
	public static float ThemeChangeTimer = 30;
	
	public static float CameraZRotation = 0;
	
	private static int m_CoinsToSpend = 0;

    /// <summary>
    /// In-memory coin balance that LoadSavedData fills from PlayerData.Coins. The setter stores
    /// whatever it is given, negative values included.
    /// </summary>
    public static int CoinsToSpend
    {
        get { return GameData.m_CoinsToSpend; }
        set
        {
            if (GameData.m_CoinsToSpend > value)
            {
            }
            else if (value > GameData.m_CoinsToSpend && value > 9000)
            {
            }
            GameData.m_CoinsToSpend = value;
        }
    }

	public static int GemsToSpend = 0;
	
	public static int CoinsCollectedOnRun = 0;

    public static bool HasDoubleCoinsUpgrade = false;
	
	private static int m_HelmetQuantity = 0;
	
	public static float tileOffsetY = 0;
	
	private static int m_SuperBoostQuantity = 0;
	
	private static int m_DeathRocketQuantity = 0;
	
	public static int CoinsMostCollectedOnRun = 0;
	
	public static string CoinHUDString = string.Empty;
	
	/// <summary>
	/// Scales the raw coin count before anything else sees it: it is doubled when the upgrade is
	/// owned, then multiplied by CoinMultiplier. For example, 5 coins with the upgrade and
	/// CoinMultiplier 3 become 5 × 2 × 3 = 30, and that 30 is what goes into CoinsCollectedOnRun
	/// and into every mission below.
	/// </summary>
	public static void AddCoinsToRun(int coins)
	{
		if(HasDoubleCoinsUpgrade) 
		{
			coins *= 2;
		}
		
		coins *= CoinMultiplier;
		
		CoinsCollectedOnRun += coins;
		
		Mission.AddProgressToMissions(MissionType.CollectCoins, coins);
		
		if(GameData.MagnetTimeRemaining > 0)
		{
			Mission.AddProgressToMissions(MissionType.PickupWithMagnet, coins);
		}
		
		if(GameData.CoinMultiplierTimeRemaining > 0)
		{
			Mission.AddProgressToMissions(MissionType.PickupWithCoinMultiplier, coins);
		}
		
		// Glider missions count a pickup only if the player's state is Flying at that moment.
		if(GamePlayer.GamePlayerPlayerState == PlayerState.Flying)
		{
			Mission.AddProgressToMissions(MissionType.PickupWithGlider, coins);
		}
	}
	
	public static int CoinsSpawned = 0;
	public static int CoinsMissed = 0;
	
	public static int DistanceThisRun = 0;
	public static int DistanceMostRun = 0;
	public static int DistanceTotalRun = 0;
	
	public static float ScoreThisRun = 0;
	public static bool ScoreChanged = false;
	
	public static bool HitHighscore = false;
	
	public static int BestScore = 0;
	public static int BestScoreWeekly = 0;
	
	private static int InnerScoreMultiplier = 1;
	public static int PickupMultiplier = 1;
	public static int CoinMultiplier = 1;
	public static int ScoreCoinMultiplier = 0;
	
	public static bool GotMysteryBoxThisRun = false;
	
	public static int GliderLevel = 0;
	public static int MagnetLevel = 0;
	public static int DoubleJumpLevel = 0;
	public static int ScoreDoublerLevel = 0;
    public static bool CanUseResurrection = true;
	
	/// <summary>
	/// Adds distance unscaled, then credits the conditional missions. The two "without" missions
	/// stop counting once a single power-up or a single coin has been collected this run, because
	/// both checks read the run totals.
	/// </summary>
	public static void AddDistanceToRun(int dist)
	{
		DistanceThisRun += dist;
		
		Mission.AddProgressToMissions(MissionType.RunDistance, dist);
		
		if(PowerupsCollected <= 0)
		{
			Mission.AddProgressToMissions(MissionType.DistanceWithoutPowerup, dist);
		}
		
		if(CoinsCollectedOnRun <= 0)
		{
			Mission.AddProgressToMissions(MissionType.DistanceWithoutCoins, dist);
		}
		
		// Only bike indices 0 and 1 have distance missions; any other selection credits neither.
		if(PlayerData.BikeSelected == 0)
		{
			Mission.AddProgressToMissions(MissionType.DistanceWithBMX, dist);
		}
		else if(PlayerData.BikeSelected == 1)
		{
			Mission.AddProgressToMissions(MissionType.DistanceWithChopper, dist);
		}
	}
	
	/// <summary>
	/// Sets ScoreChanged, which nothing in this class clears, so it stays true until other code
	/// resets it.
	/// </summary>
	public static void AddScoreToRun(float score)
	{
		ScoreChanged = true;
		ScoreThisRun += score;
		Mission.AddProgressToMissions(MissionType.GainPoints, score);
		
		if(ScoreMultiplierTimeRemaining > 0)
		{
			Mission.AddProgressToMissions(MissionType.GainPointsWithMultiplier, score);
		}
	}
	
	/// <summary>
	/// Returns the base multiplier plus the mission bonus, times PickupMultiplier, so the value
	/// read back differs from the value set. With InnerScoreMultiplier 1, Mission.CurrentMultiplier
	/// 3 and PickupMultiplier 2 it returns (1 + 3) × 2 = 8. The setter replaces only the base part.
	/// </summary>
	public static int ScoreMultiplier
	{
		get
		{
            return (InnerScoreMultiplier + Mission.CurrentMultiplier) * PickupMultiplier;
		}
		set
		{
			InnerScoreMultiplier = value;
		}
	}
	
	/// <summary>
	/// The same sum without the PickupMultiplier factor, which gives 4 in the example above. Both
	/// setters write the same base field.
	/// </summary>
	public static int ScoreMultiplierNoDouble
	{
		get
		{
            return InnerScoreMultiplier + Mission.CurrentMultiplier;
		}
		set
		{
			InnerScoreMultiplier = value;
		}
	}
	
	public static bool IsSuperBoosting = false;
	
	public static bool IsInvincible = false;
	
	public static bool IsSprinting = false;
	
	public static int HelmetQuantity
	{
		get
		{
			return m_HelmetQuantity;
		}
		set
		{
			// Any lower value counts as one use, however large the drop. It logs an analytics
			// event, marks the helmet as used in PlayerData, and raises the distinct-consumable
			// count from 3 to 4. The HelmetUsed assignment may raise that count first, so reaching
			// 3 through this helmet also ends at 4. LoadSavedData assigns through this setter, so
			// loading a stored count below the in-memory one also counts as a use.
			if(value < m_HelmetQuantity)
			{
				GoogleAnalytics.Instance.LogEvent("Boost", "Used", "Helmet", 1);
				
				PlayerData.HelmetUsed = true;
				if(PlayerData.LocalNumDiffConsumablesUsed == 3)
				{
					Debug.Log("FEED");
					PlayerData.NumDiffConsumablesUsed = 4;
				}
			}
			
			m_HelmetQuantity = value;
		}
	}
	
	public static int SuperBoostQuantity
	{
		get
		{
			return m_SuperBoostQuantity;
		}
		set
		{
			// Follows the same rule as HelmetQuantity, for the super boost.
			if(value < m_SuperBoostQuantity)
			{
				GoogleAnalytics.Instance.LogEvent("Boost", "Used", "Helicopter", 1);
				
				PlayerData.SuperBoostUsed = true;
				if(PlayerData.LocalNumDiffConsumablesUsed == 3)
				{
					Debug.Log("FEED");
					PlayerData.NumDiffConsumablesUsed = 4;
				}
			}
			
			m_SuperBoostQuantity = value;
		}
	}
	
	public static int DeathRocketQuantity
	{
		get
		{
			return m_DeathRocketQuantity;
		}
		set
		{
			// Follows the same rule again, except that the used flag is set before the analytics
			// event is logged.
			if(value < m_DeathRocketQuantity)
			{
				PlayerData.DeathRocketUsed = true;
				GoogleAnalytics.Instance.LogEvent("Boost", "Used", "Death Rocket", 1);
				if(PlayerData.LocalNumDiffConsumablesUsed == 3)
				{
					PlayerData.NumDiffConsumablesUsed = 4;
				}
			}
			
			m_DeathRocketQuantity = value;
		}
	}
	
	
	public static bool IsResurrectionActive = false;
	
	public static bool IsSuperResurrectionActive = false;
	
	public static float ResurrectionTimeLeft = 0;
	public static float ResurrectionCooldownLeft = 0;
	
	public static int BoughtResurrectionsThisRun = 0;
	
	public static float OptionSensitivity = 0;
	public static float OptionMusicVolume = 0;
	public static float OptionSoundVolume = 0;
	
	public static bool MovingBackBarDown = false;
	
	public static string DeathReason = string.Empty;
	
	/// <summary>
	/// Overwrites the in-memory levels, quantities, CoinsToSpend and BestScore with the stored
	/// values, so any unsaved in-memory changes to them are lost. BestScore is stored as an int, so
	/// the cast loses nothing.
	/// </summary>
	public static void LoadSavedData()
	{
		SavedNumberOfRuns = PlayerData.SavedNumberOfRuns;
		MagnetLevel = PlayerData.Magnet;
		DoubleJumpLevel = PlayerData.DoubleJump;
		ScoreDoublerLevel = PlayerData.ScoreDoubler;
		GliderLevel = PlayerData.Glider;
		HelmetQuantity = PlayerData.Helmet;
		SuperBoostQuantity = PlayerData.SuperBoost;
		DeathRocketQuantity = PlayerData.DeathRocket;
		CoinsToSpend = PlayerData.Coins;
		BestScore = (int)PlayerData.BestScore;
	}
	
	public static bool HasSeenDeathScreenThisRun = false;
	
	public static bool HasPostedToFacebook = false;
	public static bool HasPostedToTwitter = false;
	
	/// <summary>
	/// LoadSavedData runs first so each run starts from the stored levels and quantities; the
	/// assignments after it reset per-run state only. PickupMultiplier, CoinMultiplier, the
	/// power-up timers, GemsToSpend and the tile lists are left as they are.
	/// </summary>
	public static void ResetData()
	{
		GameData.InCutscene = false;
		LoadSavedData();
		HitHighscore = false;
		ScoreThisRun = 0;
		ScoreCoinMultiplier = 0;
		// Resets to 1, not 0, which matches its field initializer.
		ChavsHit = 1;
		CoinsCollectedOnRun = 0;
		// Keeps the HUD text in step with CoinsCollectedOnRun, which was zeroed above.
		CoinHUDString = "0";
		ChavsSpawned = 0;
		ChavsAboutToSpawn = 0;
		ChavsBashedOnRun = 0;
		CoinsSpawned = 0;
		CoinsMissed = 0;
		ResurrectionsThisRun = 0;
		BoughtResurrectionsThisRun = 0;
        PowerupsCollected = 0;
		HasPostedToFacebook = false;
		HasPostedToTwitter = false;
		HasSeenDeathScreenThisRun = false;
        // Only a stored value of exactly 1 turns doubling on; 0 or any other value leaves coins
        // unscaled in AddCoinsToRun.
        HasDoubleCoinsUpgrade = PlayerData.CoinDoubler == 1;

		PlayerRunSpeed = GameConstants.MinSpeed;
		PlayerSpawnSpeed = 0.4f;
		MysteryBoxChance = 0;
		DistanceThisRun = 0;
		ResurrectionCooldownLeft = 4;
		
		tileOffsetY = 0;
		
		SpawnFlightTiles = false;
		SpawnFlightTiles2 = false;
        SpawnBoostTiles = false;
	}

	public static stCell PlayerCurrentCell;
	
	public static float PlayerTimer = 0;
	public static float PlayerRunSpeed = GameConstants.MinSpeed;
	public static float MysteryBoxChance = 0;
	public static float PlayerSpawnSpeed = 0.4f;
	public static float HelmetTimeRemaining = 30;
	
	/// <summary>
	/// The large negative starting values keep the "&gt; 0" checks in AddCoinsToRun and
	/// AddScoreToRun false until a power-up sets a positive time.
	/// </summary>
	public static float MagnetTimeRemaining = -10000;
	public static float CoinMultiplierTimeRemaining = -10000;
	public static float ScoreMultiplierTimeRemaining = -10000;
	public static float DoubleJumpTimeRemaining = -1000;
	
	public static float ResurrectionTime = 0f;
	public static int ResurrectionsThisRun = 0;
	
	public static float HelicopterMod = 1f;
	public static float UpdateTimeMultiplier = 1f;
	
	public static bool IsPaused = false;
	
	public static bool DebuggingCamera = false;
}
