using System;
using UnityEngine;

/// <summary>
/// The achievements that the saved game has completed, kept in PlayerPrefs as a comma-separated
/// list of their ids.
/// </summary>
public static class AchievementData
{
	static string[] Completed()
	{
		return PlayerPrefs.GetString("CompletedAchievements").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
	}

	public static int CompletedAchievements()
	{
		return Completed().Length;
	}

	public static void SendAchievementsToGameCenter()
	{
		foreach (string id in Completed())
		{
			Social.ReportProgress(id, 100.0, success => { });
		}
	}
}
