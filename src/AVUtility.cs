using System;
using UnityEngine;

public static class AVUtility
{
	/// <summary>
	/// A plain key's stored form: its characters in reverse order.
	/// </summary>
	public static string ScrambleStringFlip(string s)
	{
		char[] chars = s.ToCharArray();
		Array.Reverse(chars);
		return new string(chars);
	}

	public static void TweenPositionEaseInOut(GameObject go, float time, Vector3 pos)
	{
		TweenPosition.Begin(go, time, pos).method = UITweener.Method.EaseInOut;
	}

	/// <summary>
	/// Whether this runs on a low-end iOS device, one with less than 1 GB of memory.
	/// </summary>
	public static bool IsIOSDeviceGash()
	{
		return Application.platform == RuntimePlatform.IPhonePlayer && SystemInfo.systemMemorySize < 1024;
	}
}
