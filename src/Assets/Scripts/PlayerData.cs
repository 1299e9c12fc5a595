/*
 * Persists the player's progress, purchases and settings in PlayerPrefs through static properties,
 * most of which read or write storage on every access. The Secure helpers store values under a key
 * passed through AVUtility.ScrambleStringFlip, and they keep each int as a pair of entries that
 * must agree when read back. A few properties cache their value in a static field after the first
 * read. The Local fields copy the used-flags at type initialization, so the count of distinct
 * consumables or power-ups rises only once per kind. Some setters call PlayerPrefs.Save
 * themselves; the rest leave flushing to SaveAll or to Unity.
 */
using System;
using UnityEngine;

public class PlayerData
{
	private const string SAVED_NUMBER_OF_RUNS = "SAVEDNUMBEROFRUNS";
	
	public static int SavedNumberOfRuns
	{
		get
		{
			return PlayerPrefs.GetInt(SAVED_NUMBER_OF_RUNS, 0);
		}
		set
		{
			PlayerPrefs.SetInt(SAVED_NUMBER_OF_RUNS, value);
		}
	}
	
	/// <summary>
	/// The key includes the value returned by AVRatingsManager.Manager.GetVersion(), so a different
	/// version string reads a fresh entry. If that call throws, the getter reports 1 and the setter
	/// writes nothing.
	/// </summary>
	public static int ShownMonthlyPopup
    {
        get
        {
			try{
				return PlayerPrefs.GetInt("MonthlyPopup" + AVRatingsManager.Manager.GetVersion(), 0);
			}
			catch(Exception) {
				return 1;
			}
            
        }
        set
        {
			try{
            	PlayerPrefs.SetInt("MonthlyPopup" + AVRatingsManager.Manager.GetVersion(), value);
			}
			catch(Exception){}
        }
    }
	
