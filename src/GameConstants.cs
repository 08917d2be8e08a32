/// <summary>
/// This build's version and build flags.
/// </summary>
public static class GameConstants
{
	public static bool CompileForPridaraWebPortal = false;

	/// <summary>
	/// This build's "major.minor.patch" version.
	/// </summary>
	public static string VersionBase()
	{
		return "1.4.2";
	}
}
