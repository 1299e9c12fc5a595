/*
 * Gives the Tokens base its PlayerData keys, a cap of 25 and the ERICA_BIKE type. Each
 * construction stores this object in Instance.
 */
using UnityEngine;

public class EricaBikeToken : Tokens
{
	private const string TOKEN_CAN_RECEIVE = "EricaBikeTokensCanReceive";
	private const string TOKEN_AMOUNT = "EricaBikeTokens";
	
	//on characters instance
	public static EricaBikeToken Instance;
	
	public EricaBikeToken()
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
		get { return 25; }
	}
	
	public override TokenType Token {
		get { return TokenType.ERICA_BIKE; }
	}

	/// <summary>
	/// Run by the base setter once the count reaches 25: turns off receiving and unlocks BikeData
	/// entry 10.
	/// </summary>
	public override void MaxedOut ()
	{
		CanReceive = false;
		BikeData.GetDataForID(10).Unlock();
	}
}
