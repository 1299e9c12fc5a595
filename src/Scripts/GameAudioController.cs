/*
 * A singleton component holds inspector-assigned clips and exposes static methods that send each
 * game event to AudioManager.Manager as a one-shot, increasing-pitch or looping sound, while music
 * and ambience play through the main camera's AudioSource. Awake stores the component in Instance,
 * which nearly every static method reads without a check, and Start hooks AVAdColonyManager video
 * events to pause and restore sound. PlayRiding is the stateful part: it maps ground or air plus
 * player state to one looping ride clip. It records that choice in m_CurrentRideState so a loop
 * starts only on a change, and it stops the other loops. ResetSounds stops every ride loop and
 * clears the state, so the next PlayRiding call starts a fresh loop.
 */
using UnityEngine;

public class GameAudioController : MonoBehaviour
{
	/// <summary>
	/// Audio Controller for the Game.
	/// Audio independent from AudioManager
	/// 
	/// Abstracts the code from all the exceptions put in by the art department
	/// </summary>
	/// 
	
	#region SUPPORTING ENUMS

	private enum RideState
	{
		NONE,
		NORMAL,
		MEGA_HILL,
		MEGA_RAMP,
		FLYING,
		GRINDING,
		INAIR
	}

	#endregion
	
	#region CONSTANTS

	public const float TIME_BEFORE_COIN_RESET = 0.8f;
	/// <summary>
	/// PlayLand compares its air-time argument against this: 1.0 or more picks from SkidLands,
	/// anything below picks from Lands.
	/// </summary>
	private const float TIME_BEFORE_SKID = 1.0f;

	#endregion
	#region PUBLIC MEMBERS
	/// <summary>
	/// PlayCoin stores the absolute Time.time of the latest coin sound here, not an elapsed span,
	/// so a reader must subtract it from Time.time to get the time since.
	/// </summary>
	[HideInInspector]
	public float timeSinceLastCoinIncrease;

	[HideInInspector]
	public int currentCoin;
	
	/// <summary>
	/// Awake assigns this, and a later Awake on another copy replaces it. Most static methods
	/// dereference it with no null check, so calling them before any Awake has run raises a
	/// NullReferenceException.
	/// </summary>
	public static GameAudioController Instance;
	#endregion
	#region PRIVATE MEMBERS
	/// <summary>
	/// Only PlayRiding and ResetSounds write this. The static methods reach it through Instance, so
	/// it belongs to whichever component Instance points at.
	/// </summary>
	private RideState m_CurrentRideState;
	#endregion
	#region UNITY SPECIFIC CODE

	/// <summary>
	/// Only element 0 is ever played, so the array needs at least one clip.
	/// </summary>
	public AudioClip[] MoneyChings;
	public AudioClip MenuForward;
	public AudioClip MenuBack;
	public AudioClip MenuBongoTry;
	public AudioClip FacebookOpen;
	public AudioClip ShopUpgrade;
	public AudioClip MenuAchievement;
	public AudioClip MenuMultiplierPower;

	public AudioClip Countdown;
	public AudioClip CountdownGo;
	public AudioClip ScoreTally;
	public AudioClip ScoreTallyEnd;
	public AudioClip StandardUIClick;
	public AudioClip UIUnlock;
	public AudioClip BackUIClick;

	public AudioClip HighScore;
	public AudioClip HighScoreSting;
	public AudioClip Star;
	public AudioClip GameOverTimer;

	public AudioClip RideNormal;
	public AudioClip RideFreewheel;
	public AudioClip RidePower;
	public AudioClip Flying;
	public AudioClip WoodRamp;
	public AudioClip WaterSplash;

	/// <summary>
	/// The randomised players pick an index with the int overload of Random.Range, whose upper
	/// bound is exclusive, so the result stays within 0 to Length-1. An empty array yields index 0
	/// and an out-of-range access.
	/// </summary>
	public AudioClip[] Jumps;
	public AudioClip[] Slides;
	public AudioClip[] Lands;
	public AudioClip[] SkidLands;
	public AudioClip[] Dodges;
	public AudioClip[] Grinds;

