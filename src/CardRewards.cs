/*
 * Pairs a reward kind with a float chance that is stored as given, with no range check, and can be
 * read or replaced later through the Chance property.
 */
using UnityEngine;

public class CardRewards : WeightedInterface
{
	public enum RewardType
	{
		coins250k,
		coins10k,
		coins5k,
		coins2k,
		coins1k,
		coins500,
		coins400,
		coins300,
		coins200,
		gems5,
		gems2,
		gems1,
		headStart5,
		headStart3,
		headStart1,
		bonusBlast5,
		bonusBlast3,
		bonusBlast1,
		helmets10,
		helmets5,
		helmets3,
		helmets2,
		helmets1,
		characterToken
	}

	public RewardType Reward;

	private float chance;

	public CardRewards(RewardType rewardType, float chance)
	{
		this.chance = chance;
		this.Reward = rewardType;
	}
	
	public float Chance
	{
		get {return chance;}
		set { chance = value;}
	}
}
