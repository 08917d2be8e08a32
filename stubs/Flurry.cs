// Stand-in for the Flurry analytics service: prints each event it is asked to track.
using System;

public static class Flurry
{
	public static void TrackEvent(string eventName, string value, string key)
	{
		Console.WriteLine("Flurry: " + eventName + " {" + key + ": " + value + "}");
	}
}
