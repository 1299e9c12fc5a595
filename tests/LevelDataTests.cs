// The shipped level data loads into AGSegmentManager; PlayerData's secure values.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class LevelDataTests : TestScene
	{
		/// <summary>
		/// One Frame lets the scene send Start to the three new components, which are awake,
		/// enabled and not yet started, so any work they do in Start has run before the caller
		/// asserts.
		/// </summary>
		static void LoadLevelData()
		{
			GameObject game = new GameObject("Game");
			game.AddComponent<AVTileLoader>();
			game.AddComponent<AVSegmentLoader>();
			game.AddComponent<csGranRun>();
			Scene.Frame();
		}

		[Fact]
		public void ShippedLevelDataFillsEverySegmentList()
		{
			// Emptying the city list first means the NotEmpty check below can only pass if this
			// load refilled it, not because an earlier test left segments behind.
			AGSegmentManager.CitySegments = new AGSegmentManager.AGSegment[0];
			LoadLevelData();

			AGSegmentManager.AGSegment[][] lists = new AGSegmentManager.AGSegment[][]
			{
				AGSegmentManager.CitySegments, AGSegmentManager.ParkSegments, AGSegmentManager.GliderSegments,
				AGSegmentManager.GliderSegments2, AGSegmentManager.BoostSegments, AGSegmentManager.FromParkTransitionSegments,
				AGSegmentManager.FromCityTransitionSegments, AGSegmentManager.MegaRampSegments, AGSegmentManager.TutorialSegments
			};
			foreach (AGSegmentManager.AGSegment[] list in lists)
			{
				Assert.NotEmpty(list);
			}
			AGSegmentManager.AGSegment city = Array.Find(AGSegmentManager.CitySegments, delegate(AGSegmentManager.AGSegment s) { return s.Name == "City_Start"; });
			// The tiles keep the order the segment lists them in, so indexes 0, 1 and 2 below are
			// the coin, curve and obstacle tiles respectively.
			Assert.Equal(new string[] { "Straight_Coins", "Jump_Curve", "Obstacle_Bus" }, Array.ConvertAll(city.Definitions, delegate(AVTile t) { return t.Name; }));
			Assert.Equal(5000f, city.MaxSpawnDistance);
			Assert.Equal(3, city.Definitions[0].CoinLocations.Length);
			Assert.NotEmpty(city.Definitions[1].CoinCurves);
			Assert.NotEmpty(city.Definitions[2].Obstacles);
			// a segment with no location goes to both city and park; a generic transition to both transitions
			Assert.Contains(AGSegmentManager.ParkSegments, delegate(AGSegmentManager.AGSegment s) { return s.Name == "Bridge_Anywhere"; });
			Assert.Contains(AGSegmentManager.CitySegments, delegate(AGSegmentManager.AGSegment s) { return s.Name == "Bridge_Anywhere"; });
			// Same needs one shared instance: the generic transition must be the very object at
			// the head of both transition lists.
			Assert.Same(AGSegmentManager.FromParkTransitionSegments[0], AGSegmentManager.FromCityTransitionSegments[0]);
			Assert.NotEmpty(AVTileLoader.tileList()["Powerup_Magnet"].Powerups);
		}

		[Fact]
		public void SegmentNamingAnUnknownTileFailsToLoad()
		{
			// A normal load runs first so that the array it produced can be compared by reference
			// after the bad load.
			LoadLevelData();
			AGSegmentManager.AGSegment[] loaded = AGSegmentManager.CitySegments;
			// The bad file goes beside the shipped level data in the output folder, and the
			// finally block deletes it even when an assertion fails, so later tests never load it.
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", "JSON", "LevelData", "BadSegments.json");
			File.WriteAllText(file, "{ \"Segments\": [ { \"Name\": \"Bad\", \"location\": \"City\", \"Tiles\": [\"No_Such_Tile\"] } ] }");
			try
			{
				// The unknown tile name must make the load throw KeyNotFoundException, and Same
				// then shows the city list still holds the earlier array rather than a half-built
				// one.
				Assert.Throws<KeyNotFoundException>(delegate() { AVSegmentLoader.Load("BadSegments"); });
				Assert.Same(loaded, AGSegmentManager.CitySegments);
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void SecureValuesSurviveAReloadAndTamperingReadsAsDefault()
		{
			// Setting the values and reloading from disk shows that both round-trip through the
			// saved file.
			PlayerData.Gems = 25;
			PlayerData.CoinDoubler = 1;
			PlayerPrefs.Reload();
			Assert.Equal(25, PlayerData.Gems);
			Assert.Equal(1, PlayerData.CoinDoubler);

			// raise the gem count by hand in the saved file: its scrambled twin no longer agrees
			string key = "i\t" + AVUtility.ScrambleStringFlip("GemValue") + "\t";
			string[] lines = File.ReadAllLines(PrefsFile);
			int edited = 0;
			for (int i = 0; i < lines.Length; i++)
			{
				if (lines[i].StartsWith(key))
				{
					lines[i] = key + "999";
					edited++;
				}
			}
			File.WriteAllLines(PrefsFile, lines);
			PlayerPrefs.Reload();
			Assert.Equal(1, edited);
			// The tampered gem count reads back as 10, neither 999 nor the saved 25, while
			// CoinDoubler keeps its 1. Only the edited value falls back.
			Assert.Equal(10, PlayerData.Gems);
			Assert.Equal(1, PlayerData.CoinDoubler);
		}
	}
}
