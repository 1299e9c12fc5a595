/*
 * Gives the Tokens base its PlayerData keys, a cap of 250 and the BUBBLES_BIKE type. Each
 * construction stores this object in the static Instance.
 */
using UnityEngine;

public class BubblesBikeToken : Tokens
{
	private const string TOKEN_CAN_RECEIVE = "BubblesBikeTokensCanReceive";
	private const string TOKEN_AMOUNT = "BubblesBikeTokens";

	//on characters instance
	public static BubblesBikeToken Instance;

	public BubblesBikeToken()
	{
		Instance = this;
	}

	public override string TokenCanReceive()
	{
		return TOKEN_CAN_RECEIVE;
	}

	public override string TokenAmount()
	{
		return TOKEN_AMOUNT;
	}

	public override int MaxTokens {
		get { return 250; }
	}

	public override TokenType Token {
		get { return TokenType.BUBBLES_BIKE; }
	}

	/// <summary>
	/// Reached through the base setter once the count hits 250: stops further collection and
	/// unlocks BikeData entry 9.
	/// </summary>
	public override void MaxedOut ()
	{
		CanReceive = false;
		BikeData.GetDataForID(9).Unlock();
	}
}
