// Saved data, bikes and characters, and the smaller parts the run rests on.
using System;
using System.Collections.Generic;
using System.IO;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Checks what survives a restart of the game and the smaller parts the run rests on, mostly by
	/// building objects and calling their methods directly. Restart saves PlayerPrefs, clears the
	/// scene, reloads the saved file and rebuilds, so values read afterwards come from storage. The
	/// first test writes choices, wallet, items and mission progress and reads them back this way.
	/// The other tests cover bike and token lookups, used-item counters, the gem video's wait, car
	/// placement and reuse, obstacle hits, gizmo lines, texture quality choice, the compile time
	/// file and character asset loading. The file-writing tests restore what they change in
	/// finally.
	/// </summary>
	public class SavedDataTests : TestScene
	{
		// A new start of the game: the saved file is read again and the scene built anew.
		static SceneBuilder Restart()
		{
			// Save writes the prefs out before Reload reads them back. CoinsToSpend is zeroed so
			// any coins seen afterwards come from the saved file, not from the value left in
			// memory.
			PlayerPrefs.Save();
			Scene.Clear();
			PlayerPrefs.Reload();
			GameData.CoinsToSpend = 0;
			return SceneBuilder.Build();
		}

		[Fact]
		public void ChoicesWalletItemsAndMissionsSurviveARestart()
		{
			// A fresh host and a tap on the girl button write the character choice to prefs as id
			// 3, with bike 2.
			SceneBuilder scene = SceneBuilder.Build();
			Program.Command(scene, "wait 6");
			Program.Command(scene, "tap MenuMain.GirlButton");
			Program.Command(scene, "wait 2");
			// what the shop and a finished run write
			PlayerData.Helmet = 8;
			PlayerData.Magnet = 2;
			PlayerData.Gems = 14;
			BikeData.SashaBike.Unlock();
			CharacterData.Sasha.Unlock(0);
			// The same steps as the end of a run: the run total starts at 0, 40 coins are added,
			// then banked into the spendable total and saved as PlayerData.Coins.
			GameData.CoinsCollectedOnRun = 0;
			GameData.AddCoinsToRun(40);
			GameData.CoinsToSpend += GameData.CoinsCollectedOnRun;
			PlayerData.Coins = GameData.CoinsToSpend;

			Restart();

			Assert.Equal(3, PlayerPrefs.GetInt("CharacterSelected"));
			Assert.Equal(2, PlayerPrefs.GetInt("BikeSelected"));
			Assert.Equal(40, GameData.CoinsToSpend);
			Assert.Equal(14, GameData.GemsToSpend);
			Assert.Equal(8, GameData.HelmetQuantity);
			Assert.Equal(2, GameData.MagnetLevel);
			// The first one-star mission has counted the 40 coins, and that progress is saved too.
			Assert.Equal(40f, Mission.OneStarMissions[0].Progress);
			Assert.True(CharacterData.GetDataForID(3).IsUnlocked(0) && CharacterData.Sasha.IsUnlocked(0));
			Assert.True(BikeData.GirlBike.IsUnlocked && BikeData.SashaBike.IsUnlocked);
		}

		[Fact]
		public void SashaBikeTokensUnlockItAndTheCatalogueAnswers()
		{
			// The token count is written to prefs. After a reload SashaBike counts as unlocked but
			// not equipped until SetAsSelected saves its id, 10, as BikeSelected.
			new EricaBikeToken().CurrentTokens = 25;
			PlayerPrefs.Reload();
			Assert.True(BikeData.SashaBike.IsUnlocked);
			Assert.False(BikeData.SashaBike.IsEquipped);
			BikeData.SashaBike.SetAsSelected();
			PlayerPrefs.Reload();
			Assert.True(BikeData.SashaBike.IsEquipped);
			Assert.Equal(10, PlayerPrefs.GetInt("BikeSelected"));
			Assert.False(BikeData.NinjaBike.IsUnlocked);

			// Lookups that miss differ by method: GetDataForName gives null and GetPriceForType
			// gives -1, but GetDataForType throws.
			Assert.Same(BikeData.SashaBike, BikeData.GetDataForID(10));
			Assert.Same(BikeData.NinjaBike, BikeData.GetDataForName("Storm"));
			Assert.Null(BikeData.GetDataForName("Nope"));
			Assert.Equal(325000, BikeData.GetPriceForType(3));
			Assert.Equal(-1, BikeData.GetPriceForType(99));
			Assert.False(BikeData.GetIsSpecialCostume(10));
			BikeData[] ordered = BikeData.GetOrderedBikes();
			// GetOrderedBikes lists 8 bikes, with BoyBike first and RobotBike last.
			Assert.Equal(8, ordered.Length);
			Assert.Same(BikeData.BoyBike, ordered[0]);
			Assert.Same(BikeData.RobotBike, ordered[7]);
			Assert.Throws<Exception>(delegate() { BikeData.GetDataForType(99); });
		}

		[Fact]
		public void UsedCountersCountEachKindOnce()
		{
			new GameObject("Services").AddComponent<GoogleAnalytics>();
			// The Local flags and both counters are static, so they are reset before counting.
			PlayerData.LocalHelmet = PlayerData.LocalSuperBoost = PlayerData.LocalDeathRocket = false;
			PlayerData.LocalMagnet = PlayerData.LocalMult = PlayerData.LocalJetpack = false;
			PlayerData.NumDiffConsumablesUsed = 0;
			PlayerData.NumDiffPowerupsUsed = 0;
			// Three helmet changes and two super boost changes count as two kinds, not five uses.
			// Picking up the magnet twice and the jetpack once likewise counts two powerups.
			GameData.HelmetQuantity = 3;
			GameData.HelmetQuantity = 2;
			GameData.HelmetQuantity = 1;
			GameData.SuperBoostQuantity = 2;
			GameData.SuperBoostQuantity = 1;
			Assert.Equal(2, PlayerData.NumDiffConsumablesUsed);
			PlayerData.PickedUpMagnet = true;
			PlayerData.PickedUpMagnet = true;
			PlayerData.PickedUpJetpack = true;
			Assert.Equal(2, PlayerData.NumDiffPowerupsUsed);
		}

		[Fact]
		public void GemVideoWaitsADay()
		{
			Assert.True(PlayerData.CanShowGemVideo());
			PlayerData.GemVideoWatched();
			Assert.False(PlayerData.CanShowGemVideo());
			// The watch time is stored in seconds. Moving it back 86000 s keeps it under a day
			// (86400 s); moving it back 86402 s puts it just past a day, so the video is offered
			// again.
			int watched = PlayerPrefs.GetInt("TimeClickedVideo ");
			PlayerPrefs.SetInt("TimeClickedVideo ", watched - 86000);
			Assert.False(PlayerData.CanShowGemVideo());
			PlayerPrefs.SetInt("TimeClickedVideo ", watched - 86402);
			Assert.True(PlayerData.CanShowGemVideo());
		}

		[Fact]
		public void CarsCrossTheCellInEachDirectionWrapAndAreReused()
		{
			CarSceneryObjectManager cars = new GameObject("Cars").AddComponent<CarSceneryObjectManager>();
			cars.CarMeshPrefab = new GameObject("Car");
			// half is how far the cars are spread on either side of the cell's centre along its
			// street.
			float half = GameData.CELL_SIZE - GameData.INSIDE_STREET_BUFFER;
			enCellDir[] directions = new enCellDir[] { enCellDir.North, enCellDir.East, enCellDir.South, enCellDir.West };
			List<AVManagedGameObject> first = null;
			foreach (enCellDir dir in directions)
			{
				stCell cell = new stCell();
				cell.CellDirection = dir;
				cell.CellPosition = new Vector3(100f, 0f, 200f);
				// Four cars are spread evenly at -half, -half/2, 0 and half/2 from the centre. For
				// North and South they run along X with heading 270; for East and West they run
				// along Z with heading 180. The other coordinate stays at the cell's.
				cars.OnConstruct(4, cell);
				List<AVManagedGameObject> meshes = new List<AVManagedGameObject>();
				foreach (UnityEngine.Object found in UnityEngine.Object.FindObjectsOfType(typeof(AVManagedGameObject)))
				{
					meshes.Add((AVManagedGameObject)found);
				}
				Assert.Equal(4, meshes.Count);
				bool acrossX = dir == enCellDir.North || dir == enCellDir.South;
				List<float> along = new List<float>();
				foreach (AVManagedGameObject mesh in meshes)
				{
					Vector3 p = mesh.transform.position;
					along.Add(acrossX ? p.x - 100f : p.z - 200f);
					Assert.Equal(acrossX ? 200f : 100f, acrossX ? p.z : p.x);
					Assert.Equal(acrossX ? 270f : 180f, mesh.transform.eulerAngles.y, 0.1f);
				}
				along.Sort();
				for (int i = 0; i < 4; i++)
				{
					Assert.Equal(-half + i * half / 2f, along[i], 0.001f);
				}
				// The first cell's meshes are kept; each later cell must reuse exactly those four
				// objects, and Release leaves them inactive until the next OnConstruct.
				if (first == null)
				{
					first = meshes;
				}
				Assert.True(new HashSet<AVManagedGameObject>(first).SetEquals(meshes));
				cars.Release();
				Assert.False(first[0].gameObject.activeSelf);
			}

			// One car in a default cell checks the wrap. With a fixed 2 s step, the second update
			// carries it past half; it is wrapped back so that after the third update it stands
			// where it was after the first.
			stCell north = new stCell();
			cars.OnConstruct(1, north);
			Transform car = ((AVManagedGameObject)UnityEngine.Object.FindObjectOfType(typeof(AVManagedGameObject))).transform;
			Scene.FrameStep = 2f;
			Scene.Frame();
			cars.OnUpdate();
			float x = car.position.x;
			cars.OnUpdate();
			Assert.True(car.position.x > half);
			cars.OnUpdate();
			Assert.Equal(x, car.position.x, 0.001f);
		}

		[Fact]
		public void ObstacleHitByTheRunDisablesItsCollidersOnce()
		{
			GameObject go = new GameObject("Obstacle");
			go.AddComponent<BoxCollider>();
			go.AddComponent<BoxCollider>();
			SmashObstacle obstacle = go.AddComponent<SmashObstacle>();
			// With Ignore set to 1, the second collider stays enabled and only the first is turned
			// off by the hit.
			obstacle.Ignore = 1;
			// OnStart is called only if setup has not already filled boxColliders, so the
			// colliders are not gathered twice.
			if (obstacle.boxColliders == null)
			{
				obstacle.OnStart(go.GetComponents<BoxCollider>());
			}
			obstacle.OnHit(true);
			Assert.True(obstacle.beenHit);
			Assert.False(obstacle.boxColliders[0].enabled);
			Assert.True(obstacle.boxColliders[1].enabled);
			// The hit sets a spin of size 10 in either direction and a small upward push of 0.01.
			Assert.Equal(10f, Math.Abs(obstacle.hitRotationDirection));
			Assert.Equal(0.01f, obstacle.hitDirection.y, 0.001f);
		}

		[Fact]
		public void GizmosTriggerLogAndUIRootHeight()
		{
			CellCollisionManager manager = new GameObject("Cell").AddComponent<CellCollisionManager>();
			manager.transform.position = new Vector3(0f, 0f, 40f);
			CellCollisionArea area = new CellCollisionArea();
			// LengthEnd 2 is past the allowed range: drawing clamps it to 1 and writes the clamped
			// value back into the area.
			area.LengthEnd = 2f;
			area.LeanStart = -1f;
			area.LeanEnd = 1f;
			manager.CollisionAreas = new CellCollisionArea[] { area };
			manager.OnDrawGizmos();
			float half = GameData.CELL_SIZE - GameData.INSIDE_STREET_BUFFER;
			// One area draws 12 lines. The first runs at x 1, the clamped end, from z 40 + half to
			// 40 − half around the cell's position, and the fifth sits at height 0.6.
			Assert.Equal(12, Gizmos.Lines.Count);
			Assert.Equal(1f, area.LengthEnd);
			Assert.Equal(1f, Gizmos.Lines[0][0].x, 0.001f);
			Assert.Equal(40f + half, Gizmos.Lines[0][0].z, 0.001f);
			Assert.Equal(40f - half, Gizmos.Lines[0][1].z, 0.001f);
			Assert.Equal(-1f, Gizmos.Lines[1][1].x, 0.001f);
			Assert.Equal(0.6f, Gizmos.Lines[4][0].y, 0.001f);

			GameObject player = new GameObject("Player");
			player.AddComponent<TriggerCollisions>();
			// Console output is captured while the trigger fires and restored before the assert,
			// so a failing check still prints normally.
			StringWriter output = new StringWriter();
			TextWriter saved = Console.Out;
			Console.SetOut(output);
			player.SendMessage("OnTriggerEnter", new GameObject("Coin").AddComponent<BoxCollider>());
			Console.SetOut(saved);
			Assert.Contains("HIT SOMETHING", output.ToString());

			GameObject root = new GameObject("UI Root");
			root.AddComponent<NGUIResolutionManager>();
			// Adding NGUIResolutionManager gives the root a UIRoot whose manual height is 1133.
			Assert.Equal(1133, root.GetComponent<UIRoot>().manualHeight);
		}

		[Fact]
		public void SmartTextureTakesTheSdOneAtLowestQuality()
		{
			// The test files go under Resources in the test output folder, and the folder is
			// removed in finally even if a check fails.
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", "SavedTest");
			Directory.CreateDirectory(folder);
			try
			{
				File.WriteAllText(Path.Combine(folder, "tex.png"), "");
				File.WriteAllText(Path.Combine(folder, "tex-sd.png"), "");
				File.WriteAllText(Path.Combine(folder, "hd.png"), "");
				// At quality 0 the -sd file is chosen when present, with size multiplier 2;
				// without one, the full file loads at multiplier 1. At quality 2 the full file is
				// used.
				QualitySettings.SetQualityLevel(0);
				SmartTexture2D sd = new SmartTexture2D("SavedTest/tex");
				SmartTexture2D hdOnly = new SmartTexture2D("SavedTest/hd");
				Assert.Equal("SavedTest/tex-sd", sd.Texture.name);
				Assert.Equal(2f, sd.SizeMultiplier);
				Assert.Equal("SavedTest/hd", hdOnly.Texture.name);
				Assert.Equal(1f, hdOnly.SizeMultiplier);
				QualitySettings.SetQualityLevel(2);
				SmartTexture2D hd = new SmartTexture2D("SavedTest/tex");
				Assert.Equal("SavedTest/tex", hd.Texture.name);
				Texture2D loaded = hd.Texture;
				// Unload drops the loaded texture, so reading Texture again yields a new object.
				hd.Unload();
				Assert.NotSame(loaded, hd.Texture);
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public void CompileTimeCheckerWritesTheTimeItRunsAt()
		{
			// The checker writes under Assets/Scripts/Config relative to the current directory, so
			// the test works in a fresh temp folder and moves back in finally.
			string folder = Path.Combine(Path.GetTempPath(), "ctc-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(folder, "Assets/Scripts/Config"));
			string previous = Directory.GetCurrentDirectory();
			try
			{
				Directory.SetCurrentDirectory(folder);
				// The time is read on both sides of the constructor because the clock may pass a
				// second boundary meanwhile; the written code must hold one of the two.
				string before = DateTime.Now.ToString();
				new CompileTimeChecker();
				string after = DateTime.Now.ToString();
				string code = File.ReadAllText(Path.Combine(folder, "Assets/Scripts/Config/CurrentCompileTime.cs"));
				Assert.Contains("public static class CurrentCompileTime", code);
				Assert.True(code.Contains("Time = \"" + before + "\";") || code.Contains("Time = \"" + after + "\";"));
			}
			finally
			{
				Directory.SetCurrentDirectory(previous);
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public void AllCharactersBikesAndGlidersLoadAndClear()
		{
			BMXCharaceBikeManager manager = new GameObject("Game").AddComponent<BMXCharaceBikeManager>();
			List<BMXCharacterAssetData>[] parts = new List<BMXCharacterAssetData>[] { new List<BMXCharacterAssetData>(), new List<BMXCharacterAssetData>(), new List<BMXCharacterAssetData>() };
			// Ids 0 to 12 each give a character, a bike and a glider that load; id 13 gives no
			// character.
			for (int i = 0; i < 13; i++)
			{
				parts[0].Add(manager.GetCharacter(i, 0));
				parts[1].Add(manager.GetBike(i, 0));
				parts[2].Add(manager.GetGlider(i, 0));
			}
			foreach (List<BMXCharacterAssetData> list in parts)
			{
				foreach (BMXCharacterAssetData data in list)
				{
					data.Load();
					Assert.True(data.IsLoaded(), data.Path);
				}
			}
			Assert.Null(manager.GetCharacter(13, 0));
			// Each Clear unloads only its own kind: clearing characters leaves every bike loaded.
			manager.ClearCharacters();
			Assert.False(parts[0].Exists(delegate(BMXCharacterAssetData d) { return d.IsLoaded(); }));
			Assert.True(parts[1].TrueForAll(delegate(BMXCharacterAssetData d) { return d.IsLoaded(); }));
			manager.ClearBikes();
			manager.ClearGliders();
			Assert.False(parts[1].Exists(delegate(BMXCharacterAssetData d) { return d.IsLoaded(); }) || parts[2].Exists(delegate(BMXCharacterAssetData d) { return d.IsLoaded(); }));
		}
	}
}
