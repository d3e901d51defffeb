// A plain stand-in for the Mad Level Manager asset, written from the game's own calls: the level
// profile is kept in PlayerPrefs and written on the console as the level-select screen would show it.
using System;
using UnityEngine;

namespace MadLevelManager
{
	public static class MadLevel
	{
		public static string currentLevelName => Application.loadedLevelName;

		public static void LoadLevelByName(string levelName) => Application.LoadLevel(levelName);
	}

	public static class MadLevelProfile
	{
		public static void SetLevelBoolean(string levelName, string property, bool value)
		{
			PlayerPrefs.SetInt(levelName + "." + property, value ? 1 : 0);
			Console.WriteLine(levelName + " " + property + " " + value);
		}

		public static void SetCompleted(string levelName, bool completed) => SetLevelBoolean(levelName, "completed", completed);
	}
}
