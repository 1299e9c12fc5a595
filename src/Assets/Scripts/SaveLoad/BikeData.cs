/*
 * Describes each purchasable bike and tracks whether it is unlocked and selected. Every
 * constructed BikeData adds itself to the static BikeDataList, and the static constructor builds
 * the thirteen bikes held in the named static fields, so the list is filled as soon as the class
 * is first used. Unlock state lives under each bike's UnlockKey, in PlayerPrefs or through
 * PlayerData's secure calls depending on the private save type. The selected bike is
 * PlayerData.BikeSelected matched against CharacterId. The static lookups scan BikeDataList in
 * registration order and return the first match.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BikeData
{
    /// <summary>
    /// Picks where unlock flags are stored: Unsecure uses PlayerPrefs directly, BasicScramble goes
    /// through PlayerData's secure int calls.
    /// </summary>
    public enum SaveType
    {
        Unsecure,
        BasicScramble
    }
    
    /// <summary>
    /// Private, so only initializers inside this class can change it; every bike built in the
    /// static constructor sets BasicScramble, while any other instance keeps Unsecure.
    /// </summary>
    SaveType m_SaveType = SaveType.Unsecure;
    
    #region Bike Variables

    /// <summary>
    /// Has no initializer, so it stays null until the first constructor call creates it.
    /// </summary>
    public static List<BikeData> BikeDataList;

    public static BikeData BoyBike;
    public static BikeData GirlBike;
	public static BikeData EricBike;
	public static BikeData TrendyBike;
    public static BikeData CheetahBike;
    public static BikeData DaredevilBike;
    public static BikeData NinjaBike;
    public static BikeData RobotBike;
    public static BikeData MonkeyBike;
    public static BikeData SamBike;
    public static BikeData SashaBike;
    public static BikeData SuperHeroBike;
    public static BikeData CoreyBike;

    public int PosOnBar;
    public int Price;

    public bool IsFree = false;
    public bool IsSpecial = false;
    public bool IsPermaLocked = false;
    public bool IsMobileExclusive = false;
    public bool IsMonthlyCollectable = false;
    public bool UseWingRotationOverride;
    public bool UsingV2AnimationNames;
    public DateTime CollectableCutoffDate = new DateTime();

    public string Name; // The player name of the bike
    public string PrefabName; // Used for the GameStore Label that is unlocking the bike.
    public string Description;
    public string UnlockKey; // The key used for PlayerPrefsen that states if the off is unlocked or not.

    public string ResourcePath; // Holds a path in the Resources folder to load the character
    public string ResourcePathIdle; // Holds the path in the Resources folder to load the character's idle animation

    public int CharacterId;

    public Vector3 BasePositionOffset;

    public GameObject GameObjectData; // holds the gameobject for displaying on the garage

    #endregion

    /// <summary>
    /// Free bikes count as unlocked without reading storage. Otherwise the stored int must be
    /// exactly 1, and PlayerPrefs.GetInt returns 0 for a key never written, so such a bike reads as
    /// locked.
    /// </summary>
    public bool IsUnlocked
    {
        get
        {
            if (IsFree)
            {
                return true;
            }
            if (m_SaveType == SaveType.Unsecure)
            {
                return PlayerPrefs.GetInt(UnlockKey) == 1 ? true : false;
            }
            else
            {
                return PlayerData.GetIntSecure(UnlockKey) == 1 ? true : false;
            }
        }
    }

    public bool IsEquipped
    {
        get
        {
            return PlayerData.BikeSelected == CharacterId ? true : false;
        }
    }

    public UISprite UnlockedSprite;

    /// <summary>
    /// Runs before any object-initializer values are set, so a bike is registered with default
    /// fields and filled in afterwards. The list holds the reference, so lookups see the later
    /// values.
    /// </summary>
    public BikeData()
    {
        if (BikeData.BikeDataList == null)
        {
            BikeData.BikeDataList = new List<BikeData>();
        }
        if (!BikeData.BikeDataList.Contains(this))
        {
            BikeData.BikeDataList.Add(this);
        }
    }

    /// <summary>
    /// Unlock must come first: SetAsSelected only selects a bike whose IsUnlocked is true, so
    /// reversing the calls would leave a locked bike unselected.
    /// </summary>
    public void UnlockAndSelect()
    {
        Unlock();
        SetAsSelected();
    }

    public void Unlock()
    {
        if (m_SaveType == SaveType.Unsecure)
        {
            PlayerPrefs.SetInt(UnlockKey, 1);
        }
        else
        {
            PlayerData.SetIntSecure(UnlockKey, 1);
        }
    }

    /// <summary>
    /// Ignored for a locked bike; otherwise the choice is saved at once with PlayerData.SaveAll.
    /// </summary>
    public void SetAsSelected()
    {
        if (IsUnlocked)
        {
            PlayerData.BikeSelected = CharacterId;
            PlayerData.SaveAll();
        }
    }

    /// <summary>
    /// Both show and hide do nothing when no GameObject has been assigned.
    /// </summary>
    public void ShowGameObject()
    {
        if (GameObjectData != null)
        {
            GameObjectData.SetActive(true);
        }
    }

    public void HideGameObject()
    {
        if (GameObjectData != null)
        {
            GameObjectData.SetActive(false);
        }
    }

    /// <summary>
    /// Throws when no bike has the id, while GetDataForID returns null for the same search. With
    /// the static bikes, id 0 returns BoyBike, the only one whose CharacterId is left at its
    /// default of 0.
    /// </summary>
    public static BikeData GetDataForType(int type)
    {
        foreach (var data in BikeDataList)
        {
            if (data.CharacterId == type)
            {
                return data;
            }
        }
        throw new Exception("AGCharacterData.GetDataForType Exception: " + type);
    }
    public static BikeData GetDataForID(int ID)
    {
        foreach (var data in BikeDataList)
        {
            if (data.CharacterId == ID)
            {
                return data;
            }
        }
        return null;
    }
    /// <summary>
    /// Matches the player-facing Name exactly, case included, and returns null when absent.
    /// </summary>
    public static BikeData GetDataForName(string name)
    {
        foreach (var data in BikeDataList)
        {
            if (data.Name == name)
            {
                return data;
            }
        }
        return null;
    }
    /// <summary>
    /// Returns -1 when no bike has the id; a bike whose Price was never set, such as SuperHeroBike,
    /// returns 0.
    /// </summary>
    public static int GetPriceForType(int type)
    {
        foreach (var data in BikeDataList)
        {
            if (data.CharacterId == type)
            {
                return data.Price;
            }
        }
        return -1;
    }

    /// <summary>
    /// Returns false for an unknown id; none of the bikes built in the static constructor sets
    /// IsSpecial, so each of them also yields false.
    /// </summary>
    public static bool GetIsSpecialCostume(int type)
    {
        foreach (var data in BikeDataList)
        {
            if (data.CharacterId == type)
            {
                return data.IsSpecial;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns a fixed eight bikes in this order, independent of PosOnBar and of BikeDataList; the
    /// other five static bikes are not included.
    /// </summary>
    public static BikeData[] GetOrderedBikes()
    {
        List<BikeData> data = new List<BikeData>();
        data.Add(BikeData.BoyBike);
        data.Add(BikeData.GirlBike);
        data.Add(BikeData.EricBike);
        data.Add(BikeData.TrendyBike);
        data.Add(BikeData.CheetahBike);
        data.Add(BikeData.DaredevilBike);
        data.Add(BikeData.NinjaBike);
        data.Add(BikeData.RobotBike);

        return data.ToArray();
    }

    /// <summary>
    /// Registration order in BikeDataList follows these assignments, and the first-match lookups
    /// scan in that order. Fields left unset keep defaults: BoyBike has CharacterId 0, MonkeyBike
    /// and SuperHeroBike have PosOnBar 0, and SuperHeroBike has Price 0.
    /// </summary>
    static BikeData()
    {

        BoyBike = new BikeData()
        {
            Price = 30000,
            Name = "Peace",
            PosOnBar = 2,
            PrefabName = "Max's Bike",
            Description = "Its a boys bike!",
            UnlockKey = "BikeBoyUnlocked",
			m_SaveType = SaveType.BasicScramble
        };

        CheetahBike = new BikeData()
        {
            Price = 150000,
            PosOnBar = 9,
            Name = "Wild",
            PrefabName = "Charlies's Bike",
            Description = "Its a cheetahs bike!",
            UnlockKey = "BikeCheetahUnlocked",
            CharacterId = 4,
			m_SaveType = SaveType.BasicScramble
        };
        CoreyBike = new BikeData()
        {
            Price = 10000,
            Name = "Greyskull",
            PosOnBar = 2,
            PrefabName = "Coreys's Bike",
            Description = "Its a Corey bike!",
            UnlockKey = "BikeCoreyUnlocked",
            CharacterId = 11,
            m_SaveType = SaveType.BasicScramble
        };
        DaredevilBike = new BikeData()
        {
            PosOnBar = 4,
            Price = 125000,
            Name = "Risky Rider",
            PrefabName = "Johnny's Bike",
            Description = "Its a Johnny bike!",
            UnlockKey = "BikeJohnnyUnlocked",
            CharacterId = 5,
			m_SaveType = SaveType.BasicScramble
        };
        EricBike = new BikeData()
        {
            Price = 10000,
            Name = "Turbine",
            PosOnBar = 1,
            PrefabName = "Leon's Bike",
            Description = "Its a Leon bike!",
            UnlockKey = "BikeEricUnlocked",
            CharacterId = 1,
			m_SaveType = SaveType.BasicScramble
        };
        GirlBike = new BikeData()
        {
            Price = 10000,
            Name = "Envy",
            PosOnBar = 4,
            PrefabName = "Amy's Bike",
            Description = "Its a girls bike!",
            UnlockKey = "BikeGirlUnlocked",
            CharacterId = 2,
			m_SaveType = SaveType.BasicScramble
        };
        MonkeyBike = new BikeData()
        {
            Price = 10000,
            Name = "Chimpizza",
            PrefabName = "Monkeys's Bike",
            Description = "Its a Monkey bike!",
            UnlockKey = "BikeMonkeyUnlocked",
            CharacterId = 9,
			m_SaveType = SaveType.BasicScramble
        };
        NinjaBike = new BikeData()
        {
            Price = 325000,
            PosOnBar = 5,
            Name = "Storm",
            PrefabName = "Ninja's Bike",
            Description = "Its a Ninja bike!",
            UnlockKey = "BikeNinjaUnlocked",
            CharacterId = 3,
			m_SaveType = SaveType.BasicScramble
        };
        RobotBike = new BikeData()
        {
            Price = 15000,
            PosOnBar = 11,
            Name = "Bolt",
            PrefabName = "Roboys's Bike",
            Description = "Its a robots bike!",
            UnlockKey = "BikeRobotUnlocked",
            CharacterId = 7,
			m_SaveType = SaveType.BasicScramble
        };
        SamBike = new BikeData()
        {
            Price = 100000,
            PosOnBar = 8,
            Name = "Raider",
            PrefabName = "sams's Bike",
            Description = "Its a sams bike!",
            UnlockKey = "BikeSamUnlock",
            CharacterId = 8,
			m_SaveType = SaveType.BasicScramble
        };
        SashaBike = new BikeData()
        {
            Price = 10000,
            Name = "Diva",
            PosOnBar = 1,
            PrefabName = "Sashas's Bike",
            Description = "Its a Sasha bike!",
            UnlockKey = "BikeSashaUnlocked",
            CharacterId = 10,
			m_SaveType = SaveType.BasicScramble
        };
        SuperHeroBike = new BikeData()
        {
            Name = "Super Bike",
            PrefabName = "Super Heroe's Bike",
            Description = "Its a superheroes bike!",
            UnlockKey = "BikeSuperHeroUnlocked",
            CharacterId = 12,
			m_SaveType = SaveType.BasicScramble
        };
        TrendyBike = new BikeData()
        {
            Price = 60000,
            Name = "Force",
            PosOnBar = 3,
            PrefabName = "Josh's Bike",
            Description = "Its a Josh bike!",
            UnlockKey = "BikeTrendyUnlocked",
            CharacterId = 6,
			m_SaveType = SaveType.BasicScramble
        };
    }
}
