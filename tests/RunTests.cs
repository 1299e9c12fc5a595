// Tests of the run and its end: GamePlayer, PlayerAnimation, the riding sound, resurrection, high score.
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Drives a built game scene through scripted commands sent by Do (tap, wait, crash, coin,
	/// back). It then checks the static GameData and PlayerData, which menus are showing, and the
	/// logs of started animations and sounds. StartHost rebuilds the scene from reloaded prefs for
	/// each scripted test, and some tests set PlayerData fields first so the new host opens in the
	/// state they need. The last tests call PlayerAnimation, GameAudioController.PlayRiding,
	/// AnimationSpeed and GameData.AddCoinsToRun directly, reading clip speeds, looping sources and
	/// coin totals, and put the shared statics they change back at the end.
	/// </summary>
	public class RunTests : TestScene
	{

		// A player who has played before, at the main menu (as after a restart of the host).
		void StartHost(bool playedBefore)
		{
			// When playedBefore is true, the flags are set before the scene is built, so Build
			// opens on the returning player's menu with character 3 already chosen; the first test
			// checks that this choice reaches GameData.CharacterUsedOnRun.
			if (playedBefore)
			{
				PlayerData.PlayedBefore = true;
				PlayerData.CharacterSelected = 3;
			}
			// Order matters: the old scene and the pause list are cleared and the prefs reloaded
			// before Build, so nothing from an earlier test carries into the new host. The six
			// seconds of waiting let the start-up menus settle before any tap.
			Scene.Clear();
			PlayerPrefs.Reload();
			AnimationSpeedController.AnimationPauseList.Clear();
			m_Scene = SceneBuilder.Build();
			Do("wait 6");
		}

		/// <summary>
		/// A menu counts as showing only when its panel reports itself shown and its object is
		/// active in the hierarchy. Checking both keeps a panel that is flagged shown under an
		/// inactive parent from passing.
		/// </summary>
		static bool Showing(IMenu menu)
		{
			return menu.IsPanelShowing() && menu.gameObject.activeInHierarchy;
		}

		/// <summary>
		/// The RUN clip state of the current character; its speed tells whether the ride is paused
		/// (0) or running (1).
		/// </summary>
		AnimationState Ride()
		{
			return csGranRun.Instance.Character.animation[PlayerAnimation.RUN];
		}

		[Fact]
		public void RunRidesCountsDistanceAndTakesCoins()
		{
			StartHost(true);
			// Read before the tap so the test can check that starting a run adds exactly one to
			// the play count.
			int played = PlayerData.NumTimesPlayed;
			Do("tap MenuMain2.TapToPlay", "wait 5");

			Assert.Equal(GameState.Playing, GameData.GameState);
			Assert.True(Showing(NMenuManager.Manager.PlayMenu));
			Assert.Equal(played + 1, PlayerData.NumTimesPlayed);
			Assert.Equal(3, GameData.CharacterUsedOnRun);
			Assert.Contains(csGranRun.Instance.Character.name + ":Ride", Animation.StartedLog);
			Assert.NotNull(csGranRun.Instance.Character.GetComponent<AnimationSpeed>());
			Assert.Contains("RideNormal", AudioSource.StartedLog);
			Assert.Same(m_Scene.Player.transform, Camera.main.GetComponent<csSmoothFollow>().target);
			Assert.InRange(GameData.DistanceThisRun, 45, 55); // 5 s at 0.4 tiles/s, 25 m a tile
			// With nothing else picked up yet, the score read as an int matches the distance
			// exactly.
			Assert.Equal(GameData.DistanceThisRun, (int)GameData.ScoreThisRun);

			// The sound log is cleared so the count below covers only these three coins: each coin
			// must start one MoneyChings0 and add one to the run's coins.
			AudioSource.StartedLog.Clear();
			Do("coin", "coin", "coin");
			Assert.Equal(3, GameData.CoinsCollectedOnRun);
			Assert.Equal(3, AudioSource.StartedLog.FindAll(delegate(string s) { return s == "MoneyChings0"; }).Count);
		}

		[Fact]
		public void FirstCrashPausesThenFreeReviveResumes()
		{
			// A first-time player reaches the resurrection menu with the free tutorial revive
			// offered and the gem revive hidden.
			StartHost(false);
			Do("tap MenuMain.GirlButton", "wait 2");
			// Both logs are cleared after the run starts, so the checks below see only what the
			// crash started.
			Animation.StartedLog.Clear();
			AudioSource.StartedLog.Clear();

			Do("crash", "wait 1");
			Assert.Contains(csGranRun.Instance.Character.name + ":HitLarge", Animation.StartedLog);
			Assert.Contains("DefaultHits0", AudioSource.StartedLog);
			Assert.Equal(GameState.Pause, GameData.GameState);
			Assert.Equal(PlayerState.Dying, GamePlayer.GamePlayerPlayerState);
			// While paused the ride clip's speed is 0; after the revive it must be back at 1 with
			// RUN playing again.
			Assert.Equal(0f, Ride().speed);
			Assert.True(m_Scene.Obstacle.GetComponent<SmashObstacle>().beenHit);
			MenuResurrection menu = NMenuManager.Manager.MenuResurrection;
			Assert.True(Showing(menu));
			Assert.True(menu.TutorialButton.activeSelf);
			Assert.False(menu.GemButton.activeSelf);

			// Distance is read at the crash, so the later check proves the run moved on rather
			// than starting again from zero.
			int distance = GameData.DistanceThisRun;
			Do("tap MenuResurrection.ButtonTutorial", "wait 1");
			Assert.Equal(GameState.Playing, GameData.GameState);
			Assert.True(Showing(NMenuManager.Manager.PlayMenu));
			Assert.False(Showing(menu));
			Assert.Equal(1f, Ride().speed);
			Assert.True(csGranRun.Instance.Character.animation.IsPlaying(PlayerAnimation.RUN));
			Assert.True(GameData.DistanceThisRun > distance);
			Assert.True(PlayerData.Revived);
		}

		[Fact]
		public void SaveMeDoublesFreeGemsOnceAndCountdownEndsRun()
		{
			// Revived is set before the host starts so the free revive counts as used and every
			// crash offers the gem revive.
			PlayerData.Revived = true;
			StartHost(true);
			Do("tap MenuMain2.TapToPlay", "wait 1");
			MenuResurrection menu = NMenuManager.Manager.MenuResurrection;
			// Gem revives within one run cost 1, 2, 4 and then 8, doubling each time. The loop
			// pays the first three and checks the gems drop by each cost and the run resumes.
			int[] costs = new int[] { 1, 2, 4 };
			int gems = PlayerData.Gems;
			foreach (int cost in costs)
			{
				Do("crash", "wait 1");
				Assert.Equal(cost.ToString(), menu.GemsCostTextFront.text);
				Do("tap MenuResurrection.ButtonSaveMe", "wait 0.5");
				gems -= cost;
				Assert.Equal(gems, PlayerData.Gems);
				Assert.Equal(GameState.Playing, GameData.GameState);
			}

			// 3 gems for 8: the free gems panel, once; its 5 gems let the revive go through
			Do("crash", "wait 1", "tap MenuResurrection.ButtonSaveMe", "wait 1");
			// The free gems panel holds the game paused until it is answered. Taking its gems
			// gives 3 + 5 = 8, and the revive takes all 8, leaving 0.
			Assert.True(Showing(NMenuManager.Manager.m_MenuNotEnoughGems));
			Assert.Equal(GameState.Pause, GameData.GameState);
			Do("tap MenuFreeGemsInfoPanel.ButtonGetFreeGems", "wait 0.5");
			Assert.Equal(0, PlayerData.Gems);
			Assert.Equal(GameState.Playing, GameData.GameState);

			// The panel is offered once per run, so with 0 gems the next Save Me shows nothing.
			// Two taps on TapToSkip run the countdown out, ending the run at the menu state with
			// the popup shown.
			Do("crash", "wait 1", "tap MenuResurrection.ButtonSaveMe", "wait 0.5");
			Assert.False(Showing(NMenuManager.Manager.m_MenuNotEnoughGems));
			Do("tap MenuResurrection.TapToSkip", "tap MenuResurrection.TapToSkip", "wait 1.5");
			Assert.Equal(GameState.Menu, GameData.GameState);
			Assert.True(Showing(NMenuManager.Manager.MenuFacebookPopup));

			// a new run starts at 1 gem again
			Do("wait 0.5", "tap MenuFacebookPopup.CloseButton", "wait 4", "tap MenuHighScore.TapToContinue", "wait 3", "tap MenuDeath.PlayButton", "wait 1", "crash", "wait 0.5");
			Assert.Equal("1", menu.GemsCostTextFront.text);
		}

		[Fact]
		public void BackKeyOnTheFreeGemsPanelGivesTheGemsAndTheReviveGoesThrough()
		{
			PlayerData.Revived = true;
			PlayerData.Gems = 0;
			StartHost(true);
			// With 0 gems and the free revive used, the first gem revive (cost 1) cannot be paid,
			// so the free gems panel opens.
			Do("tap MenuMain2.TapToPlay", "wait 1", "crash", "wait 1", "tap MenuResurrection.ButtonSaveMe", "wait 1");
			Assert.True(Showing(NMenuManager.Manager.m_MenuNotEnoughGems));
			Do("back", "wait 0.5");
			Assert.False(Showing(NMenuManager.Manager.m_MenuNotEnoughGems));
			// The back key counts as taking the gems: 0 + 5 free gems − 1 for the revive leaves 4,
			// and the run resumes.
			Assert.Equal(4, PlayerData.Gems);
			Assert.Equal(GameState.Playing, GameData.GameState);
		}

		[Fact]
		public void EndOfRunBanksCoinsAndShowsHighScoreOnANewBest()
		{
			PlayerData.Revived = true; // the free revive has no countdown
			StartHost(true);
			// Two coins and then one crash; with no tap on the resurrection menu, the 5 s wait is
			// enough for the run to end on its own.
			Do("tap MenuMain2.TapToPlay", "wait 3", "coin", "coin", "crash", "wait 5");
			NMenuManager manager = NMenuManager.Manager;
			Assert.True(Showing(manager.MenuFacebookPopup));
			Assert.False(GameData.IsPaused);
			Assert.True(GameData.JustRun);
			Assert.True(GameData.HitHighscore);
			// The run's two coins are banked to both the spendable and the saved coins, and this
			// first score becomes the best score and the furthest distance.
			Assert.Equal(2, GameData.CoinsToSpend);
			Assert.Equal(2, PlayerData.Coins);
			int best = (int)PlayerData.BestScore;
			Assert.Equal((int)GameData.ScoreThisRun, best);
			Assert.Equal(GameData.DistanceThisRun, PlayerData.FurthestDistance);

			// On a new best, closing the popup leads to the high score menu showing the saved
			// best, and only then to the death menu.
			Do("tap MenuFacebookPopup.CloseButton", "wait 1");
			Assert.True(Showing(manager.MenuHighScore));
			Assert.Equal(best.ToString(), manager.MenuHighScore.HighScore.text);
			Do("tap MenuHighScore.TapToContinue", "wait 1");
			Assert.True(Showing(manager.MenuDeath));

			// after a restart: the coins and best stay; a shorter run goes from the popup to the death menu
			StartHost(true);
			// Read straight after StartHost, these values come from the reloaded prefs.
			Assert.Equal(2, GameData.CoinsToSpend);
			Assert.Equal(best, GameData.BestScore);
			// The crash follows the tap at once, so this run is shorter than the best:
			// HitHighscore stays false and the high score menu is skipped.
			Do("tap MenuMain2.TapToPlay", "crash", "wait 5", "tap MenuFacebookPopup.CloseButton", "wait 1");
			Assert.False(GameData.HitHighscore);
			Assert.False(Showing(NMenuManager.Manager.MenuHighScore));
			Assert.True(Showing(NMenuManager.Manager.MenuDeath));
			Assert.Equal(best, (int)PlayerData.BestScore);
		}

		[Fact]
		public void PlayerAnimationPlaysTheClipOfEachStateAndAction()
		{
			// PlayerAnimation is built from bare animated objects without a scene, so each call
			// can be checked against the clips it starts.
			GameObject character = Part("Character");
			GameObject bike = Part("Bike");
			GameObject rocket = Part("Rocket");
			ParticleSystem sparks = new GameObject("Sparks").AddComponent<ParticleSystem>();
			PlayerAnimation anim = new PlayerAnimation(character, bike, Part("Glider"), rocket, sparks);

			// The first Running call plays RUN_START on both character and bike. After 0.2 s of
			// scene time the same call switches to RUN, so the method chooses from what is already
			// playing and repeated calls move the ride on.
			anim.CheckRightAnimationPlaying(true, PlayerState.Running);
			Assert.True(character.animation.IsPlaying(PlayerAnimation.RUN_START) && bike.animation.IsPlaying(PlayerAnimation.RUN_START));
			Scene.Run(0.2f);
			anim.CheckRightAnimationPlaying(true, PlayerState.Running);
			Assert.True(character.animation.IsPlaying(PlayerAnimation.RUN));
			Scene.Run(0.2f);
			anim.CheckRightAnimationPlaying(true, PlayerState.OnHill);
			Assert.True(character.animation.IsPlaying(PlayerAnimation.RAMP_RUN));

			// Grinding also starts the sparks particle system alongside GRIND_REAR_START.
			anim.CheckRightAnimationPlaying(true, PlayerState.Grinding);
			Assert.True(sparks.isPlaying);
			Assert.True(character.animation.IsPlaying(PlayerAnimation.GRIND_REAR_START));

			anim.Slide();
			Assert.True(character.animation.IsPlaying(PlayerAnimation.SLIDE));
			anim.Jump(true);
			Assert.True(character.animation.IsPlaying(PlayerAnimation.DOUBLE_JUMP));

			// HIT_DUCK has its own clip, while DEFAULT obstacles play HIT_LARGE.
			anim.PlayDeathAnim(AGObstacleDefinition.AnimationType.HIT_DUCK);
			Assert.True(character.animation.IsPlaying(PlayerAnimation.HIT_DUCK));
			anim.PlayDeathAnim(AGObstacleDefinition.AnimationType.DEFAULT);
			Assert.True(character.animation.IsPlaying(PlayerAnimation.HIT_LARGE));

			anim.StartDeathRocket();
			Assert.True(rocket.activeSelf && rocket.animation.IsPlaying(PlayerAnimation.START_DEATH_ROCKET));

			// the sparks stop when the grind gives way to riding, and slowed jumps and slides come back to speed
			anim.CheckRightAnimationPlaying(true, PlayerState.Grinding);
			anim.CheckRightAnimationPlaying(true, PlayerState.Running);
			Assert.False(sparks.isPlaying);
			// After slowing to 0.5 and returning to 1, each clip comes back to its own base speed
			// (1 for JUMP1, 0.7 for SLIDE), so a slowdown does not compound.
			anim.UpdateAnimationSpeeds(0.5f);
			anim.UpdateAnimationSpeeds(1f);
			Assert.Equal(1f, character.animation[PlayerAnimation.JUMP1].speed);
			Assert.Equal(0.7f, character.animation[PlayerAnimation.SLIDE].speed);
		}

		/// <summary>
		/// Each part gets an Animation component, since PlayerAnimation and the checks index clips
		/// by name on it.
		/// </summary>
		static GameObject Part(string name)
		{
			GameObject part = new GameObject(name);
			part.AddComponent<Animation>();
			return part;
		}

		[Fact]
		public void PlayRidingSwitchesTheLoopingSoundByState()
		{
			// Each call stops the previous looping sound and starts the one for the new state.
			// When not riding, Running loops RideFreewheel instead of RideNormal, and Dying leaves
			// no ride loop playing.
			StartHost(true);
			GameAudioController audio = GameAudioController.Instance;
			GameAudioController.PlayRiding(true, PlayerState.Running);
			Assert.True(Looping(audio.RideNormal));
			GameAudioController.PlayRiding(true, PlayerState.OnHill);
			Assert.True(Looping(audio.RidePower) && !Looping(audio.RideNormal));
			GameAudioController.PlayRiding(true, PlayerState.MegaRamp);
			Assert.True(Looping(audio.WoodRamp) && !Looping(audio.RidePower));
			GameAudioController.PlayRiding(true, PlayerState.Grinding);
			Assert.True(Looping(audio.Grinds[0]) && !Looping(audio.RidePower));
			GameAudioController.PlayRiding(false, PlayerState.Flying);
			Assert.True(Looping(audio.Flying) && !Looping(audio.Grinds[0]));
			GameAudioController.PlayRiding(false, PlayerState.Running);
			Assert.True(Looping(audio.RideFreewheel) && !Looping(audio.Flying));
			GameAudioController.PlayRiding(true, PlayerState.Dying);
			Assert.False(Looping(audio.RideFreewheel));
		}

		/// <summary>
		/// True when any AudioSource on the audio manager's object is playing the clip and set to
		/// loop; one-shot plays of the same clip do not count.
		/// </summary>
		static bool Looping(AudioClip clip)
		{
			foreach (AudioSource source in AudioManager.Manager.gameObject.GetComponents<AudioSource>())
			{
				if (source.clip == clip && source.isPlaying && source.loop)
				{
					return true;
				}
			}
			return false;
		}

		[Fact]
		public void AnimationSpeedPausesResumesAndSlows()
		{
			// The controller sits on its own object so Scene.Frame runs it. Each frame it sets
			// clip speed from GameData: 0 while paused, otherwise UpdateTimeMultiplier.
			new GameObject("Game").AddComponent<AnimationSpeedController>();
			GameObject character = Part("Character");
			character.animation[PlayerAnimation.RUN].speed = 1f;
			character.AddComponent<AnimationSpeed>();
			GameData.UpdateTimeMultiplier = 1f;
			GameData.GameState = GameState.Playing;
			Scene.Frame();

			GameData.GameState = GameState.Pause;
			Scene.Frame();
			Assert.Equal(0f, character.animation[PlayerAnimation.RUN].speed);
			GameData.GameState = GameState.Playing;
			Scene.Frame();
			Assert.Equal(1f, character.animation[PlayerAnimation.RUN].speed);
			GameData.UpdateTimeMultiplier = 0.5f;
			Scene.Frame();
			Assert.Equal(0.5f, character.animation[PlayerAnimation.RUN].speed);
			// The multiplier and state are static, so they are put back for the tests that follow.
			GameData.UpdateTimeMultiplier = 1f;
			GameData.GameState = GameState.Menu;
		}

		[Fact]
		public void AddCoinsToRunAppliesTheDoublerAndMultiplier()
		{
			// ResetData clears the run's coins first. The second add goes through both the doubler
			// and the multiplier: 1 × 2 × 3 = 6, plus the earlier 1 gives 7.
			GameData.ResetData();
			GameData.AddCoinsToRun(1);
			Assert.Equal(1, GameData.CoinsCollectedOnRun);
			GameData.HasDoubleCoinsUpgrade = true;
			GameData.CoinMultiplier = 3;
			GameData.AddCoinsToRun(1);
			Assert.Equal(7, GameData.CoinsCollectedOnRun);
			// Put back to plain values so later tests start from the same statics.
			GameData.CoinMultiplier = 1;
			GameData.ResetData();
		}
	}
}
