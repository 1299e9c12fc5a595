/*
 * Gives the Tokens base its PlayerData keys, a cap of 2 and the COREY type. Each construction
 * stores this object in Instance.
 */
using UnityEngine;

public class CoreyToken : Tokens
{
	private const string TOKEN_CAN_RECEIVE = "CoreyTokensCanReceive";
	private const string TOKEN_AMOUNT = "CoreyTokens";
	
	//on characters instance
	public static CoreyToken Instance;
	
	public CoreyToken()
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
		get { return 2; }
	}
	
	public override TokenType Token {
		get { return TokenType.COREY; }
	}

	/// <summary>
	/// Run by the base setter at 2 or more: turns off receiving and unlocks CharacterData entry 11
	/// with argument 0.
	/// </summary>
	public override void MaxedOut ()
	{
		CanReceive = false;
		CharacterData.GetDataForID(11).Unlock(0);
	}
}
