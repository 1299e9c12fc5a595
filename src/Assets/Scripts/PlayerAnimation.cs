/*
 * Drives the rider's legacy Animation clips, keeping a character object and a bike object on the
 * same clip names, and also animates a glider, a death-rocket prop and a grind spark effect. Event
 * methods such as Jump, Slide, ChangeLane, OpenGlider and PlayDeathAnim start a clip at once and
 * record an AnimationState in m_playerAnimationState. CheckRightAnimationPlaying takes the current
 * PlayerState on each call, caches it, and compares the recorded state with the clips still
 * playing. Once a one-shot clip has ended, it starts the follow-on loop, such as run, fly, chopper
 * or grind. Most clip starts go through PlayPlayerAnimation, which drops every non-chopper clip
 * while a helicopter boost state is cached.
 */
using UnityEngine;

public class PlayerAnimation
{
    //currently based on legacy code since version 3.0 and mecanim is considered not mature yet
    #region animation constants
    public const string RUN			= "Ride";
    public const string RUN_START	= "Start";
	public const string RAMP_RUN	= "MegaRampRide";
	public const string MOVE_LEFT	= "MoveLeft";
    public const string MOVE_RIGHT	= "MoveRight";

	public const string JUMP1			= "Jump";
    public const string JUMP2			= "Sumersault";
    public const string JUMP3			= "JumpSpin";
    public const string DOUBLE_JUMP		= "Jetpack";
    public const string JUMP_DROP		= "JumpDrop";
    public const string SLIDE			= "DuckSlide";
    public const string HIT_LARGE		= "HitLarge";
    public const string HIT_MOVING		= "HitMoving";
    public const string HIT_JUMP		= "HitJump";
    public const string HIT_DUCK		= "HitDuck";
    public const string STUMBLE_LEFT	= "Stumble";
    public const string STUMBLE_RIGHT	= "Stumble";

	public const string RAMP_JUMP		= "RampTrick1";

	public const string JUMP_LAND		= "JumpLand";
	
	private const string HELMET_HIT		= "HelmetHit";

	private const string HIT_BANANA = "Slide";
	
	private const string SWIM = "Swim";

	public const string CHOPPER_START = "Chopper";
	public const string CHOPPER_FLY = "Chopper_Idle";

	public const string MEGA_RAMP_LAUNCH = "MegaRampLaunch";
	public const string MEGA_RAMP_FLY = "MegaRampFly";
	public const string MEGA_RAMP_DROP = "MegaRampFly2Drop";
	public const string MEGA_RAMP_RIDE = "MegaRampRide";

	public const string GLIDER_OPEN = "Open";
	public const string GLIDER_FLY = "Fly";
	public const string GLIDER_CLOSE = "Close";

	public const string RIDE_DEATH_ROCKET = "DeathRocketRide";
	public const string START_DEATH_ROCKET = "DeathRocketStart";
	public const string END_DEATH_ROCKET = "DeathRocketEnd";

	public const string GRIND_RIGHT_START = "Grind_RightStart";
	public const string GRIND_RIGHT = "Grind_Right";
	public const string GRIND_CENTER_START = "GrindCentreStart";
	public const string GRIND_CENTER = "GrindCentre";
	public const string GRIND_REAR_START = "GrindRearStart";
	public const string GRIND_REAR = "GrindRear";

	/// <summary>
	/// The grind loop and its start clip are kept as a matched pair. They begin as the rear pair
	/// and are re-rolled in the JUMPING branch of CheckRightAnimationPlaying.
	/// </summary>
	private string currentGrind = GRIND_REAR;
	private string currentStartGrind = GRIND_REAR_START;

	/// <summary>
	/// Set false only in the constructor, so RUN_START plays only on the first PlayRun call of this
	/// instance. Later calls go straight to a run loop.
	/// </summary>
	private bool playedStartRun = false;

	/// <summary>
	/// True once the grind start clip has been queued, so the GRINDING case loops currentGrind
	/// instead of restarting the start clip. It is cleared in every non-grinding branch and
	/// whenever the JUMPING branch re-rolls the pair.
	/// </summary>
	private bool startedGrind = false;

