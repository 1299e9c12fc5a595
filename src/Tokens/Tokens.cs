/*
 * Base for token counters kept in PlayerData under keys each subclass supplies. CanReceive reads
 * as true until it is first stored.
 */
using UnityEngine;

public abstract class Tokens : MonoBehaviour
{
	public enum TokenType
	{
		ERICA,
		BUBBLES,
		COREY,
		
		ERICA_BIKE,
		BUBBLES_BIKE,
		COREY_BIKE
	}
	
	protected int m_CurrentTokens;
	protected bool m_CanReceive;
	
	public abstract TokenType Token { get; }
	public abstract int MaxTokens { get; }
	
	public abstract string TokenCanReceive();
	public abstract string TokenAmount();
	
	public virtual bool CanReceive
	{
		get { return PlayerData.GetBoolSecure(TokenCanReceive(),true); }
		set { PlayerData.SetBoolSecure(TokenCanReceive(), value); }
	}

	public virtual int CurrentTokens
	{
		get { return PlayerData.GetIntSecure(TokenAmount()); }
		set {
			PlayerData.SetIntSecure(TokenAmount(), value);
			m_CurrentTokens = value;
			// Compares the value just set, so every set at or above the cap calls MaxedOut again.
			if (m_CurrentTokens >= MaxTokens)
			{
				MaxedOut();
			}
		}
	}


	public virtual void MaxedOut()
	{
		Debug.Log("Not Implemented Maxed Out");
	}
}
