/*
 * Each instance adds itself to a shared list when it is constructed, and the static constructor
 * builds the full roster once, keeping three entries in named fields. Unlocks are stored per
 * costume through PlayerData's secure int keys, with 1 meaning unlocked, and GetDataForID finds an
 * entry by id with a linear search.
 */
using System.Collections.Generic;

// The playable characters (ids of BMXCharacterBikeIds.Characters) and their unlocks, the twin of BikeData.
public class CharacterData
{
	/// <summary>
	/// Filled by the instance constructor; the static constructor runs before any static member is
	/// used, so the list is complete by the time GetDataForID reads it.
	/// </summary>
	private static List<CharacterData> m_DataList;

	public static CharacterData Monkey;
	public static CharacterData Sasha;
	public static CharacterData Corey;

	public string Name; // The player name of the character
	public string UnlockKey; // The key used for PlayerPrefs that states if the character is unlocked or not.
	public int CharacterId;

	public CharacterData()
	{
		if (m_DataList == null)
		{
			m_DataList = new List<CharacterData>();
		}
		// Contains compares references here, so this only stops the same object being added twice;
		// two entries with the same id would both stay, and GetDataForID would return the first.
		if (!m_DataList.Contains(this))
		{
			m_DataList.Add(this);
		}
	}

	public bool IsUnlocked(int costume)
	{
		return PlayerData.GetIntSecure(GetCostumeKey(costume)) == 1;
	}

	public void Unlock(int costume)
	{
		PlayerData.SetIntSecure(GetCostumeKey(costume), 1);
	}

	/// <summary>
	/// Unlock alone does not call SaveAll; this method does, after also selecting the character and
	/// the costume.
	/// </summary>
	public void UnlockAndSelect(int costume)
	{
		Unlock(costume);
		PlayerData.CharacterSelected = CharacterId;
		PlayerData.CharacterCostumeSelected = costume;
		PlayerData.SaveAll();
	}

	// Costume 0 is the character itself; each other costume has its own key.
	private string GetCostumeKey(int costume)
	{
		if (costume == 0)
		{
			return UnlockKey;
		}
		// Example: costume 2 with the UnlockKey "CharacterSamUnlocked" uses the key
		// "CharacterSamUnlockedCostume2".
		return UnlockKey + "Costume" + costume;
	}

	public static CharacterData GetDataForID(int ID)
	{
		foreach (CharacterData data in m_DataList)
		{
			if (data.CharacterId == ID)
			{
				return data;
			}
		}
		return null;
	}

	static CharacterData()
	{
		// Object initializers set the fields after the constructor has already added the object,
		// so the entries in the list still get their names, keys and ids.
		new CharacterData()
		{
			Name = "Max",
			UnlockKey = "CharacterBoyUnlocked",
			CharacterId = (int)BMXCharacterBikeIds.Characters.BMX_BOY
		};
		new CharacterData()
		{
			Name = "Leon",
			UnlockKey = "CharacterEricUnlocked",
			CharacterId = (int)BMXCharacterBikeIds.Characters.ERIC
		};
		new CharacterData()
		{
			Name = "Josh",
			UnlockKey = "CharacterTrendyUnlocked",
			CharacterId = (int)BMXCharacterBikeIds.Characters.TRENDY_BOY
		};
		new CharacterData()
		{
			Name = "Amy",
			UnlockKey = "CharacterGirlUnlocked",
			CharacterId = (int)BMXCharacterBikeIds.Characters.BMX_GIRL
		};
		new CharacterData()
		{
			Name = "Ninja",
			UnlockKey = "CharacterNinjaUnlocked",
			CharacterId = (int)BMXCharacterBikeIds.Characters.NINJA
		};
		new CharacterData()
		{
			Name = "Johnny",
			UnlockKey = "CharacterJohnnyUnlocked",
			CharacterId = (int)BMXCharacterBikeIds.Characters.DAREDEVIL
		};
		new CharacterData()
		{
			Name = "Charlie",
			UnlockKey = "CharacterCheetahUnlocked",
			CharacterId = (int)BMXCharacterBikeIds.Characters.CHEETAH
		};
		new CharacterData()
		{
			Name = "Roboy",
			UnlockKey = "CharacterRobotUnlocked",
			CharacterId = (int)BMXCharacterBikeIds.Characters.ROBOT
		};
		new CharacterData()
		{
			Name = "Sam",
			UnlockKey = "CharacterSamUnlocked",
			CharacterId = (int)BMXCharacterBikeIds.Characters.SAM
		};
		Monkey = new CharacterData()
		{
			Name = "Bubbles",
			UnlockKey = "CharacterMonkeyUnlocked",
			CharacterId = (int)BMXCharacterBikeIds.Characters.MONKEY
		};
		Sasha = new CharacterData()
		{
			Name = "Sasha",
			UnlockKey = "CharacterSashaUnlocked",
			CharacterId = (int)BMXCharacterBikeIds.Characters.ERICA
		};
		Corey = new CharacterData()
		{
			Name = "Corey",
			UnlockKey = "CharacterCoreyUnlocked",
			CharacterId = (int)BMXCharacterBikeIds.Characters.COREY
		};
		new CharacterData()
		{
			Name = "Super Hero",
			UnlockKey = "CharacterSuperHeroUnlocked",
			CharacterId = (int)BMXCharacterBikeIds.Characters.SUPERHERO
		};
	}
}
