using UnityEngine;

// An arc of coins in a tile, as read from the level JSON by AVTileLoader.
public class AVCoinCurveDefinition
{
	public Vector3 Position;
	public int MinCoins;
	public int MaxCoins;
	public CoinCurveGenerator.JumpType JumpType;
	public bool FromCenter;
}