	/// <summary>
	/// PlayGrind writes the grind clip it started looping into this field, so later StopSound calls
	/// can target that exact clip.
	/// </summary>
	[HideInInspector]
	public AudioClip CurrentGrind;
	
	public AudioClip[] BusHits;
	public AudioClip[] DefaultHits;
	public AudioClip[] SignHits;
	public AudioClip[] WoodHits;
	/// <summary>
	/// PlayMegaRampStart picks from one of these two arrays according to
	/// PlayerData.CharacterSelected.
	/// </summary>
	public AudioClip[] MaleMegaRamps;
	public AudioClip[] FemaleMegaRamps;
	public AudioClip MegaRamp;
	public AudioClip GliderOpen;
	public AudioClip GliderClose;
	public AudioClip[] Springs;
	public AudioClip HelicopterRope;
	public AudioClip HelmetLost;
	
	public AudioClip[] BusMovings;
	public AudioClip[] BusStationarys;
	
	public AudioClip CarSkid;

	public AudioClip MagnetOn;
	public AudioClip MagnetOff;
	public AudioClip PowerupPickup;
	public AudioClip PickupLetter;
	public AudioClip DeathRocketStart;
	public AudioClip HelmetEquip;
	public AudioClip DeathRocketHitGround;
	public AudioClip CardFlip;
	public AudioClip SpellPoof;
	public AudioClip Whoosh;
	public AudioClip FlipPop;

	// music
	public AudioClip MainMusic;
	public AudioClip AmbientNoise;

	/// <summary>
	/// Start runs after Awake on all objects loaded with the scene, so AVAdColonyManager.Instance
	/// is read once that singleton has had its own Awake.
	/// </summary>
	void Start()
	{
		AVAdColonyManager.Instance.OnVideoShown += MuteForVideo;
		AVAdColonyManager.Instance.OnVideoDismissed += ResumeFromVideo;
	}

	/// <summary>
	/// AudioManager pauses sound when a video is shown. ResumeFromVideo undoes this when the video
	/// is dismissed.
	/// </summary>
	void MuteForVideo()
	{
		AudioManager.Manager.PauseSoundForVideo();
	}
	
	void ResumeFromVideo()
	{
		AudioManager.Manager.RestoreSound();
	}

    void Awake()
    {
        Instance = this;
    }

	void Update() 
	{
	}
	
	/// <summary>
	/// Setting NONE makes the next PlayRiding call see a state change in every branch, so the
	/// correct loop restarts after a reset. The stops here match the set PlayRiding uses on death.
	/// </summary>
	public void ResetSounds()
	{
		m_CurrentRideState = RideState.NONE;
		
		AudioManager.Manager.StopSound(GameAudioController.Instance.RideFreewheel);
		AudioManager.Manager.StopSound(GameAudioController.Instance.RideNormal);
		AudioManager.Manager.StopSound(GameAudioController.Instance.RidePower);
		AudioManager.Manager.StopSound(GameAudioController.Instance.Flying);
		AudioManager.Manager.StopSound(GameAudioController.Instance.WoodRamp);
		AudioManager.Manager.StopSound(GameAudioController.Instance.CurrentGrind);
	}

	/// <summary>
	/// raisePitch selects AudioManager's increasing-pitch playback instead of plain playback.
	/// Either way the call time is recorded afterwards.
	/// </summary>
	public static void PlayCoin(bool raisePitch) {

		if (raisePitch)	{
			// Now we raise pitch so that the player feels more excited
			AudioManager.Manager.PlaySoundWithIncreasingPitch(Instance.MoneyChings[0]);
		} else {
			AudioManager.Manager.PlaySound(Instance.MoneyChings[0]);
		}
		
		GameAudioController.Instance.timeSinceLastCoinIncrease = Time.time;
	}

	public static void PlayMagnetOn() {
		AudioManager.Manager.PlaySound(Instance.MagnetOn);
	}
	
	public static void PlayMagnetOff() {
		AudioManager.Manager.PlaySound(Instance.MagnetOff);
	}