	/// <summary>
	/// Holds the previous multiplier so that UpdateAnimationSpeeds writes speeds one more time on
	/// the first call after the multiplier returns to 1.
	/// </summary>
	private float lastUpdateTimeMultiplier = 1.0f;

	/// <summary>
	/// Cached by CheckRightAnimationPlaying. PlayRun, JumpDrop and PlayPlayerAnimation read it, so
	/// they act on the state passed in the most recent check.
	/// </summary>
	private PlayerState currentPlayerState = PlayerState.Running;
    #endregion
    /// <summary>
    /// Written by the event methods and read by CheckRightAnimationPlaying and JumpDrop. It is
    /// public, so outside code can also change which follow-on clip the next check picks.
    /// </summary>
    public AnimationState m_playerAnimationState;

    private GameObject m_PlayerObject;

    private GameObject m_PlayerBikeObject;

	private GameObject m_PlayerGliderObject;

	private GameObject m_PlayerDeathRocketObject;

	private ParticleSystem GrindSparks;
	private Transform grindSparkTransform;
	private Transform playerTransform;

    /// <summary>
    /// GrindSparks must not be null, because it is stopped and its transform is read right away.
    /// Stopping it here means sparks start only when the grinding branch asks for them.
    /// </summary>
    public PlayerAnimation(GameObject m_PlayerObject, GameObject m_PlayerBikeObject, GameObject m_PlayerGliderObject, GameObject m_PlayerDeathRocketObject, ParticleSystem GrindSparks)
    {
		playedStartRun = false;
		this.GrindSparks = GrindSparks;
		GrindSparks.Stop();
		grindSparkTransform = GrindSparks.transform;
        this.m_PlayerObject = m_PlayerObject;
		playerTransform = m_PlayerObject.transform;
        this.m_PlayerBikeObject = m_PlayerBikeObject;
		this.m_PlayerGliderObject = m_PlayerGliderObject;
		this.m_PlayerDeathRocketObject = m_PlayerDeathRocketObject;
    }

