/*
 * Tells platforms apart: a touchscreen means iPhone or Android, and quitting to desktop is allowed
 * everywhere but iPhone.
 */
using UnityEngine;

public static class AVApplication
{
	public static bool HasTouchscreen()
	{
		return Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android;
	}

	public static bool CanQuitToDesktop()
	{
		return Application.platform != RuntimePlatform.IPhonePlayer;
	}
}
