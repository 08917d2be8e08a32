using UnityEngine;

/// <summary>
/// The collectables menu.
/// </summary>
public class CollectablesMenu : IMenu
{
	/// <summary>
	/// Whether the saved game has any collectable unlocked.
	/// </summary>
	public bool HasUnlocked()
	{
		return PlayerPrefs.GetInt("CollectablesUnlocked") > 0;
	}
}
