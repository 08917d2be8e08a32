using System;
using System.IO;
using UnityEngine;
using Xunit;

// The menus share static singletons.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the program anew, with the example's own scene: its own saved game, the
/// session state cleared, and what the stand-ins print kept in Printed.
/// </summary>
public abstract class SceneTest : IDisposable
{
	protected readonly StringWriter Printed = new StringWriter();
	protected bool DebugBuild;
	protected string WhatsNewVersion;
	readonly string m_SavedGame = Path.GetTempFileName();

	protected SceneTest()
	{
		PlayerPrefs.FilePath = m_SavedGame;
		Console.SetOut(Printed);
		GameData.IsInTutorial = false;
		GameData.HasJustBeenInRun = false;
		GameConstants.CompileForPridaraWebPortal = false;
		Application.platform = RuntimePlatform.LinuxPlayer;
	}

	/// <summary>
	/// Starts with the saved game given as key=value lines.
	/// </summary>
	protected Scene Start(params string[] savedGame)
	{
		File.WriteAllLines(m_SavedGame, savedGame);
		Scene scene = Scene.Build(DebugBuild, WhatsNewVersion);
		scene.Settle();
		return scene;
	}

	/// <summary>
	/// Starts with a collectable unlocked, so the main menu opens, and closes the launch ad.
	/// </summary>
	protected Scene StartAtMain(params string[] savedGame)
	{
		Scene scene = Start([Unlocked, .. savedGame]);
		scene.Step("close-ad");
		return scene;
	}

	protected const string Unlocked = "CollectablesUnlocked=1";

	protected int TimesPrinted(string text)
	{
		return Printed.ToString().Split(text).Length - 1;
	}

	protected static string Showing(Scene scene)
	{
		return scene.Describe().Split(Environment.NewLine)[0].Substring("menus: ".Length);
	}

	public void Dispose()
	{
		File.Delete(m_SavedGame);
	}
}
