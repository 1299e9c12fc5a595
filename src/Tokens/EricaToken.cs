/*
 * Gives the Tokens base its PlayerData keys, a cap of 50 and the ERICA type. Each construction
 * stores this object in Instance.
 */
using UnityEngine;

public class EricaToken : Tokens
{
	private const string TOKEN_CAN_RECEIVE = "EricaTokensCanReceive";
	private const string TOKEN_AMOUNT = "EricaTokens";
	
	//on characters instance
	public static EricaToken Instance;
	
	public EricaToken()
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
		get { return 50; }
	}
	
	public override TokenType Token {
		get { return TokenType.ERICA; }
	}

	/// <summary>
	/// Run by the base setter at 50 or more: turns off receiving and unlocks CharacterData entry 10
	/// with argument 0.
	/// </summary>
	public override void MaxedOut ()
	{
		CanReceive = false;
		CharacterData.GetDataForID(10).Unlock(0);
	}
}
