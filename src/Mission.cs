using UnityEngine;

/// <summary>
/// The saved game's mission progress.
/// </summary>
public class Mission
{
	public static int CurrentMissionIndex
	{
		get { return PlayerPrefs.GetInt("CurrentMissionIndex"); }
	}
}
