/*
 * Picks a random card reward by weight from one of two tables: the one that includes
 * characterToken while any character or bike token can still be received, otherwise the one
 * without it. Each table's weights add up to 100, so a weight reads as a percentage. Token rewards
 * are drawn separately from their own table, where a token's weight becomes zero once it can no
 * longer be received. The constructor sets the static Instance. The field initializers build new
 * token objects, whose constructors set their own static Instance fields.
 */
using UnityEngine;

public class CardRewardsManager 
{
	public static CardRewardsManager Instance;

	/// <summary>
	/// Weights sum to 100.00, and characterToken alone takes 49.49 of that, so about half of all
	/// cards are tokens while any token is available.
	/// </summary>
	private CardRewards[] cardRewards = new CardRewards[]
	{
  		new  CardRewards(CardRewards.RewardType.coins250k, 0.01f),
		new  CardRewards(CardRewards.RewardType.coins10k, 0.25f),
		new  CardRewards(CardRewards.RewardType.coins5k, 0.5f),     
		new  CardRewards(CardRewards.RewardType.coins2k, 1.0f),     
		new  CardRewards(CardRewards.RewardType.coins1k, 3.0f),     
		new  CardRewards(CardRewards.RewardType.coins500, 8.0f),    
		new  CardRewards(CardRewards.RewardType.coins400, 5.0f),    
		new  CardRewards(CardRewards.RewardType.coins300, 8.0f),    
		new  CardRewards(CardRewards.RewardType.coins200, 8.0f),    
		new  CardRewards(CardRewards.RewardType.gems5, 0.25f),   
		new  CardRewards(CardRewards.RewardType.gems2, 0.5f),    
		new  CardRewards(CardRewards.RewardType.gems1, 1.0f),    
		new  CardRewards(CardRewards.RewardType.headStart5, 0.25f),
		new  CardRewards(CardRewards.RewardType.headStart3, 0.5f), 
		new  CardRewards(CardRewards.RewardType.headStart1, 1.0f), 
		new  CardRewards(CardRewards.RewardType.bonusBlast5, 0.25f),
		new  CardRewards(CardRewards.RewardType.bonusBlast3, 0.5f), 
		new  CardRewards(CardRewards.RewardType.bonusBlast1, 1.0f), 
		new  CardRewards(CardRewards.RewardType.helmets10, 0.5f),   
		new  CardRewards(CardRewards.RewardType.helmets5, 1.0f),    
		new  CardRewards(CardRewards.RewardType.helmets3, 2.0f),    
		new  CardRewards(CardRewards.RewardType.helmets2, 3.0f),    
		new  CardRewards(CardRewards.RewardType.helmets1, 5.0f),    
		new  CardRewards(CardRewards.RewardType.characterToken, 49.49f)    
	};

	/// <summary>
	/// Used once no token can be received: characterToken's share moves mostly to helmets1 (29.25)
	/// and the smaller coin rewards, and the weights again sum to 100.00.
	/// </summary>
	private CardRewards[] cardRewardsNoTokens = new CardRewards[]
	{
  		new  CardRewards(CardRewards.RewardType.coins250k, 0.01f),               
		new  CardRewards(CardRewards.RewardType.coins10k, 1.0f),              
		new  CardRewards(CardRewards.RewardType.coins5k, 1.0f),                
		new  CardRewards(CardRewards.RewardType.coins2k, 2.0f),                
		new  CardRewards(CardRewards.RewardType.coins1k, 5.0f),                
		new  CardRewards(CardRewards.RewardType.coins500, 10.0f),              
		new  CardRewards(CardRewards.RewardType.coins400, 10.0f),              
		new  CardRewards(CardRewards.RewardType.coins300, 10.0f),              
		new  CardRewards(CardRewards.RewardType.coins200, 10.0f),              
		new  CardRewards(CardRewards.RewardType.gems5, 0.50f),               
		new  CardRewards(CardRewards.RewardType.gems2, 0.75f),               
		new  CardRewards(CardRewards.RewardType.gems1, 1.0f),                
		new  CardRewards(CardRewards.RewardType.headStart5, 0.25f),            
		new  CardRewards(CardRewards.RewardType.headStart3, 0.99f),            
		new  CardRewards(CardRewards.RewardType.headStart1, 1.0f),             
		new  CardRewards(CardRewards.RewardType.bonusBlast5, 0.25f),           
		new  CardRewards(CardRewards.RewardType.bonusBlast3, 0.5f),            
		new  CardRewards(CardRewards.RewardType.bonusBlast1, 1.0f),            
		new  CardRewards(CardRewards.RewardType.helmets10, 0.50f),
		new  CardRewards(CardRewards.RewardType.helmets5, 2.0f),
		new  CardRewards(CardRewards.RewardType.helmets3, 3.0f),
		new  CardRewards(CardRewards.RewardType.helmets2, 10.0f),
		new  CardRewards(CardRewards.RewardType.helmets1, 29.25f)
	};

	/// <summary>
	/// Corey's weight of 100 dominates. With all six available the total is 105, so Corey comes up
	/// about 95% of the time and each other token about 1%; once Corey cannot receive, the other
	/// five split evenly.
	/// </summary>
	private TokenRewards[] characterBikeTokens = new TokenRewards[]{
		new TokenRewards(new EricaToken(), 1f),
		new TokenRewards(new CoreyToken(), 100f),
		new TokenRewards(new BubblesToken(), 1f),
		new TokenRewards(new EricaBikeToken(), 1f),
		new TokenRewards(new CoreyBikeToken(), 1f),
		new TokenRewards(new BubblesBikeToken(), 1f)
	};

	public CardRewardsManager()
	{
		Instance = this;
	}

	private bool CanGetToken()
	{		
		bool result = false;
		// True when at least one token in the table still reports CanReceive.
		foreach (TokenRewards tokenRewards in characterBikeTokens)
		{
			if (tokenRewards.token.CanReceive)
			{
				result = true;
			}
		}
		return result;
	}

	public CardRewards GetRandomCardReward()
	{
		if (CanGetToken())
		{
			return GetRandomFromWeightedList.GetRandomItem(cardRewards) as CardRewards;
		}
		else
		{
			return GetRandomFromWeightedList.GetRandomItem(cardRewardsNoTokens) as CardRewards;
		}
	}

	public TokenRewards GetRandomTokenReward()
	{
		// If no token can receive, every weight is zero and the picker returns the last entry.
		return (TokenRewards)GetRandomFromWeightedList.GetRandomItem(characterBikeTokens);
	}

}