    public void CheckRightAnimationPlaying(bool IsOnGround, PlayerState currentState)
    {
		currentPlayerState = currentState;

		// Runs before the branches, so sparks stop on the first check after the player leaves
		// Grinding, whichever branch is taken next.
		if (currentPlayerState != PlayerState.Grinding && GrindSparks.isPlaying)
		{
			GrindSparks.Stop();
		}

		// These six PlayerStates share one switch on the recorded animation state. A recorded
		// state with no case here leaves the current clip alone.
		if (currentPlayerState == PlayerState.Running || currentPlayerState == PlayerState.OnHill || currentPlayerState == PlayerState.MegaRamp || currentPlayerState == PlayerState.Halfpipe || currentPlayerState == PlayerState.BoostHelicopter || currentPlayerState == PlayerState.BoostHelicopterStart)
		{
			startedGrind = false;

			switch (m_playerAnimationState) 
			{
			case AnimationState.FLYING:
				// The fly loop starts only after the launch clip ends. The glider's fly clip
				// likewise waits for its open clip.
				if (!m_PlayerObject.animation.IsPlaying(MEGA_RAMP_LAUNCH) && !m_PlayerObject.animation.IsPlaying(MEGA_RAMP_FLY))
				{
					PlayPlayerAnimation(MEGA_RAMP_FLY);
				}
				if (!m_PlayerGliderObject.animation.IsPlaying(GLIDER_OPEN) && !m_PlayerGliderObject.animation.IsPlaying(GLIDER_FLY))
				{
					PlayGliderAnimation(GLIDER_FLY);
				}
				break;
			case AnimationState.HELICOPTER_START:
				if (!m_PlayerObject.animation.IsPlaying(CHOPPER_START))
				{
					PlayPlayerAnimation(CHOPPER_START);
				}
				break;
			case AnimationState.HELICOPTER:
				// Waiting on CHOPPER_START lets the start clip finish before the idle loop takes
				// over.
				if (!m_PlayerObject.animation.IsPlaying(CHOPPER_FLY) && !m_PlayerObject.animation.IsPlaying(CHOPPER_START))
				{
					PlayPlayerAnimation(CHOPPER_FLY);
				}
				break;
			case AnimationState.STUMBLE_LEFT:
	            // Stumble, helmet-hit and slide all return to running only when the player is
	            // grounded and the clip has finished. Cutting them mid-air would start the run
	            // loop in the air.
	            if ((IsOnGround) && (!m_PlayerObject.animation.IsPlaying(STUMBLE_LEFT)))
	            {
					PlayRun();
	            }

				break;
			case AnimationState.STUMBLE_RIGHT:
				if ((IsOnGround) && (!m_PlayerObject.animation.IsPlaying(STUMBLE_RIGHT)))
				{
					PlayRun();
				}

				break;
			case AnimationState.HELMET_HIT:
				if ((IsOnGround) && (!m_PlayerObject.animation.IsPlaying(HELMET_HIT)))
				{
					PlayRun();
				}

				break;
			case AnimationState.SLIDING:
				if ((IsOnGround) && (!m_PlayerObject.animation.IsPlaying(SLIDE)))
				{
					PlayRun();
				}
		
				break;
			case AnimationState.RUNNING:
				// The run loop is restarted only when none of these six clips is playing, so lane
				// moves, landing and the ramp ride are not cut short. RAMP_RUN and MEGA_RAMP_RIDE
				// name the same clip, so this check also covers the ramp loop.
				if (!m_PlayerObject.animation.IsPlaying(RUN) && !m_PlayerObject.animation.IsPlaying(RUN_START) && !m_PlayerObject.animation.IsPlaying(JUMP_LAND) && 
					!m_PlayerObject.animation.IsPlaying(PlayerAnimation.MEGA_RAMP_RIDE) && !m_PlayerObject.animation.IsPlaying(MOVE_LEFT) && !m_PlayerObject.animation.IsPlaying(MOVE_RIGHT))
				{
					PlayRun();
				}
                break;
			case AnimationState.FALLING:
				// Landing from a fall waits until the player is on the ground and no run, move or
				// slide clip is playing.
				if ((IsOnGround) && (!m_PlayerObject.animation.IsPlaying(RUN)) && !m_PlayerObject.animation.IsPlaying(MOVE_LEFT) && !m_PlayerObject.animation.IsPlaying(MOVE_RIGHT) && !m_PlayerObject.animation.IsPlaying(PlayerAnimation.SLIDE))
				{
					PlayRun();
				}
				break;
			}
		}
		else if(currentPlayerState == PlayerState.Flying)
		{
			startedGrind = false;

			switch (m_playerAnimationState) 
			{
			case AnimationState.FLYING:
				if (!m_PlayerObject.animation.IsPlaying(MEGA_RAMP_LAUNCH) && !m_PlayerObject.animation.IsPlaying(MEGA_RAMP_FLY))
				{
					PlayPlayerAnimation(MEGA_RAMP_FLY);
				}
				if (!m_PlayerGliderObject.animation.IsPlaying(GLIDER_OPEN) && !m_PlayerGliderObject.animation.IsPlaying(GLIDER_FLY))
				{
					PlayGliderAnimation(GLIDER_FLY);
				}
				break;
			}
		}
		else if (currentPlayerState == PlayerState.DeathRocket)
		{
			startedGrind = false;
			switch (m_playerAnimationState) 
			{
			case AnimationState.RIDE_DEATH_ROCKET:
				if (!m_PlayerObject.animation.IsPlaying(RIDE_DEATH_ROCKET) && !m_PlayerObject.animation.IsPlaying(START_DEATH_ROCKET) && !m_PlayerObject.animation.IsPlaying(END_DEATH_ROCKET))
				{
					// These calls bypass PlayPlayerAnimation, so the bike object gets no
					// death-rocket ride clip and the helicopter filter does not apply.
					m_PlayerObject.animation.Play(RIDE_DEATH_ROCKET);
					m_PlayerDeathRocketObject.animation.Play(RIDE_DEATH_ROCKET);
				}
				break;
			}
		}
		else if (currentPlayerState == PlayerState.Grinding) {
			// While grinding on the ground, the sparks follow the player's position on each check.
			// In the air they are stopped.
			if(IsOnGround)
			{
				if(!GrindSparks.isPlaying)
				{
					GrindSparks.Play();
				}

				grindSparkTransform.position = playerTransform.position;
			}
			else
			{
				if(GrindSparks.isPlaying)
				{
					GrindSparks.Stop();
				}
			}

			switch(m_playerAnimationState) 
			{
			case AnimationState.FALLING:
				// Coming from FALLING, RUNNING or SLIDING, the start clip plays once and the
				// recorded state switches to GRINDING. The next checks then use the GRINDING case.
				if(!m_PlayerObject.animation.IsPlaying(currentStartGrind))
				{
					PlayPlayerAnimation(currentStartGrind);
					m_playerAnimationState = AnimationState.GRINDING;
					startedGrind = true;
				}
				break;
			case AnimationState.GRINDING:
				// When neither grind clip is playing, the loop crossfades in if the start clip has
				// already been queued. Otherwise the start clip is queued first.
				if(!m_PlayerObject.animation.IsPlaying(currentGrind) && !m_PlayerObject.animation.IsPlaying(currentStartGrind))
				{
					if(startedGrind)
					{
						PlayPlayerAnimation(currentGrind, true);
						m_playerAnimationState = AnimationState.GRINDING;
					}
					else
					{
						startedGrind = true;
						PlayPlayerAnimation(currentStartGrind);
						m_playerAnimationState = AnimationState.GRINDING;
					}
				}
				break;
			case AnimationState.RUNNING:
				if (!m_PlayerObject.animation.IsPlaying(currentStartGrind))
				{
					PlayPlayerAnimation(currentStartGrind);
					m_playerAnimationState = AnimationState.GRINDING;
					startedGrind = true;
				}
				
				break;
			case AnimationState.SLIDING:
				if (!m_PlayerObject.animation.IsPlaying (currentStartGrind))
				{
					PlayPlayerAnimation(currentStartGrind);
					m_playerAnimationState = AnimationState.GRINDING;
					startedGrind = true;
				}
				break;
			case AnimationState.JUMPING:
				// A grind begins from a jump only after landing, and only once no jump or grind
				// clip is playing.
				if (IsOnGround && !m_PlayerObject.animation.IsPlaying(currentStartGrind) && !m_PlayerObject.animation.IsPlaying(currentGrind) && !m_PlayerObject.animation.IsPlaying(JUMP1) && !m_PlayerObject.animation.IsPlaying(JUMP2) && !m_PlayerObject.animation.IsPlaying(JUMP3) && !m_PlayerObject.animation.IsPlaying(DOUBLE_JUMP))
				{
					PlayPlayerAnimation(currentStartGrind);
					m_playerAnimationState = AnimationState.GRINDING;
					startedGrind = true;
				}
				else
				{
					// Each airborne check, or each check while a jump clip still plays, draws a
					// new random pair. The pair used is the one drawn on the last check before
					// landing. Random.Range with integer bounds (0, 3) gives 0, 1 or 2.
					startedGrind = false;
					int random = UnityEngine.Random.Range(0, 3);
					
					switch(random)
					{
					case 0:
						currentStartGrind = GRIND_RIGHT_START;
						currentGrind = GRIND_RIGHT;
						break;
					case 1:
						currentStartGrind = GRIND_REAR_START;
						currentGrind = GRIND_REAR;
						break;
					case 2:
						currentStartGrind = GRIND_CENTER_START;
						currentGrind = GRIND_CENTER;
						break;
					default:
						currentStartGrind = GRIND_RIGHT_START;
						currentGrind = GRIND_RIGHT;
						break;
					}
				}
				break;
			}
		}
		
		// Hides the glider once none of its three clips is playing, for example after GLIDER_CLOSE
		// from StopGlide ends. OpenGlider shows it again.
		if (m_PlayerGliderObject.activeInHierarchy && !m_PlayerGliderObject.animation.IsPlaying(GLIDER_OPEN) && !m_PlayerGliderObject.animation.IsPlaying(GLIDER_FLY) && !m_PlayerGliderObject.animation.IsPlaying(GLIDER_CLOSE))
		{
			m_PlayerGliderObject.SetActive(false);
		}
    }

