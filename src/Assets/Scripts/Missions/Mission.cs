using UnityEngine;

/// <summary>
/// The one-star missions. Three of them are current (slots A, B and C); a completed one
/// earns its stars and its slot moves on to the next mission of the list.
/// Progress, the current missions and the stars are kept in PlayerPrefs.
/// </summary>
public class Mission
{
	public const int STARS_PER_RANK = 3;

	private const string CURRENT_MISSION_A = "MissionCurrentA";
	private const string CURRENT_MISSION_B = "MissionCurrentB";
	private const string CURRENT_MISSION_C = "MissionCurrentC";
	private const string TOTAL_STARS = "MissionStars";

	public static Mission[] OneStarMissions = new Mission[]
	{
		new Mission(0, MissionType.CollectCoins, 100, "Collect 100 coins"),
		new Mission(1, MissionType.RunDistance, 500, "Ride 500m"),
		new Mission(2, MissionType.GainPoints, 1000, "Score 1,000 points"),
		new Mission(3, MissionType.PurchaseAnItem, 1, "Buy an item in the shop"),
		new Mission(4, MissionType.DistanceWithBMX, 1000, "Ride 1,000m on the BMX"),
		new Mission(5, MissionType.PickupWithMagnet, 50, "Collect 50 coins with a magnet"),
		new Mission(6, MissionType.DistanceWithoutCoins, 200, "Ride 200m without collecting coins"),
		new Mission(7, MissionType.GainPointsWithMultiplier, 500, "Score 500 points with a score doubler"),
		new Mission(8, MissionType.PickupWithCoinMultiplier, 50, "Collect 50 coins with a coin multiplier"),
		new Mission(9, MissionType.DistanceWithoutPowerup, 1000, "Ride 1,000m without power-ups"),
		new Mission(10, MissionType.PickupWithGlider, 25, "Collect 25 coins with the glider"),
		new Mission(11, MissionType.DistanceWithChopper, 500, "Ride 500m on the chopper"),
		new Mission(12, MissionType.CollectCoins, 500, "Collect 500 coins"),
		new Mission(13, MissionType.RunDistance, 2000, "Ride 2,000m"),
		new Mission(14, MissionType.GainPoints, 10000, "Score 10,000 points")
	};

	public MissionType Type;
	public string Description;
	public float Goal;
	public int Stars = 1;

	private int m_ID;

	// the completed mission this one has just taken the slot of, until a tab shows it
	private Mission m_Replaced;

	public Mission(int id, MissionType type, float goal, string description)
	{
		m_ID = id;
		Type = type;
		Goal = goal;
		Description = description;
	}

	public float Progress
	{
		get
		{
			return PlayerPrefs.GetFloat("MissionProgress" + m_ID, 0f);
		}
		set
		{
			PlayerPrefs.SetFloat("MissionProgress" + m_ID, value);
		}
	}

	public bool Skip
	{
		get
		{
			return PlayerPrefs.GetInt("MissionSkip" + m_ID, 0) == 1;
		}
		set
		{
			PlayerPrefs.SetInt("MissionSkip" + m_ID, value ? 1 : 0);
		}
	}

	public bool IsComplete()
	{
		return Progress >= Goal;
	}

	// the completed mission this one replaced, once: the tab that shows this one shows that one complete first
	public Mission TakeReplaced()
	{
		Mission replaced = m_Replaced;
		m_Replaced = null;
		return replaced;
	}

	public static int CurrentMissionA
	{
		get
		{
			return PlayerPrefs.GetInt(CURRENT_MISSION_A, 0);
		}
		set
		{
			PlayerPrefs.SetInt(CURRENT_MISSION_A, value);
		}
	}

	public static int CurrentMissionB
	{
		get
		{
			return PlayerPrefs.GetInt(CURRENT_MISSION_B, 1);
		}
		set
		{
			PlayerPrefs.SetInt(CURRENT_MISSION_B, value);
		}
	}

	public static int CurrentMissionC
	{
		get
		{
			return PlayerPrefs.GetInt(CURRENT_MISSION_C, 2);
		}
		set
		{
			PlayerPrefs.SetInt(CURRENT_MISSION_C, value);
		}
	}

	public static int TotalStars
	{
		get
		{
			return PlayerPrefs.GetInt(TOTAL_STARS, 0);
		}
		set
		{
			PlayerPrefs.SetInt(TOTAL_STARS, value);
		}
	}

	public static int CurrentRank
	{
		get
		{
			return TotalStars / STARS_PER_RANK;
		}
	}

	public static int StarsInRank
	{
		get
		{
			return TotalStars % STARS_PER_RANK;
		}
	}

	// each rank adds one to the score multiplier
	public static int CurrentMultiplier
	{
		get
		{
			return CurrentRank;
		}
	}

	public static void AddProgressToMissions(MissionType type, float amount)
	{
		AddProgress(CurrentMissionA, type, amount);
		AddProgress(CurrentMissionB, type, amount);
		AddProgress(CurrentMissionC, type, amount);
	}

	private static void AddProgress(int index, MissionType type, float amount)
	{
		if (index >= OneStarMissions.Length)
		{
			return;
		}

		Mission mission = OneStarMissions[index];
		if (mission.Type == type && !mission.IsComplete())
		{
			mission.Progress = Mathf.Min(mission.Goal, mission.Progress + amount);
		}
	}

	/// <summary>
	/// Credits the stars of each completed current mission and moves its slot to the next
	/// mission of the list; a slot stays where it is once the list has run out.
	/// </summary>
	public static void UpdateCurrentMissionSet()
	{
		CurrentMissionA = NextMission(CurrentMissionA);
		CurrentMissionB = NextMission(CurrentMissionB);
		CurrentMissionC = NextMission(CurrentMissionC);
	}

	private static int NextMission(int current)
	{
		Mission mission = OneStarMissions[current];
		if (!mission.IsComplete())
		{
			return current;
		}

		if (PlayerPrefs.GetInt("MissionRewarded" + mission.m_ID, 0) == 0)
		{
			PlayerPrefs.SetInt("MissionRewarded" + mission.m_ID, 1);
			TotalStars += mission.Stars;
		}

		int next = CurrentMissionA;
		if (CurrentMissionB > next)
		{
			next = CurrentMissionB;
		}
		if (CurrentMissionC > next)
		{
			next = CurrentMissionC;
		}
		next++;

		if (next >= OneStarMissions.Length)
		{
			return current;
		}
		OneStarMissions[next].m_Replaced = mission;
		return next;
	}
}