	public static void PlayHelmetEquip() {
		AudioManager.Manager.PlaySound(GameAudioController.Instance.HelmetEquip);
	}

	public static void PlayPowerupPickup() {
		AudioManager.Manager.PlaySound(GameAudioController.Instance.PowerupPickup);
	}

	public static void PlayMysteryCardPickup() {
		AudioManager.Manager.PlaySound(GameAudioController.Instance.SpellPoof);
	}

	public static void PlayCardFlip() {
		AudioManager.Manager.PlaySound(GameAudioController.Instance.CardFlip);
	}

	public static void PlayCardWhoosh() {
		AudioManager.Manager.PlaySound(GameAudioController.Instance.Whoosh);
	}

	public static void PlayCardFlipPop() {
		AudioManager.Manager.PlaySound(GameAudioController.Instance.FlipPop);
	}

	public static void PlayPickupLetter() {
		AudioManager.Manager.PlaySound(GameAudioController.Instance.PickupLetter);
	}

	public static void PlayDeathRocketStart() {
		AudioManager.Manager.PlaySound(Instance.DeathRocketStart);
	}

	/// <summary>
	/// This clip loops until StopGameOverTimer stops the same clip, so each start needs a matching
	/// stop.
	/// </summary>
	public static void PlayGameOverTimer() {
		AudioManager.Manager.PlaySoundLooping(Instance.GameOverTimer);
	}

	public static void StopGameOverTimer() {
		AudioManager.Manager.StopSound(Instance.GameOverTimer);
	}

	public static void PlayDeathRocketLand() {
		AudioManager.Manager.PlaySound(Instance.DeathRocketHitGround);
	}

	public static void PlayScoreTally()
	{
		AudioManager.Manager.PlaySound(GameAudioController.Instance.ScoreTally);
	}

	public static void PlayScoreTallyEnd()
	{
		AudioManager.Manager.PlaySound(GameAudioController.Instance.ScoreTallyEnd);
	}

	/// <summary>
	/// This stops the ScoreTally clip started by PlayScoreTally. ScoreTallyEnd is a separate clip
	/// and is not affected.
	/// </summary>
	public static void StopScoreTally()
	{
		AudioManager.Manager.StopSound(GameAudioController.Instance.ScoreTally);
	}

	public static void PlayHighScore()
	{
		AudioManager.Manager.PlaySound(GameAudioController.Instance.HighScore);
	}
	
	public static void PlayHighScoreSting()
	{
		AudioManager.Manager.PlaySound(GameAudioController.Instance.HighScoreSting);
	}
	
	public static void PlayStar()
	{
		AudioManager.Manager.PlaySound(GameAudioController.Instance.Star);
	}
	
	public static void PlayMenuForward()
	{
	}

	public static void PlayUIUnlock()
	{
		AudioManager.Manager.PlaySound(GameAudioController.Instance.UIUnlock);
	}

	public static void PlayStandardUIClick()
	{
		AudioManager.Manager.PlaySound(GameAudioController.Instance.StandardUIClick);
	}

	public static void PlayBackUIClick()
	{
		AudioManager.Manager.PlaySound(GameAudioController.Instance.BackUIClick);
	}

	/// <summary>
	/// Unlike most methods here, this method and the ShopUpgrade and Facebook players below return
	/// silently when there is no Instance or the clip is unassigned.
	/// </summary>
	public static void PlayMissionForward()
	{
		if (GameAudioController.Instance != null && GameAudioController.Instance.MenuForward != null)
		{
			AudioManager.Manager.PlaySound(GameAudioController.Instance.MenuForward);
		}
	}
	
	public static void PlayMissionBack()
	{
		if (GameAudioController.Instance != null && GameAudioController.Instance.MenuBack != null)
		{
			AudioManager.Manager.PlaySound(GameAudioController.Instance.MenuBack);
		}
	}

	public static void PlayMenuBack()
	{
	}

