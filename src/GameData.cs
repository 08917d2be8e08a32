/// <summary>
/// This session's state, not saved.
/// </summary>
public static class GameData
{
	public static int CoinsToSpend;
	public static bool IsInTutorial;
	public static bool HasJustBeenInRun;
}
