// Plays the game as the example does: a fresh prefs file, the garage loaded by Host.Start, and
// the player's commands. No test may leave an error or exception behind.
using System;
using System.IO;
using Example;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
	public abstract class Play : IDisposable
	{
		protected readonly string prefsPath = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");
		readonly Commands commands = new Commands();

		protected Play() { Host.Start(prefsPath); }

		/// <summary>Starts the game again on the saved prefs, as a second run of the example.</summary>
		protected void Restart() { PlayerPrefs.Save(); Host.Start(prefsPath); }

		protected void Do(params string[] lines) { foreach (string line in lines) commands.Run(line); }

		protected static string Label(string name) { return Host.Find(name).GetComponent<UILabel>().text; }

		protected static bool Enabled(string name) { return Host.Find(name).GetComponent<UIButton>().isEnabled; }

		protected static bool Active(string name) { GameObject g = Host.Find(name); return g != null && g.activeInHierarchy; }

		protected static string Scene { get { return SceneManager.GetActiveScene().name; } }

		/// <summary>Drives out of the garage into free roam.</summary>
		protected void DriveToFreeroam(string mode = "FreeModeButton")
		{
			Do("call MainGarageManager.DriveButton", "call MainGarageManager." + mode, "wait 2");
			Assert.Equal("Freeroam", Scene);
		}

		public void Dispose()
		{
			Assert.Empty(Engine.Errors);
			File.Delete(prefsPath);
		}
	}
}