    /// <summary>
    /// The first call crossfades to RUN_START and records RUNNING. Later calls wait until RUN_START
    /// has ended, then pick the ramp loop for OnHill or MegaRamp and the normal run loop otherwise.
    /// </summary>
    private void PlayRun()
    {
		if(!playedStartRun)
		{
			playedStartRun = true;
			PlayPlayerAnimation(RUN_START, true);
			m_playerAnimationState = AnimationState.RUNNING;
		}
		else if(!m_PlayerObject.animation.IsPlaying(RUN_START))
		{
	        if (currentPlayerState == PlayerState.OnHill || currentPlayerState == PlayerState.MegaRamp)
	        { 
				PlayPlayerAnimation(PlayerAnimation.RAMP_RUN, true);
				m_playerAnimationState = AnimationState.RUNNING;
	        }
			else
	        {
	            PlayPlayerAnimation(RUN, true);
				m_playerAnimationState = AnimationState.RUNNING;
	        }
		}
    }

    /// <summary>
    /// Plays the dodge sound. A repeated swipe in the same direction rewinds the move clip on both
    /// character and bike, so it restarts from its first frame. A first swipe hard-plays on the
    /// ground and crossfades in the air.
    /// </summary>
    public void ChangeLane(bool left, bool IsOnGround)
    {
        GameAudioController.PlayDodge();

        if (left)
        {
            if (m_PlayerObject.animation.IsPlaying(MOVE_LEFT))
            {
				m_PlayerObject.animation.Rewind(MOVE_LEFT);
				m_PlayerBikeObject.animation.Rewind(MOVE_LEFT);
				PlayPlayerAnimation(MOVE_LEFT, true);
            }
            else
            {
                if (IsOnGround)
                {
					PlayPlayerAnimation(MOVE_LEFT);
                }
                else
                {
					PlayPlayerAnimation(MOVE_LEFT, true);
                }
            }

        }
        else
        {
            if (m_PlayerObject.animation.IsPlaying(MOVE_RIGHT))
            {
				m_PlayerObject.animation.Rewind(MOVE_RIGHT);
				m_PlayerBikeObject.animation.Rewind(MOVE_RIGHT);
				PlayPlayerAnimation(MOVE_RIGHT, true);
            }
            else
            {
                if (IsOnGround)
                {
					PlayPlayerAnimation(MOVE_RIGHT);
                }
                else
                {
					PlayPlayerAnimation(MOVE_RIGHT, true);
                }
            }
        }
    }