	public static void PlayShopUpgrade()
	{
		if (GameAudioController.Instance != null && GameAudioController.Instance.ShopUpgrade != null)
		{
			AudioManager.Manager.PlaySound(GameAudioController.Instance.ShopUpgrade);
		}
	}
	
	public static void PlayFacebookPopupOpen()
	{
		if (GameAudioController.Instance != null && GameAudioController.Instance.FacebookOpen != null)
		{
			AudioManager.Manager.PlaySound(GameAudioController.Instance.FacebookOpen);
		}
	}

	public static void PlayCountdown()
	{
		AudioManager.Manager.PlaySound(GameAudioController.Instance.CountdownGo);
	}
	
	public static void PlayCountdownGo()
	{
		AudioManager.Manager.PlaySound(GameAudioController.Instance.Countdown);
	}
	
	public static void PlayMaleDeath()
	{
		if (GameAudioController.Instance != null)
		{		
		}	
	}
	
	public static void PlayFemaleDeath()
	{
		if (GameAudioController.Instance != null)
		{
		}	
	}


	/// <summary>
	/// Comparing the assigned clip avoids restarting the track from the start when it is already
	/// set. PlayAmbientStreet below has no such check and always restarts its clip.
	/// </summary>
	public static void PlayMainMusic()
	{
		// if the music isn't playing, play the music
		if (Camera.main.audio.clip != Instance.MainMusic)
		{
			Camera.main.audio.clip = Instance.MainMusic;
			Camera.main.audio.Play();
		}
	}

	public static void PlayAmbientStreet()
	{
		Camera.main.audio.clip = Instance.AmbientNoise;
		Camera.main.audio.Play();
	}

	/// <summary>
	/// Mute silences the source while it keeps playing, so the track keeps advancing, and
	/// ResumeMusic continues from a later point rather than where the mute began.
	/// </summary>
	public static void PauseMusic()
	{
		Camera.main.audio.mute = true;
	}
	
	public static void ResumeMusic()
	{
		Camera.main.audio.mute = false;
	}
	
	/// <summary>
	/// The value is applied only when music is not muted. A volume passed while muted is not stored
	/// anywhere.
	/// </summary>
	public static void SetVolume(float vol)
    {
        if (!AudioManager.MusicMuted)
        {
            Camera.main.audio.volume = vol;
        }
    }
	
	public static void PlayJump() {
		// play random
		int random_index = Random.Range(0, GameAudioController.Instance.Jumps.Length);
		
		AudioManager.Manager.PlaySound(GameAudioController.Instance.Jumps[random_index]);
	}

	/// <summary>
	/// Character indices 3 and 8 take the FemaleMegaRamps set. Every other index, including one
	/// outside the character range, takes MaleMegaRamps.
	/// </summary>
	public static void PlayMegaRampStart()
	{
		if (PlayerData.CharacterSelected == 3 || PlayerData.CharacterSelected == 8)
		{
			int random_index = Random.Range(0, GameAudioController.Instance.FemaleMegaRamps.Length);
		
			AudioManager.Manager.PlaySound(GameAudioController.Instance.FemaleMegaRamps[random_index]);
		}
		else
		{
			int random_index = Random.Range(0, GameAudioController.Instance.MaleMegaRamps.Length);
		
			AudioManager.Manager.PlaySound(GameAudioController.Instance.MaleMegaRamps[random_index]);
		}
	}

	public static void PlaySlide() {
		int random_index = Random.Range(0, GameAudioController.Instance.Slides.Length);
		AudioManager.Manager.PlaySound(GameAudioController.Instance.Slides[random_index]);
	}
	
	/// <summary>
	/// Example: with an air time of 1.2 the first branch plays a random SkidLands clip, and with
	/// 0.6 it plays a random Lands clip.
	/// </summary>
	public static void PlayLand(float timeInAir) {
		if (timeInAir >= TIME_BEFORE_SKID) {
			int random_index = Random.Range(0, GameAudioController.Instance.SkidLands.Length);
			AudioManager.Manager.PlaySound(GameAudioController.Instance.SkidLands[random_index]);
		} else {
			int random_index = Random.Range(0, GameAudioController.Instance.Lands.Length);
			AudioManager.Manager.PlaySound(GameAudioController.Instance.Lands[random_index]);
		}
	}
	
