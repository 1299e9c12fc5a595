/*
 * Holds an obstacle's hit sound, idle sound and animation choices. The Default fields are set in
 * the Inspector and the hidden fields hold the current choice. Each Reset method copies one
 * default back over its current value.
 */
using UnityEngine;

public class ObstacleOverride : MonoBehaviour 
{
	[HideInInspector]
	public AGObstacleDefinition.HitSound hitSoundToPlay;

	public AGObstacleDefinition.HitSound DefaultHitSoundToPlay;

	[HideInInspector]
	public AGObstacleDefinition.IdleSound idleSoundToPlay;
	public AGObstacleDefinition.IdleSound DefaultIdleSoundToPlay;

	[HideInInspector]
	public AGObstacleDefinition.AnimationType animationToPlay = AGObstacleDefinition.AnimationType.DEFAULT;
	public AGObstacleDefinition.AnimationType DefaultAnimationToPlay = AGObstacleDefinition.AnimationType.DEFAULT;

	public void ResetAnimationToDefault()
	{
		animationToPlay = this.DefaultAnimationToPlay;
	}

	public void ResetHitSoundToDefault()
	{
		hitSoundToPlay = this.DefaultHitSoundToPlay;
	}

	public void ResetIdleSoundToDefault()
	{
		idleSoundToPlay = this.DefaultIdleSoundToPlay;
	}
}