    /// <summary>
    /// A single jump picks one of three clips with equal odds, for example 1 gives JUMP2. A double
    /// jump always uses DOUBLE_JUMP. Recording JUMPING is what lets the grinding branch re-roll the
    /// grind pair.
    /// </summary>
    public void Jump(bool doubleJump)
    {
        string newAnim 
            = JUMP1;

        if (!doubleJump)
        {
            int random = Random.Range(0, 3);

            if (random == 0)
            {
                newAnim = JUMP1;
            }
            else if (random == 1)
            {
                newAnim = JUMP2;
            }
            else
            {
                newAnim = JUMP3;
            }
        }
        else
        {
            newAnim = DOUBLE_JUMP;
        }

		PlayPlayerAnimation(newAnim, true);
		m_playerAnimationState = AnimationState.JUMPING;
    }

    public void Slide()
    {
		// Whenever any clip is playing, both objects are stopped before SLIDE crossfades in. A
		// repeated slide therefore also starts from a stopped state.
		if (m_PlayerObject.animation.IsPlaying(SLIDE) || m_PlayerObject.animation.isPlaying)
		{
			m_PlayerObject.animation.Stop();
			m_PlayerBikeObject.animation.Stop();
		}
		PlayPlayerAnimation(SLIDE, true);
		m_playerAnimationState = AnimationState.SLIDING;
    }

    /// <summary>
    /// Both directions record STUMBLE_RIGHT and play the same clip name. STUMBLE_LEFT and
    /// STUMBLE_RIGHT share one clip name, so the later check waits on the same clip either way.
    /// </summary>
    public void Stumble(bool left)
    {
        if (left)
        {
            m_playerAnimationState = AnimationState.STUMBLE_RIGHT;
			PlayPlayerAnimation(STUMBLE_RIGHT, true);
        }
        else
        {
			m_playerAnimationState = AnimationState.STUMBLE_RIGHT;
			PlayPlayerAnimation(STUMBLE_RIGHT, true);
        }
    }

