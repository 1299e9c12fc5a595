/*
 * Marks an obstacle as hit. OnStart must supply the colliders before OnHit runs. OnHit then turns
 * off every collider except the one at index Ignore (the default -1 skips none). For a smash on a
 * flippable obstacle, it also picks a drift and spin.
 */
using UnityEngine;

public class SmashObstacle : MonoBehaviour {

	const float hitRotLeft = 10.0f;
	const float hitRotRight = -10.0f;
	const float moveLeft = 0.03f;
	const float moveRight = -0.03f;
	const float moveUp = 0.01f;

	public bool beenHit = false;
	public BoxCollider[] boxColliders;
	public float hitRotationDirection;

	public Vector3 hitDirection;
	public Vector3 hitPosition = Vector3.zero;
	public Vector3 hitRotation = Vector3.zero;
	public bool ShouldFlip = true;
	public int Ignore = -1;

	public void OnStart(BoxCollider[] boxArray)
	{
		boxColliders = boxArray;	
	}

	public void OnHit(bool smash)
	{
		beenHit = true;
		for (int i = 0; i < boxColliders.Length; i ++)
		{
			if (i != Ignore)
			{
				boxColliders[i].enabled = false;
			}
		}


		if (smash && ShouldFlip)
		{
			// Random.value spans 0 to 1 inclusive, so value is 0, 1, 2 or rarely 3; 0 and 1 (about
			// two thirds) pick the left drift, the rest drift right because moveRight is negative.
			int value = (int)(Random.value * 3);

			if (value <= 1)
			{
				hitDirection = Vector3.left * moveLeft + Vector3.up * moveUp;
				hitRotationDirection = hitRotLeft;
			}
			else
			{
				hitDirection = Vector3.left * moveRight + Vector3.up * moveUp;
				hitRotationDirection = hitRotRight;
			}
		}

	}

}