	/// <summary>
	/// Flushes all pending PlayerPrefs writes, including those from setters that don't call Save
	/// themselves.
	/// </summary>
	public static void SaveAll()
	{
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Bools are stored as int 1 or 0 under the transformed key. Any stored value other than 1
	/// reads as false, and a missing key reads 0, which is also false.
	/// </summary>
	public static bool GetBoolSecure(string key)
	{
		return PlayerPrefs.GetInt(AVUtility.ScrambleStringFlip(key)) == 1;
	}
	
	public static bool GetBoolSecure(string key, bool defaultValue)
	{
		return PlayerPrefs.GetInt(AVUtility.ScrambleStringFlip(key), (defaultValue? 1 : 0)) == 1;
	}
	
	public static void SetBoolSecure(string key, bool value)
	{
		PlayerPrefs.SetInt(AVUtility.ScrambleStringFlip(key), (value? 1 : 0));
	}
	
	/// <summary>
	/// Reads the int from the transformed key, then checks it against the string kept under the
	/// plain key, which must equal the transformed text of that int. When the two entries disagree
	/// the result is 0, so a value changed in only one entry is discarded.
	/// </summary>
	public static int GetIntSecure(string key)
	{
		int value = PlayerPrefs.GetInt(AVUtility.ScrambleStringFlip(key));
		
        if (AVUtility.ScrambleStringFlip(value.ToString()) == PlayerPrefs.GetString(key))
		{
			return value;
		}
		
		return 0;
	}
	
	/// <summary>
	/// Runs the same check, but returns defaultValue instead of 0 when the pair disagrees.
	/// </summary>
	public static int GetIntSecure(string key, int defaultValue)
	{
		int value = PlayerPrefs.GetInt(AVUtility.ScrambleStringFlip(key));
		
        if (AVUtility.ScrambleStringFlip(value.ToString()) == PlayerPrefs.GetString(key))
		{
			return value;
		}
		
		return defaultValue;
	}
	
	/// <summary>
	/// Writes both halves of the pair that GetIntSecure checks. For SetIntSecure("GemValue", 25),
	/// the int 25 goes under the transformed key and the transformed text of "25" goes under
	/// "GemValue". Writing either entry any other way breaks the match.
	/// </summary>
	public static void SetIntSecure(string key, int value)
	{
		PlayerPrefs.SetInt(AVUtility.ScrambleStringFlip(key), value);
		PlayerPrefs.SetString(key, AVUtility.ScrambleStringFlip(value.ToString()));
	}
	
    /// <summary>
    /// Each of the four upgrades has the same seven price tiers.
    /// </summary>
    public static int[] MagnetPrices = {1000, 5000, 10000, 20000, 35000, 60000, 100000};
    public static int[] DoubleJumpPrices = {1000, 5000, 10000, 20000, 35000, 60000, 100000};
    public static int[] ScoreDoublerPrices = {1000, 5000, 10000, 20000, 35000, 60000, 100000};
    public static int[] GliderPrices = {1000, 5000, 10000, 20000, 35000, 60000, 100000};
	
	public static int ResurrectionPrice = 2000;
	public static int SuperBoostPrice = 2000;
	public static int MysteryCardPrice = 500;
    public static int HelmetPrice = 1000;
	public static int DeathRockePrice = 2000;
	
	public static int[] DailyRewards = {400, 800, 1200, 2000, -5};
	
	
	public static float[] TimeSlowLengths = {5, 6, 7, 8, 10, 12, 14, 16, 18, 20, 22};
	
	public static int[] SprintDistances = {100, 200, 300, 400, 500, 600, 700, 800, 900, 1000, 1100};
	public static int[] InvincibilityDistances = {100, 200, 300, 400, 500, 600, 700, 800, 900, 1000, 1100};
	
	public static float[] CoinMultiplierLengths = {5, 6, 7, 8, 10, 11, 12, 13, 14, 15, 16};
	
	public static float[] DoubleJumpLengths = {10, 11.5F, 13.5F, 16, 19, 22.5F, 26.5F, 32, 14, 15, 16};
	
	public static float[] MagnetLengths = {8, 9, 10.5F, 12.5F, 15, 18, 21.5F, 25.5F, 14, 15, 16};
	public static float[] GliderLengths = {3, 4, 5.5F, 7.5F, 10, 13, 16.5F, 20.5F};
	public static float[] ScoreDoublerLengths = {10, 11.5F, 13.5F, 16, 19, 22.5F, 26.5F, 32, 14, 15, 16};
	
	public static int[] TripleValueDistances = {100, 200, 300, 400, 500, 600, 700, 800, 900, 1000, 1100};
	
	public static int BoostDistance = 1000;
	public static int SuperBoostDistance = 2500;
	
	/// <summary>
	/// Cache state for CompletedTutorial: LoadedTutorial records whether compTut has been read from
	/// storage yet.
	/// </summary>
	private static bool LoadedTutorial = false;
	private static bool compTut = false;

    public const string FacebookSignedInKey = "SignInFB";
    public const string FacebookLikeKey = "liktK";
	public static int FacebookLiked
	{
		get
		{
			return PlayerPrefs.GetInt(FacebookLikeKey, 0);
		}
		set
		{
			PlayerPrefs.SetInt(FacebookLikeKey, value);
		}
	}
	
	public static int SignedInToFacebook
    {
        get
        {
            return PlayerPrefs.GetInt(FacebookSignedInKey, 0);
        }
        set
        {
            PlayerPrefs.SetInt(FacebookSignedInKey, value);
        }
    }
	
	/// <summary>
	/// Reads storage once and then returns compTut. The setter updates storage and the cache
	/// together, so after the first read, writes to the "CompTut" key made any other way are not
	/// seen.
	/// </summary>
	public static bool CompletedTutorial
    {
        get
        {
			if(LoadedTutorial == false)
			{
				LoadedTutorial = true;
				compTut = GetBoolSecure("CompTut", false);
			}
			
            return compTut;
		}
        set
        {
            SetBoolSecure("CompTut",  value);
			compTut = value;
        }
    }
	
	public static bool FirstTime
    { 
        get
        {
            return GetBoolSecure("FirstTime", false);
		} 
        set
        {
            SetBoolSecure("FirstTime",  value);
		}
    }
	
	
	public static int RunsDone
	{
		get
		{
			return PlayerPrefs.GetInt("RunsDone", 0);
		}
		set
		{
			PlayerPrefs.SetInt("RunsDone", value);
		}
	}
	
	/// <summary>
	/// Counts seconds since the Unix epoch in an int and returns true once more than 86400 seconds
	/// (24 hours) have passed since GemVideoWatched stored its time. A missing entry reads 0, so it
	/// returns true until the first video is recorded. The key string, trailing space included,
	/// must match the one in GemVideoWatched.
	/// </summary>
	public static bool CanShowGemVideo()
	{
		DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		
		int currentSeconds = (int)(DateTime.UtcNow - epoch).TotalSeconds;
		
		int lastChecked = PlayerPrefs.GetInt("TimeClickedVideo ", 0);
		
		if(currentSeconds - lastChecked > 86400)
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Records the current time in the same epoch-seconds form that CanShowGemVideo compares
	/// against.
	/// </summary>
	public static void GemVideoWatched()
	{
		DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		
		int currentSeconds = (int)(DateTime.UtcNow - epoch).TotalSeconds;
		
		PlayerPrefs.SetInt("TimeClickedVideo ", currentSeconds);
	}
	
	private const int MaxTimeBeforeFriendCheck = 100;
    private const int MinTimeBeforeFriendCheck = 10;
	
	/// <summary>
	/// These hold the last values read in TimeForFriendUpdate, which reloads them from PlayerPrefs
	/// on every call.
	/// </summary>
	private static int TimeUpdatedFriends = 0;
	private static int TimeBeforeNextFriendCheck = 0;
	
	/// <summary>
	/// This is not a pure query: when the wait has elapsed it stores the current time and a new
	/// random wait, so a second call right after returns false. With a stored time of 1000 and a
	/// wait of 30, a call at 1031 returns true and starts a new wait of 10 to 99 seconds, because
	/// Random.Range with ints excludes its upper bound. With nothing stored, the time reads 0 and
	/// the wait reads 10.
	/// </summary>
	public static bool TimeForFriendUpdate()
	{
		DateTime epoch =  new DateTime(1970,1,1,0,0,0, DateTimeKind.Utc);

		int currentSeconds = (int)(DateTime.UtcNow - epoch).TotalSeconds;
		
		TimeUpdatedFriends = PlayerPrefs.GetInt("TimeUpdatedFriends ", 0);
		TimeBeforeNextFriendCheck = PlayerPrefs.GetInt("TimeBeforeNextFriendCheck", MinTimeBeforeFriendCheck);
		
		if(currentSeconds - TimeUpdatedFriends > TimeBeforeNextFriendCheck)
		{
			PlayerPrefs.SetInt("TimeUpdatedFriends ", currentSeconds);
			PlayerPrefs.SetInt("TimeBeforeNextFriendCheck", UnityEngine.Random.Range(MinTimeBeforeFriendCheck, MaxTimeBeforeFriendCheck));
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Keeps one entry per friend id, keyed by appending the id to a fixed prefix.
	/// </summary>
	public static int LoadFacebookFriendRuns(string id)
	{
		return (PlayerPrefs.GetInt("FacebookFriend" + id, 0));
	}
	
	public static void SaveFacebookFriendRuns(string id, int amount)
	{
		PlayerPrefs.SetInt("FacebookFriend" + id, amount);
	}
	
	/// <summary>
	/// Uses TwitterLikeKey, which is declared at the end of the class; a const can be used before
	/// its declaration.
	/// </summary>
	public static int TwitterLiked
	{
		get
		{
			return PlayerPrefs.GetInt(TwitterLikeKey, 0);
		}
		set
		{
			PlayerPrefs.SetInt(TwitterLikeKey, value);
		}
	}
	
	/// <summary>
	/// The setter saves to disk immediately, unlike most setters here.
	/// </summary>
	public static bool BeenOnHill
    {
        get
        {
            return GetBoolSecure("BeenOnHill", false);
        } 
        set
        {
            SetBoolSecure("BeenOnHill",  value);
			
			PlayerPrefs.Save();
        }
    }
	
	public static bool Glided
    {
        get
        {
            return GetBoolSecure("Glided", false);
        } 
        set
        {
            SetBoolSecure("Glided",  value);
			
			PlayerPrefs.Save();
        }
    }
	
    public const string DoubleCoinsKey = "dblCoins";
	/// <summary>
	/// A secure pair that is saved immediately. GameData.ResetData treats only a value of 1 as
	/// owning the coin doubler, and a pair that fails the check reads 0.
	/// </summary>
	public static int CoinDoubler
	{
		get
		{
            return GetIntSecure(DoubleCoinsKey);
		}
        set
        {
            SetIntSecure(DoubleCoinsKey, value);

            PlayerPrefs.Save();
        }
	}
	
	public static int NumTimesPlayed
	{
		get
		{
			return PlayerPrefs.GetInt("TimesPlayed", 0);
		}
		set
		{
			PlayerPrefs.SetInt("TimesPlayed", value);
			PlayerPrefs.Save();
		}
	}
	
	public static int AskedToRate
	{
		get
		{
			return PlayerPrefs.GetInt("Rated", 0);
		}
		set
		{
			PlayerPrefs.SetInt("Rated", value);
		}
	}
	
	public static int DeathsSinceRateMe
	{
		get
		{
			return PlayerPrefs.GetInt("DeathsSinceRateMe", 0);
		}
		set
		{
			PlayerPrefs.SetInt("DeathsSinceRateMe", value);
		}
	}
	
	public static int GooglePlusPopup
    {
        get
        {
            return PlayerPrefs.GetInt("ShownPlusOne", 0);
        }
        set
        {
            PlayerPrefs.SetInt("ShownPlusOne", value);
        }
    }
	
	public const int ResurrectionGemPrice = 5;
	
	public static bool Revived
	{
		get
		{
			return GetBoolSecure("Revived", false);
		}
		set
		{
			SetBoolSecure("Revived",  value);
		}
	}
	
    private const float DefaultSensitivity = 0.5f;
    public static float Sensitivity
    {
        get
        {
            return PlayerPrefs.GetFloat("Sensitivity", DefaultSensitivity);
        }
        set
        {
            PlayerPrefs.SetFloat("Sensitivity", value);
        }
    }
	
    private const float DefaultMusicLevel = 1.0f;
    public static float Music
    {
        get
        {
            return PlayerPrefs.GetFloat("Music", DefaultMusicLevel);
        }
        set
        {
            PlayerPrefs.SetFloat("Music", value);
        }
    }
	
    private const float DefaultSoundLevel = 1.0f;
    public static float Sound
    {
        get
        {
            return PlayerPrefs.GetFloat("Sound", DefaultSoundLevel);
        }
        set
        {
            PlayerPrefs.SetFloat("Sound", value);
        }
    }
	
	public static int Tutorial
	{
		get
		{
			return PlayerPrefs.GetInt("Tutorial");
		}
		set
		{
			PlayerPrefs.SetInt("Tutorial", value);
		}
	}
	
	public static int Coins
	{
		get
		{
			return PlayerPrefs.GetInt("Coins", 0);
		}
		set
		{
			PlayerPrefs.SetInt("Coins", value);
		}
	}
	
	/// <summary>
	/// A secure pair; when its two entries disagree, the balance reads as 10, not 0.
	/// </summary>
	public static int Gems
    {
        get
        {
            return GetIntSecure("GemValue", 10);
        }
        set
        {
            SetIntSecure("GemValue", value);
        }
    }
	
	public static int FurthestDistance
	{
		get
		{
			return PlayerPrefs.GetInt("FurthestDistance");
		}
		set
		{
			PlayerPrefs.SetInt("FurthestDistance", value);
		}
	}
	
	public static int MostCoins
	{
		get
		{
			return PlayerPrefs.GetInt("MostCoins");
		}
		set
		{
			PlayerPrefs.SetInt("MostCoins", value);
		}
	}
	
	public static int TotalDistance
	{
		get
		{
			return PlayerPrefs.GetInt("TotalDistance");
		}
		set
		{
			PlayerPrefs.SetInt("TotalDistance", value);
		}
	}
	
	/// <summary>
	/// Stored as an int: the setter truncates, so 1234.9 is saved as 1234, and the getter returns
	/// that whole number as a float.
	/// </summary>
	public static float BestScore
	{
		get
		{
			return PlayerPrefs.GetInt("BestScore");
		}
		set
		{
			PlayerPrefs.SetInt("BestScore",(int)value);
		}
	}
	
	public static int TotalCoins
	{
		get
		{
			return PlayerPrefs.GetInt("TotalCoins");
		}
		set
		{
			PlayerPrefs.SetInt("TotalCoins", value);
		}
	}
	
	/// <summary>
	/// Session copies of the used-flags and the count, read from storage when the type is
	/// initialized. The used-flag setters below check these copies, not storage.
	/// </summary>
	public static bool LocalHelmet = HelmetUsed;
	public static bool LocalSuperBoost = SuperBoostUsed;
	public static bool LocalDeathRocket = DeathRocketUsed;
	public static int LocalNumDiffConsumablesUsed = NumDiffConsumablesUsed;
	
	/// <summary>
	/// Only a change to true that the session copy has not yet seen does anything: it raises
	/// NumDiffConsumablesUsed by one, then stores the flag. Setting false, or setting true a second
	/// time, changes nothing, so this property never clears the stored flag. Using a helmet and
	/// then a super boost from a fresh start takes the count from 0 to 1 to 2.
	/// </summary>
	public static bool HelmetUsed
	{
		get
		{
			return GetBoolSecure("HelmetUsed", false);
		}
		set
		{
			if(value == true && LocalHelmet == false)
			{
				NumDiffConsumablesUsed++;
				LocalHelmet = true;
				SetBoolSecure("HelmetUsed",  value);
			}
		}
	}
	
	/// <summary>
	/// Follows the same one-time rule as HelmetUsed.
	/// </summary>
	public static bool SuperBoostUsed
	{
		get
		{
			return GetBoolSecure("SuperBoostUsed", false);
		}
		set
		{
			if(value == true && LocalSuperBoost == false)
			{
				NumDiffConsumablesUsed++;
				LocalSuperBoost = true;
				SetBoolSecure("SuperBoostUsed",  value);
			}
		}
	}
	
	public static bool DeathRocketUsed
	{
		get
		{
			return GetBoolSecure("DeathRocketUsed", false);
		}
		set
		{
			if(value == true && LocalDeathRocket == false)
			{
				NumDiffConsumablesUsed++;
				LocalDeathRocket = true;
				SetBoolSecure("DeathRocketUsed",  value);
			}
		}
	}
	
	/// <summary>
	/// The setter keeps LocalNumDiffConsumablesUsed in step with storage; GameData's quantity
	/// setters compare that copy against 3. Increments start from the stored secure value, so a
	/// failed pair check restarts the count from 0.
	/// </summary>
	public static int NumDiffConsumablesUsed
	{
		get
		{
			return GetIntSecure("NumDiffConsumablesUsed");
		}
		set
		{
			LocalNumDiffConsumablesUsed = value;
			
			SetIntSecure("NumDiffConsumablesUsed", value);
		}
	}
	
	/// <summary>
	/// These copies follow the same pattern as the consumable copies above, for power-up pickups.
	/// </summary>
	public static bool LocalMagnet = PickedUpMagnet;
	public static bool LocalMult = PickedUpScoreMultiplier;
	public static bool LocalJetpack = PickedUpJetpack;
	public static int LocalNumDiffPowerupsUsed = NumDiffPowerupsUsed;
	
	/// <summary>
	/// Counts each kind of power-up once, as HelmetUsed does for consumables.
	/// </summary>
	public static bool PickedUpMagnet
	{
		get
		{
			return GetBoolSecure("PickedUpMagnet", false);
		}
		set
		{
			if(value == true && LocalMagnet == false)
			{
				NumDiffPowerupsUsed++;
				LocalMagnet = true;
				SetBoolSecure("PickedUpMagnet",  value);
			}
		}
	}
	
	public static bool PickedUpScoreMultiplier
	{
		get
		{
			return GetBoolSecure("PickedUpScoreMultiplier", false);
		}
		set
		{
			if(value == true && LocalMult == false)
			{
				NumDiffPowerupsUsed++;
				LocalMult = true;
				SetBoolSecure("PickedUpScoreMultiplier",  value);
			}
		}
	}
	
	public static bool PickedUpJetpack
	{
		get
		{
			return GetBoolSecure("PickedUpJetpack", false);
		}
		set
		{
			if(value == true && LocalJetpack == false)
			{
				NumDiffPowerupsUsed++;
				LocalJetpack = true;
				SetBoolSecure("PickedUpJetpack",  value);
			}
		}
	}
	
	/// <summary>
	/// The setter mirrors the value into LocalNumDiffPowerupsUsed, the same way
	/// NumDiffConsumablesUsed does.
	/// </summary>
	public static int NumDiffPowerupsUsed
	{
		get
		{
			return GetIntSecure("NumDiffPowerupsUsed");
		}
		set
		{
			LocalNumDiffPowerupsUsed = value;
			
			SetIntSecure("NumDiffPowerupsUsed", value);
		}
	}
	
	/// <summary>
	/// GameData.LoadSavedData reads this stored level into MagnetLevel at the start of each run.
	/// </summary>
	public static int Magnet
	{
		get
		{
			return PlayerPrefs.GetInt("Magnet");
		}
		set
		{
			PlayerPrefs.SetInt("Magnet", value);
		}
	}
	
	public static int Glider
	{
		get
		{
			return PlayerPrefs.GetInt("GliderLevel");
		}
		set
		{
			PlayerPrefs.SetInt("GliderLevel", value);
		}
	}
	
	public static int DoubleJump
	{
		get
		{
			return PlayerPrefs.GetInt("DoubleJump");
		}
		set
		{
			PlayerPrefs.SetInt("DoubleJump", value);
		}
	}
	
	public static int ScoreDoubler
	{
		get
		{
			return PlayerPrefs.GetInt("ScoreDoubler");
		}
		set
		{
			PlayerPrefs.SetInt("ScoreDoubler", value);
		}
	}
	
	
	/// <summary>
	/// -1 marks the cache as not yet loaded. The first read pulls the stored value, which is 0 when
	/// none exists, and the setter updates storage and cache together.
	/// </summary>
	private static int _CharacterSelected = -1;
	
	public static int CharacterSelected
	{
		get
		{
			if(_CharacterSelected == -1)
			{
				_CharacterSelected = PlayerPrefs.GetInt("CharacterSelected");
			}
			
			return _CharacterSelected;
		}
		set
		{
			PlayerPrefs.SetInt("CharacterSelected", value);
			
			_CharacterSelected = value;
		}
	}
	
	/// <summary>
	/// Uses the same lazy cache as CharacterSelected.
	/// </summary>
	private static int _CharacterCostumeSelected = -1;
	
	public static int CharacterCostumeSelected
	{
		get
		{
			if(_CharacterCostumeSelected == -1)
			{
				_CharacterCostumeSelected = PlayerPrefs.GetInt("CharacterCostumeSelected");
			}
			return _CharacterCostumeSelected;
		}
		set
		{
			PlayerPrefs.SetInt("CharacterCostumeSelected", value);
			
			_CharacterCostumeSelected = value;
		}
	}
	
	/// <summary>
	/// Uses the same lazy cache; GameData.AddDistanceToRun reads this selection to choose a bike
	/// distance mission.
	/// </summary>
	private static int _BikeSelected = -1;
	
	public static int BikeSelected
	{
		get
		{
			if(_BikeSelected == -1)
			{
				_BikeSelected = PlayerPrefs.GetInt("BikeSelected");
			}
			
			return _BikeSelected;
		}
		set
		{
			PlayerPrefs.SetInt("BikeSelected", value);
			_BikeSelected = value;
		}
	}
	
	private static int _GliderSelected = -1;
	
	public static int GliderSelected
	{
		get
		{
			if(_GliderSelected == -1)
			{
				_GliderSelected = PlayerPrefs.GetInt("GliderSelected");
			}
			
			return _GliderSelected;
		}
		set
		{
			PlayerPrefs.SetInt("GliderSelected", value);
			_GliderSelected = value;
		}
	}
	
	/// <summary>
	/// A missing entry reads as 6, and GameData.LoadSavedData copies this count into
	/// HelmetQuantity.
	/// </summary>
	public static int Helmet
	{
		get
		{
			return PlayerPrefs.GetInt("Helmet", 6);
		}
		set
		{
			PlayerPrefs.SetInt("Helmet", value);
		}
	}
	
	public static int DeathRocket
	{
		get
		{
			return PlayerPrefs.GetInt("DeathRocket");
		}
		set
		{
			PlayerPrefs.SetInt("DeathRocket", value);
		}
	}
	
	public static int SuperBoost
	{
		get
		{
			return PlayerPrefs.GetInt("SuperBoost");
		}
		set
		{
			PlayerPrefs.SetInt("SuperBoost", value);
		}
	}
	
	/// <summary>
	/// A secure pair that is flushed to disk on every set.
	/// </summary>
	public static int CoinSkinPack
    {
        get
        {
            return GetIntSecure("CoinSkinPack");
        }
        set
        {
			Debug.Log("Accessed");
            SetIntSecure("CoinSkinPack", value);
			
			PlayerPrefs.Save();
        }
    }
	
	/// <summary>
	/// Defaults to true, so the tag shows until something sets it to false.
	/// </summary>
	public static bool ShowingNewMissionTag
    {
        get
        {
            return GetBoolSecure("ShowingNewMissionTag", true);
        }
        set
        {
            SetBoolSecure("ShowingNewMissionTag",  value);
			
			PlayerPrefs.Save();
        }
    }
	
	public static bool ShowingNewDailyMissionTag
    {
        get
        {
            return GetBoolSecure("ShowingNewDailyMissionTag", true);
        }
        set
        {
            SetBoolSecure("ShowingNewDailyMissionTag",  value);
			
			PlayerPrefs.Save();
        }
    }
	
	/// <summary>
	/// A missing entry reads false, and every set is saved at once.
	/// </summary>
	public static bool PlayedBefore
    {
        get
        {
            return GetBoolSecure("FirstPlay", false);
        }
        set
        {
            SetBoolSecure("FirstPlay",  value);
			
			PlayerPrefs.Save();
        }
    }
	
	public const string TwitterLikeKey = "likfK";
}
