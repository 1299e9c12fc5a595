using UnityEngine;

// A power-up placed in a tile, as read from the level JSON by AVTileLoader.
public class AVPowerupDefinition
{
	public PowerUpType Type;
	public Vector3 Position;
	public float Chance;
	public bool UseGlobalChance;
}