	public static void PlayDodge() {
		int random_index = Random.Range(0, GameAudioController.Instance.Dodges.Length);
		AudioManager.Manager.PlaySound(GameAudioController.Instance.Dodges[random_index]);
	}

	public static void PlayHitBus() {
		int random_index = Random.Range(0, GameAudioController.Instance.BusHits.Length);
		AudioManager.Manager.PlaySound(GameAudioController.Instance.BusHits[random_index]);
	}
	
	public static void PlayHitSign() {
		int random_index = Random.Range(0, GameAudioController.Instance.SignHits.Length);
		AudioManager.Manager.PlaySound(GameAudioController.Instance.SignHits[random_index]);
	}
	
	public static void PlayHitDefault() {
		
		int random_index = Random.Range(0, GameAudioController.Instance.DefaultHits.Length);
		AudioManager.Manager.PlaySound(GameAudioController.Instance.DefaultHits[random_index]);
	}
	
	public static void PlayHitWood() {
		int random_index = Random.Range(0, GameAudioController.Instance.WoodHits.Length);
		AudioManager.Manager.PlaySound(GameAudioController.Instance.WoodHits[random_index]);
	}

	public static void PlaySpring() {
		int random_index = Random.Range(0, GameAudioController.Instance.Springs.Length);
		AudioManager.Manager.PlaySound(GameAudioController.Instance.Springs[random_index]);
	}

	public static void PlayMegaRamp() {
		AudioManager.Manager.PlaySound(GameAudioController.Instance.MegaRamp);
	}

	public static void PlayGliderOpen() {
		AudioManager.Manager.PlaySound(GameAudioController.Instance.GliderOpen);
	}
	
	public static void PlayGliderClose() {
		AudioManager.Manager.PlaySound(GameAudioController.Instance.GliderClose);
	}
	
	/// <summary>
	/// The chosen clip is stored in CurrentGrind after it starts looping, which overwrites the
	/// previous reference. PlayRiding therefore stops the old CurrentGrind before calling this.
	/// </summary>
	public static void PlayGrind() {
		int random_index = Random.Range(0, GameAudioController.Instance.Grinds.Length);
		AudioManager.Manager.PlaySoundLooping(GameAudioController.Instance.Grinds[random_index]);
		GameAudioController.Instance.CurrentGrind = GameAudioController.Instance.Grinds[random_index];
	}
	
	public static void PlayCarSkid()
	{
		AudioManager.Manager.PlaySound(GameAudioController.Instance.CarSkid);
	}

	public static void PlayHelicopterRope()
	{
		AudioManager.Manager.PlaySound(GameAudioController.Instance.HelicopterRope);
	}

	public static void PlayHelmetLost()
	{
		AudioManager.Manager.PlaySound(GameAudioController.Instance.HelmetLost);
	}
	
	/// <summary>
	/// This picks from the same clip arrays as the PlayHit methods above. An enum value with no
	/// case plays nothing.
	/// </summary>
	public static void PlayObstacleHit(AGObstacleDefinition.HitSound hitSound) {
		
		switch (hitSound) {
			
		case AGObstacleDefinition.HitSound.HIT_BUS:
			// C# switch sections share one scope, so random_index declared here is assigned, not
			// redeclared, in the later cases.
			int random_index = Random.Range(0, GameAudioController.Instance.BusHits.Length);
			AudioManager.Manager.PlaySound(GameAudioController.Instance.BusHits[random_index]);
			break;
		
		case AGObstacleDefinition.HitSound.HIT_SIGN:
			random_index = Random.Range(0, GameAudioController.Instance.SignHits.Length);
			AudioManager.Manager.PlaySound(GameAudioController.Instance.SignHits[random_index]);
			break;	
			
		case AGObstacleDefinition.HitSound.HIT_WOOD:
			random_index = Random.Range(0, GameAudioController.Instance.WoodHits.Length);
			AudioManager.Manager.PlaySound(GameAudioController.Instance.WoodHits[random_index]);
			break;	
			
		case AGObstacleDefinition.HitSound.DEFAULT:
			random_index = Random.Range(0, GameAudioController.Instance.DefaultHits.Length);
			AudioManager.Manager.PlaySound(GameAudioController.Instance.DefaultHits[random_index]);
			break;
		}
	}
	
