/*
 * Gives the Tokens base its PlayerData keys, a cap of 500 and the BUBBLES type. Each construction
 * stores this object in Instance.
 */
using UnityEngine;

public class BubblesToken : Tokens
{
	private const string TOKEN_CAN_RECEIVE = "BubblesTokensCanReceive";
	private const string TOKEN_AMOUNT = "BubblesTokens";
	
	//on characters instance
	public static BubblesToken Instance;
	
	public BubblesToken()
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
		get { return 500; }
	}
	
	public override TokenType Token {
		get { return TokenType.BUBBLES; }
	}

	/// <summary>
	/// Run by the base setter at 500 or more: turns off receiving and unlocks CharacterData entry 9
	/// with argument 0.
	/// </summary>
	public override void MaxedOut ()
	{
		CanReceive = false;
		CharacterData.GetDataForID(9).Unlock(0);
	}
}
