// Test helper: a fresh saved-data file and an empty scene for each test.
using System;
using System.IO;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// Each test gets its own prefs file. Tests share statics and one environment variable, which
	/// is why parallel runs are disabled.
	/// </summary>
	public abstract class TestScene : IDisposable
	{
		protected readonly string PrefsFile;
		protected SceneBuilder m_Scene;

		protected TestScene()
		{
			PrefsFile = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");
			// The variable is set before the reload so the reload reads the new, empty file.
			Environment.SetEnvironmentVariable("GAME_PLAYERPREFS", PrefsFile);
			Scene.Clear();
			PlayerPrefs.Reload();
			AVMsgBox.Clear();
			// the game's statics as a new process has them (tests share one process, in any order)
			GameData.GameState = GameState.Menu;
			GameData.ResetData();
			GameData.JustRun = GameData.JustShownAd = GameData.WatchingVid = false;
			GameData.NumberOfRuns = 0;
			MenuMain.ShownMenuBefore = false;
			MenuDeath.VideoResetTime = DateTime.Now;
			AnimationSpeedController.AnimationPauseList.Clear();
		}

		// Plays the host's commands on the scene; each must be taken without complaint.
		protected void Do(params string[] commands)
		{
			foreach (string command in commands)
			{
				// Each command must return an empty reply.
				Assert.Equal(string.Empty, Program.Command(m_Scene, command));
			}
		}

		public void Dispose()
		{
			Scene.Clear();
			File.Delete(PrefsFile);
		}
	}
}
