/*
 * Reads and writes the player's gems, coins and two new-tag flags straight through PlayerPrefs
 * with nothing cached here; SaveAll commits them.
 */
using UnityEngine;

/// <summary>
/// The player's saved progress, kept in PlayerPrefs.
/// </summary>
public static class PlayerData
{
	public static int Gems
	{
		get { return PlayerPrefs.GetInt("Gems"); }
		set { PlayerPrefs.SetInt("Gems", value); }
	}

	public static int Coins
	{
		get { return PlayerPrefs.GetInt("Coins"); }
		set { PlayerPrefs.SetInt("Coins", value); }
	}

	public static bool ShowingNewMissionTag
	{
		// Only a stored 1 reads as true; a missing key reads 0, and so false, as does any other
		// number.
		get { return PlayerPrefs.GetInt("ShowingNewMissionTag") == 1; }
		set { PlayerPrefs.SetInt("ShowingNewMissionTag", value ? 1 : 0); }
	}

	public static bool ShowingNewDailyMissionTag
	{
		get { return PlayerPrefs.GetInt("ShowingNewDailyMissionTag") == 1; }
		set { PlayerPrefs.SetInt("ShowingNewDailyMissionTag", value ? 1 : 0); }
	}

	public static void SaveAll()
	{
		PlayerPrefs.Save();
	}
}