    /// <summary>
    /// The run and ramp loops are set to speed 1 on every call. Jump clips take the multiplier only
    /// when it is below 1, and the slide takes 0.7 times that value. For example, 0.5 gives jumps
    /// 0.5 and slide 0.35, while 2 gives jumps 1 and slide 0.7.
    /// </summary>
    public void UpdateAnimationSpeeds(float PlayerUpdateTimeMultiplier)
    {
		//When animation speed is below 1 the jump will not land smoothly		
		m_PlayerObject.animation[RUN].speed = 1.0f;
		m_PlayerObject.animation[MEGA_RAMP_RIDE].speed = 1.0f;
		/// Don't be tempt to do the same for slide without accounting for the extended slide time.
		/// Remember the slide lacks locomotion and that separate locomotion allowing a "running man" 
		/// to appear that way on a treadmill.
		
        if (PlayerUpdateTimeMultiplier != 1 || lastUpdateTimeMultiplier != 1)
        {
			m_PlayerObject.animation[JUMP1].speed = 1.0f * ((PlayerUpdateTimeMultiplier < 1.0f) ? PlayerUpdateTimeMultiplier : 1.0f);
			m_PlayerObject.animation[JUMP2].speed = 1.0f * ((PlayerUpdateTimeMultiplier < 1.0f) ? PlayerUpdateTimeMultiplier : 1.0f);
			m_PlayerObject.animation[JUMP3].speed = 1.0f * ((PlayerUpdateTimeMultiplier < 1.0f) ? PlayerUpdateTimeMultiplier : 1.0f);
			m_PlayerObject.animation[DOUBLE_JUMP].speed = 1.0f * ((PlayerUpdateTimeMultiplier < 1.0f) ? PlayerUpdateTimeMultiplier : 1.0f);
			m_PlayerObject.animation[SLIDE].speed = 0.7f * ((PlayerUpdateTimeMultiplier < 1.0f) ? PlayerUpdateTimeMultiplier : 1.0f);
        }
		lastUpdateTimeMultiplier = PlayerUpdateTimeMultiplier;
    }

    /// <summary>
    /// A drop is ignored while dead, while a jump, slide, landing, helmet-hit or mega-ramp drop
    /// clip plays, or while flying, in a helicopter or on the death rocket. It also does nothing in
    /// PlayerStates other than the four handled below.
    /// </summary>
    public void JumpDrop(float m_PlayerJumpVelocity, bool IsDead, float distance)
    {
        if (!IsDead && !m_PlayerObject.animation.IsPlaying(PlayerAnimation.JUMP_DROP) && !m_PlayerObject.animation.IsPlaying(PlayerAnimation.SLIDE) && !m_PlayerObject.animation.IsPlaying(PlayerAnimation.JUMP1) && !m_PlayerObject.animation.IsPlaying(PlayerAnimation.JUMP2)
			&& !m_PlayerObject.animation.IsPlaying(PlayerAnimation.JUMP3) && !m_PlayerObject.animation.IsPlaying(PlayerAnimation.DOUBLE_JUMP) && !m_PlayerObject.animation.IsPlaying(PlayerAnimation.RAMP_JUMP) && m_playerAnimationState != AnimationState.FLYING
				&& m_playerAnimationState != AnimationState.HELICOPTER && m_playerAnimationState != AnimationState.RIDE_DEATH_ROCKET && !m_PlayerObject.animation.IsPlaying(MEGA_RAMP_DROP) && !m_PlayerObject.animation.IsPlaying(HELMET_HIT) && !m_PlayerObject.animation.IsPlaying(JUMP_LAND))
        {
			if (currentPlayerState == PlayerState.Running || currentPlayerState == PlayerState.Halfpipe)
			{
				// The drop clip needs a distance above 0.3 on flat running or halfpipe, and above
				// 0.5 on hills or mega ramps. FALLING is recorded even when the clip is skipped;
				// for example, 0.4 on a hill sets FALLING without playing JUMP_DROP.
				if (distance > 0.3f)
				{
					PlayPlayerAnimation(PlayerAnimation.JUMP_DROP, true);
				}
				m_playerAnimationState = AnimationState.FALLING;
			}
			else if (currentPlayerState == PlayerState.OnHill || currentPlayerState == PlayerState.MegaRamp)
			{
				if (distance > 0.5f)
				{
					PlayPlayerAnimation(PlayerAnimation.JUMP_DROP, true);
				}
				m_playerAnimationState = AnimationState.FALLING;
			}
        }
    }

