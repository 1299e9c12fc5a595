/*
 * Supplies the key strings and the 100-token cap for the Corey bike token. Once maxed out, it
 * stops accepting tokens and unlocks bike data entry 11. Each new instance replaces the static
 * Instance.
 */
using UnityEngine;

public class CoreyBikeToken : Tokens
{
	private const string TOKEN_CAN_RECEIVE = "CoreyBikeTokensCanReceive";
	private const string TOKEN_AMOUNT = "CoreyBikeTokens";
	
	//on characters instance
	public static CoreyBikeToken Instance;
	
	public CoreyBikeToken()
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
		get { return 100; }
	}
	
	public override TokenType Token {
		get { return TokenType.COREY_BIKE; }
	}

	public override void MaxedOut ()
	{
		CanReceive = false;
		BikeData.GetDataForID(11).Unlock();
	}
}
