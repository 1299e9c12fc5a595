/*
 * Pairs a token with a weight and reports a weight of zero once the token can no longer be
 * received, so weighted picks skip it.
 */
using UnityEngine;

public class TokenRewards : WeightedInterface 
{
	private float chance;
	public Tokens token;
	
	public TokenRewards(Tokens token, float chance)
	{
		this.chance = chance;
		this.token = token;
	}
	
	public float Chance
	{
		get 
		{
			return GetChance();
		}
		set 
		{ 
			chance = value;
		}
	}
	
	private float GetChance()
	{
		if (token.CanReceive)
		{
			return chance;
		}
		return 0f;
	}
}
