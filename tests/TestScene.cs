// Test helper: a fresh saved-data file and an empty scene for each test.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	public abstract class TestScene : IDisposable
	{
		protected readonly string PrefsFile;

		protected TestScene()
		{
			PrefsFile = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");
			Environment.SetEnvironmentVariable("GAME_PLAYERPREFS", PrefsFile);
			Scene.Clear();
			PlayerPrefs.Reload();
			AVMsgBox.Clear();
		}

		public void Dispose()
		{
			Scene.Clear();
			File.Delete(PrefsFile);
		}
	}
}