    public void CheckSlide()
    {
		// Goes back to running once the slide clip ends, except while on the death rocket.
		if ((!m_PlayerObject.animation.IsPlaying(SLIDE)) && (m_playerAnimationState != AnimationState.RIDE_DEATH_ROCKET))
		{
			PlayRun();
		}
    }

    /// <summary>
    /// Maps the obstacle's animation type to a hit clip and state, and DEFAULT and unknown types
    /// both use HIT_LARGE. These clips hard-play without crossfade. The banana and swim types
    /// record HIT_MOVING, although they play their own clips.
    /// </summary>
    public void PlayDeathAnim(AGObstacleDefinition.AnimationType deathAnim)
    {
        switch (deathAnim)
        {
            case AGObstacleDefinition.AnimationType.DEFAULT:
				PlayPlayerAnimation(PlayerAnimation.HIT_LARGE);
				m_playerAnimationState = AnimationState.HIT_LARGE;
                break;
            case AGObstacleDefinition.AnimationType.HIT_LARGE:
				PlayPlayerAnimation(PlayerAnimation.HIT_LARGE);
				m_playerAnimationState = AnimationState.HIT_LARGE;
                break;
            case AGObstacleDefinition.AnimationType.HIT_DUCK:
				PlayPlayerAnimation(PlayerAnimation.HIT_DUCK);
				m_playerAnimationState = AnimationState.HIT_DUCK;
                break;
            case AGObstacleDefinition.AnimationType.HIT_JUMP:
				PlayPlayerAnimation(PlayerAnimation.HIT_JUMP);
				m_playerAnimationState = AnimationState.HIT_JUMP;
                break;
            case AGObstacleDefinition.AnimationType.HIT_MOVING:
				GameAudioController.PlayCarSkid();
				PlayPlayerAnimation(PlayerAnimation.HIT_MOVING);
				m_playerAnimationState = AnimationState.HIT_MOVING;
                break;
			case AGObstacleDefinition.AnimationType.HIT_BANANA:
				PlayPlayerAnimation(PlayerAnimation.HIT_BANANA);
				m_playerAnimationState = AnimationState.HIT_MOVING;
				break;
			case AGObstacleDefinition.AnimationType.SWIM:
				AudioManager.Manager.PlaySound(GameAudioController.Instance.WaterSplash);
				PlayPlayerAnimation(SWIM);
				m_playerAnimationState = AnimationState.HIT_MOVING;
				break;
            default:
				PlayPlayerAnimation(PlayerAnimation.HIT_LARGE);
				m_playerAnimationState = AnimationState.HIT_LARGE;
                break;
        }
    }

	public void RampJump()
	{
		PlayPlayerAnimation(PlayerAnimation.RAMP_JUMP);
		m_playerAnimationState = AnimationState.RAMP_JUMP;
	}

	public void JumpLand()
	{
		// A landing plays only if the drop clip is still running. Recording RUNNING together with
		// the JUMP_LAND exclusion in the RUNNING case lets the landing finish before the run loop
		// resumes.
		if (m_PlayerObject.animation.IsPlaying(PlayerAnimation.JUMP_DROP))
		{
			PlayPlayerAnimation(PlayerAnimation.JUMP_LAND);
			m_playerAnimationState = AnimationState.RUNNING;
		}
	}

	public void HelmetHit()
	{
		m_playerAnimationState = AnimationState.HELMET_HIT;
		PlayPlayerAnimation(PlayerAnimation.HELMET_HIT);
	}

