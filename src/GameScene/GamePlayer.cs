/*
 * Moves the player through a run each frame while the game is Playing: speed rises with run time,
 * and each crossed cell and whole metre updates GameData. A coin trigger adds a coin; an obstacle
 * smashes, plays the death animation, pauses the game and opens the resurrection menu.
 * OnMenuResurrect resumes riding, and SendToDeathMenu banks the run and picks the next menu. The
 * static player state is handed to the animation and audio calls on every update.
 */
using UnityEngine;

/// <summary>
/// The player during a run: rides forward, drives its animations and riding sound, takes coins,
/// crashes into obstacles, is revived and ends the run.
/// </summary>
public class GamePlayer : MonoBehaviour
{
	/// <summary>
	/// This is static, so every caller reads one state; StartRun and OnMenuResurrect set it back to
	/// Running.
	/// </summary>
	public static PlayerState GamePlayerPlayerState = PlayerState.Running;

	public GameObject DeathRocket;
	public ParticleSystem GrindSparks;

	private PlayerAnimation m_PlayerAnimation;
	private float m_RunTime;
	private float m_Distance;
	private int m_DistanceAdded;

	// Called when a run starts, once csGranRun has built the character, bike and glider on the player.
	public void StartRun()
	{
		GamePlayerPlayerState = PlayerState.Running;
		m_RunTime = 0f;
		m_Distance = 0f;
		m_DistanceAdded = 0;
		GameData.PlayerTimer = 0f;

		csGranRun run = csGranRun.Instance;
		PrepareAnimation(run.Character);
		PrepareAnimation(run.Bike);
		m_PlayerAnimation = new PlayerAnimation(run.Character, run.Bike, run.Glider, DeathRocket, GrindSparks);
		m_PlayerAnimation.CheckRightAnimationPlaying(true, GamePlayerPlayerState);
		GameAudioController.PlayRiding(true, GamePlayerPlayerState);
	}

	// The riding clips loop, as in the art; AnimationSpeed lets AnimationSpeedController pause them.
	private void PrepareAnimation(GameObject part)
	{
		part.animation[PlayerAnimation.RUN].wrapMode = WrapMode.Loop;
		part.animation[PlayerAnimation.RAMP_RUN].wrapMode = WrapMode.Loop;
		if (part.GetComponent<AnimationSpeed>() == null)
		{
			part.AddComponent<AnimationSpeed>();
		}
	}

	void Update()
	{
		// Before the first StartRun, m_PlayerAnimation is null, so nothing moves; a pause or a
		// crash stops the ride the same way.
		if (m_PlayerAnimation == null || GameData.GameState != GameState.Playing || GamePlayerPlayerState == PlayerState.Dying)
		{
			return;
		}

		// speed (tiles a second) grows from the least to the most over TimeTillMaxSpeed
		m_RunTime += Time.deltaTime;
		// Lerp clamps its fraction to 0..1, so speed starts at MinSpeed, is halfway at half of
		// TimeTillMaxSpeed, and stays at MaxSpeed after that.
		GameData.PlayerRunSpeed = Mathf.Lerp(GameConstants.MinSpeed, GameConstants.MaxSpeed, m_RunTime / GameConstants.TimeTillMaxSpeed);
		float tiles = GameData.PlayerRunSpeed * Time.deltaTime;

		GameData.PlayerTimer += tiles;
		// PlayerTimer is the fraction of the current cell already covered; crossing 1 steps to the
		// next cell and keeps the remainder, so 1.2 leaves 0.2.
		if (GameData.PlayerTimer >= 1f)
		{
			GameData.PlayerTimer -= 1f;
			GameData.PlayerCurrentCell = GameData.PlayerCurrentCell.GetNextCell();
		}
		transform.position += Vector3.forward * (tiles * GameConstants.CellSpacing);
		GameData.PlayerPosition = transform.position;

		m_Distance += tiles * GameConstants.DistancePerTile;
		// With m_Distance at 12.7 and 10 metres already credited, 2 metres are added, scoring 2 ×
		// ScoreMultiplier, and the 0.7 carries over to later frames.
		int metres = (int)m_Distance - m_DistanceAdded;
		if (metres > 0)
		{
			m_DistanceAdded += metres;
			GameData.AddDistanceToRun(metres);
			GameData.AddScoreToRun(metres * GameData.ScoreMultiplier);
		}

		m_PlayerAnimation.CheckRightAnimationPlaying(true, GamePlayerPlayerState);
		GameAudioController.PlayRiding(true, GamePlayerPlayerState);
	}

