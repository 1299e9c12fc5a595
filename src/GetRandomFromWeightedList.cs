/*
 * Picks an item with probability proportional to its Chance.
 */
using UnityEngine;



public class GetRandomFromWeightedList
{
	public GetRandomFromWeightedList()
	{
	}
	
	public static WeightedInterface GetRandomItem(WeightedInterface[] list)
	{
		float totalWeight = GetTotalWeight(list);
		
		float chance = Random.Range(0f, totalWeight);
		
		// Returned if the walk never lands inside a weight, as when every weight is zero; an empty
		// array throws here.
		WeightedInterface randomChanceWeighting = list[list.Length - 1];
		
		foreach (WeightedInterface chanceWeighting in list)
		{			
			// Weights 1 and 3 with a draw of 2.5: 2.5 is not below 1, leaving 1.5, which is below
			// 3, so the second item is chosen.
			if (chance < chanceWeighting.Chance)
			{
				randomChanceWeighting = chanceWeighting;
				break;
			}
			else
			{
				chance -= chanceWeighting.Chance;       
			}
		}
		
		return randomChanceWeighting;
	}
	
	
	private static float GetTotalWeight(WeightedInterface[] list)
	{
		float totalWeight = 0f;
		
		foreach(WeightedInterface chanceWeighting in list)
		{
			totalWeight += chanceWeighting.Chance;  
		}
		
		return totalWeight;
	}
	

}