	/// <summary>
	/// This returns null for DEFAULT and for any value without a case, so callers must handle null.
	/// The bus cases choose a random clip on each call, so repeated calls can return different
	/// clips.
	/// </summary>
	public static AudioClip GetIdleSound(AGObstacleDefinition.IdleSound idleType) {
		
		switch (idleType) {
			
		case AGObstacleDefinition.IdleSound.DEFAULT:
			return null;
		
		case AGObstacleDefinition.IdleSound.BUS_MOVING:
			return GameAudioController.Instance.BusMovings[Random.Range(0, GameAudioController.Instance.BusMovings.Length)];
		
		case AGObstacleDefinition.IdleSound.BUS_STATIONARY:
			return GameAudioController.Instance.BusStationarys[Random.Range(0, GameAudioController.Instance.BusStationarys.Length)];
		
		}
		
		return null;
	}
	
	/// <summary>
	/// The branches are tested in priority order: death first, whatever onGround says, then the
	/// ground states, then the air states. Each branch except death acts only when
	/// m_CurrentRideState differs, so repeated calls in the same situation change nothing.
	/// </summary>
	public static void PlayRiding(bool onGround, PlayerState state) {
		// The death branch stops every ride loop on each call, with no state comparison, and
		// leaves NONE so the next live state restarts its loop.
		if (state == PlayerState.Dying || state == PlayerState.DeathRocket) { // dying
			GameAudioController.Instance.m_CurrentRideState = RideState.NONE;
			
			AudioManager.Manager.StopSound(GameAudioController.Instance.RideFreewheel);
			AudioManager.Manager.StopSound(GameAudioController.Instance.RideNormal);
			AudioManager.Manager.StopSound(GameAudioController.Instance.RidePower);
			AudioManager.Manager.StopSound(GameAudioController.Instance.Flying);
			AudioManager.Manager.StopSound(GameAudioController.Instance.WoodRamp);
			AudioManager.Manager.StopSound(GameAudioController.Instance.CurrentGrind);
		}
		else if (onGround) { 

			// The wood-ramp loop also starts early when the next cell is a Mega_Ramp cell and
			// GameData.PlayerTimer exceeds 0.3. For example, with a timer of 0.5 and a Mega_Ramp
			// next cell it plays even while the state is not yet MegaRamp. When state is MegaRamp,
			// the short-circuit skips the cell lookup.
			if (state == PlayerState.MegaRamp || (GameData.PlayerCurrentCell.GetNextCell().CellType == enCellType.Mega_Ramp && GameData.PlayerTimer > 0.3f)) { // mega ramp
				if (GameAudioController.Instance.m_CurrentRideState != RideState.MEGA_RAMP) {
					GameAudioController.Instance.m_CurrentRideState = RideState.MEGA_RAMP;
					AudioManager.Manager.PlaySoundLooping(GameAudioController.Instance.WoodRamp);
				
					AudioManager.Manager.StopSound(GameAudioController.Instance.RideFreewheel);
					AudioManager.Manager.StopSound(GameAudioController.Instance.RideNormal);
					AudioManager.Manager.StopSound(GameAudioController.Instance.RidePower);
					AudioManager.Manager.StopSound(GameAudioController.Instance.Flying);
					AudioManager.Manager.StopSound(GameAudioController.Instance.CurrentGrind);
				}
			}
			else if (state == PlayerState.OnHill) { // on hill
				if (GameAudioController.Instance.m_CurrentRideState != RideState.MEGA_HILL) {
					GameAudioController.Instance.m_CurrentRideState = RideState.MEGA_HILL;
					AudioManager.Manager.PlaySoundLooping(GameAudioController.Instance.RidePower);
				
					AudioManager.Manager.StopSound(GameAudioController.Instance.RideFreewheel);
					AudioManager.Manager.StopSound(GameAudioController.Instance.RideNormal);
					AudioManager.Manager.StopSound(GameAudioController.Instance.Flying);
					AudioManager.Manager.StopSound(GameAudioController.Instance.WoodRamp);
					AudioManager.Manager.StopSound(GameAudioController.Instance.CurrentGrind);
				}
			}
			else if (state == PlayerState.Grinding) { // on grind
				// CurrentGrind is stopped before PlayGrind runs, because PlayGrind replaces the
				// field with a newly picked clip.
				if (GameAudioController.Instance.m_CurrentRideState != RideState.GRINDING) {
					GameAudioController.Instance.m_CurrentRideState = RideState.GRINDING;
					AudioManager.Manager.StopSound(GameAudioController.Instance.CurrentGrind);
					GameAudioController.PlayGrind();
					
					AudioManager.Manager.StopSound(GameAudioController.Instance.RideFreewheel);
					AudioManager.Manager.StopSound(GameAudioController.Instance.RideNormal);
					AudioManager.Manager.StopSound(GameAudioController.Instance.Flying);
					AudioManager.Manager.StopSound(GameAudioController.Instance.WoodRamp);
					AudioManager.Manager.StopSound(GameAudioController.Instance.RidePower);
				}
			}
			else { // on ground
				if (GameAudioController.Instance.m_CurrentRideState != RideState.NORMAL) {
					GameAudioController.Instance.m_CurrentRideState = RideState.NORMAL;
					AudioManager.Manager.PlaySoundLooping(GameAudioController.Instance.RideNormal);
				
					AudioManager.Manager.StopSound(GameAudioController.Instance.RideFreewheel);
					AudioManager.Manager.StopSound(GameAudioController.Instance.RidePower);
					AudioManager.Manager.StopSound(GameAudioController.Instance.Flying);
					AudioManager.Manager.StopSound(GameAudioController.Instance.WoodRamp);
					AudioManager.Manager.StopSound(GameAudioController.Instance.CurrentGrind);
				}
			}
		}
		else {
			// Off the ground, only Flying gets its own loop. Any other state, such as Grinding or
			// OnHill reported while airborne, falls through to the freewheel loop.
			if (state == PlayerState.Flying) { // Gliding 
				if (GameAudioController.Instance.m_CurrentRideState != RideState.FLYING) {
					GameAudioController.Instance.m_CurrentRideState = RideState.FLYING;
					AudioManager.Manager.PlaySoundLooping(GameAudioController.Instance.Flying);
				
					AudioManager.Manager.StopSound(GameAudioController.Instance.RidePower);
					AudioManager.Manager.StopSound(GameAudioController.Instance.RideNormal);
					AudioManager.Manager.StopSound(GameAudioController.Instance.RideFreewheel);
					AudioManager.Manager.StopSound(GameAudioController.Instance.WoodRamp);
					AudioManager.Manager.StopSound(GameAudioController.Instance.CurrentGrind);
				}
			}
			else { // in air 
				// The INAIR check keeps the freewheel loop from restarting on each call while the
				// rider stays airborne.
				if (GameAudioController.Instance.m_CurrentRideState != RideState.INAIR) {
					GameAudioController.Instance.m_CurrentRideState = RideState.INAIR;
					AudioManager.Manager.PlaySoundLooping(GameAudioController.Instance.RideFreewheel);
				
					AudioManager.Manager.StopSound(GameAudioController.Instance.RideNormal);
					AudioManager.Manager.StopSound(GameAudioController.Instance.RidePower);
					AudioManager.Manager.StopSound(GameAudioController.Instance.Flying);
					AudioManager.Manager.StopSound(GameAudioController.Instance.WoodRamp);
					AudioManager.Manager.StopSound(GameAudioController.Instance.CurrentGrind);
				}
			}
		}
	}
	
	#endregion
}