	// The physics reports a touch: a coin is taken, an obstacle crashed into.
	void OnTriggerEnter(Collider col)
	{
		if (m_PlayerAnimation == null || GameData.GameState != GameState.Playing || GamePlayerPlayerState == PlayerState.Dying)
		{
			return;
		}

		if (col.tag == "Coin")
		{
			GameData.AddCoinsToRun(1);
			// PlayCoin is told whether less than TIME_BEFORE_COIN_RESET has passed since the audio
			// controller's timeSinceLastCoinIncrease.
			GameAudioController.PlayCoin(Time.time - GameAudioController.Instance.timeSinceLastCoinIncrease < GameAudioController.TIME_BEFORE_COIN_RESET);
			return;
		}

		ObstacleOverride obstacle = col.GetComponent<ObstacleOverride>();
		if (obstacle != null)
		{
			Crash(obstacle);
		}
	}

	private void Crash(ObstacleOverride obstacle)
	{
		SmashObstacle smash = obstacle.GetComponent<SmashObstacle>();
		if (smash != null)
		{
			if (smash.boxColliders == null || smash.boxColliders.Length == 0)
			{
				// A smash object without colliders gets the obstacle's box colliders before its
				// first hit.
				smash.OnStart(obstacle.gameObject.GetComponents<BoxCollider>());
			}
			smash.OnHit(true);
		}

		m_PlayerAnimation.PlayDeathAnim(obstacle.animationToPlay);
		GameAudioController.PlayObstacleHit(obstacle.hitSoundToPlay);

		// Dying makes Update and OnTriggerEnter ignore everything until a resurrection sets
		// Running again.
		GamePlayerPlayerState = PlayerState.Dying;
		GameAudioController.PlayRiding(true, GamePlayerPlayerState);

		GameData.GameState = GameState.Pause;
		GameData.IsPaused = true;
		NMenuManager.Manager.DisplayResurrectionMenu();
	}

	public void OnMenuResurrect()
	{
		GamePlayerPlayerState = PlayerState.Running;
		NMenuManager.Manager.ResumeGame();
		m_PlayerAnimation.CheckSlide();
	}

	public void SendToDeathMenu()
	{
		// bank the run's coins
		GameData.CoinsToSpend += GameData.CoinsCollectedOnRun;
		PlayerData.Coins = GameData.CoinsToSpend;
		PlayerData.TotalCoins += GameData.CoinsCollectedOnRun;

		if (GameData.ScoreThisRun > PlayerData.BestScore)
		{
			GameData.HitHighscore = true;
			PlayerData.BestScore = GameData.ScoreThisRun;
			GameData.BestScore = (int)GameData.ScoreThisRun;
		}

		PlayerData.TotalDistance += GameData.DistanceThisRun;
		if (GameData.DistanceThisRun > PlayerData.FurthestDistance)
		{
			PlayerData.FurthestDistance = GameData.DistanceThisRun;
		}
		PlayerData.SaveAll();

		GameData.JustRun = true;
		GameData.GameState = GameState.Menu;
		GameData.IsPaused = false;

		// Players not signed in to Facebook see the Facebook popup first, even on a new high
		// score.
		if (PlayerData.SignedInToFacebook == 0)
		{
			NMenuManager.Manager.DisplayFacebookPopup();
		}
		else if (GameData.HitHighscore)
		{
			NMenuManager.Manager.DisplayMenuHighScore(false);
		}
		else
		{
			NMenuManager.Manager.OnDeathMenuShow(false);
		}
	}
}
