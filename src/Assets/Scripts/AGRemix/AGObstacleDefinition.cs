/*
 * Holds one obstacle's settings as plain fields: its kind, optional position and rotation node
 * paths, each with its own speed and activation distance, coin spots, and which animation, hit
 * sound and idle sound to use, all three starting at DEFAULT.
 */
using UnityEngine;

// One obstacle of a tile, as read from the level JSON by AVTileLoader.
public class AGObstacleDefinition
{
	public enum AnimationType
	{
		DEFAULT,
		HIT_LARGE,
		HIT_DUCK,
		HIT_JUMP,
		HIT_MOVING,
		HIT_BANANA,
		SWIM
	}

	public enum HitSound
	{
		DEFAULT,
		HIT_BUS,
		HIT_SIGN,
		HIT_WOOD
	}

	public enum IdleSound
	{
		DEFAULT,
		BUS_MOVING,
		BUS_STATIONARY
	}

	public AGObstacleType Type;
	public WrapMode NodeWrapMode = WrapMode.ClampForever;
	public Vector3[] PositionNodes;
	public Vector3[] RotationNodes;
	public float MovementSpeed;
	public float RotationSpeed = 1f;
	public float MovementActivationDistance;
	public float RotationActivationDistance;
	public Vector3[] CoinLocations;
	public AnimationType animationToPlay = AnimationType.DEFAULT;
	public HitSound hitSoundToPlay = HitSound.DEFAULT;
	public IdleSound idleSoundToPlay = IdleSound.DEFAULT;
}