	public void StartHelicopter()
	{
		// PlayPlayerAnimation lets chopper clips through even while a helicopter boost state is
		// cached, so this start is not filtered out.
		m_playerAnimationState = AnimationState.HELICOPTER_START;
		if (!m_PlayerObject.animation.IsPlaying(CHOPPER_START))
		{
			PlayPlayerAnimation(CHOPPER_START);
		}
	}
	
	public void ContinueHelicopter()
	{
		// Only the recorded state changes here. The chopper idle clip starts on a later check,
		// once CHOPPER_START has ended.
		m_playerAnimationState = AnimationState.HELICOPTER;
	}
	
	public void StopHelicopter()
	{
		// Only the recorded state changes. The run loop returns through the RUNNING case of a
		// later check.
		m_playerAnimationState = AnimationState.RUNNING;
	}

	public void OpenGlider()
	{
		// The glider is activated before its clip plays. Recording FLYING then lets later checks
		// loop the glider and rider into their fly clips.
		m_PlayerGliderObject.SetActive(true);
		PlayGliderAnimation(GLIDER_OPEN);
		PlayPlayerAnimation(MEGA_RAMP_LAUNCH);
		m_playerAnimationState = AnimationState.FLYING;
	}

	private void PlayPlayerAnimation(string anim, bool crossfade = false)
	{
		// While the cached state is a helicopter boost, every clip other than the two chopper
		// clips is dropped silently. The event methods still record their AnimationState.
		if((currentPlayerState == PlayerState.BoostHelicopter || currentPlayerState == PlayerState.BoostHelicopterStart) && (anim != CHOPPER_FLY && anim != CHOPPER_START))
		{
			return;
		}


		// Both objects get the same clip name, so the bike's clip set must contain every name
		// passed here.
		if (!crossfade)
		{
			m_PlayerObject.animation.Play(anim);
			m_PlayerBikeObject.animation.Play(anim);
		}
		else
		{
			m_PlayerObject.animation.CrossFade(anim);
			m_PlayerBikeObject.animation.CrossFade(anim);
		}
	}

	public void StopGlide()
	{
		// Recording FALLING means a later check in a running-type state can return to the run loop
		// once grounded.
		m_playerAnimationState = AnimationState.FALLING;
		PlayGliderAnimation(GLIDER_CLOSE);
		PlayPlayerAnimation(MEGA_RAMP_DROP);
	}

	public void StartDeathRocket()
	{
		m_PlayerDeathRocketObject.SetActive(true);
		// The rider and bike start through PlayPlayerAnimation, while the rocket object plays its
		// start clip directly.
		PlayPlayerAnimation(START_DEATH_ROCKET);
		m_PlayerDeathRocketObject.animation.Play(START_DEATH_ROCKET);
		m_playerAnimationState = AnimationState.RIDE_DEATH_ROCKET;
	}

	public void StopDeathRocket()
	{
		// The end clip plays on the rocket and rider only. The recorded state stays
		// RIDE_DEATH_ROCKET, and the rocket object is left active.
		m_PlayerDeathRocketObject.animation.Play(END_DEATH_ROCKET);
		m_PlayerObject.animation.Play(END_DEATH_ROCKET);
	}


	private void PlayGliderAnimation(string anim, bool crossfade = false)
	{
		if (!crossfade)
		{
			m_PlayerGliderObject.animation.Play(anim);
		}
		else
		{
			m_PlayerGliderObject.animation.CrossFade(anim);
		}
	}

    /// <summary>
    /// The event methods record these values, and CheckRightAnimationPlaying and JumpDrop use them
    /// to choose follow-on clips.
    /// </summary>
    public enum AnimationState
    {
        RUNNING,
        RAMP_RUNNING,
        JUMPING,
        DOUBLE_JUMPING,
        FALLING,
        SLIDING,
        HIT_LARGE,
        HIT_MOVING,
        HIT_JUMP,
        HIT_DUCK,
        STUMBLE_LEFT,
        STUMBLE_RIGHT,
		HELMET_HIT,
		RAMP_JUMP,
		FLYING,
		HELICOPTER,
		HELICOPTER_START,
		RIDE_DEATH_ROCKET,
		GRINDING,
    }
}
