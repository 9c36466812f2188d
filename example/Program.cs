// The start: plays Unity's part for the game. It registers the scenes and the assets the
// scripts load, loads MainGarage, then reads the player's commands from standard input.
// Usage: dotnet run --project example [-- PREFS_FILE]   (default: playerprefs.txt in the working folder)
using System;
using UnityEngine;

namespace Example
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			Host.Start(args.Length > 0 ? args[0] : "playerprefs.txt");
			Commands commands = new Commands();
			string line;
			while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
			{
				if (!commands.Run(line)) break;
			}
			PlayerPrefs.Save();
		}
	}
}
