using System;

/// <summary>
/// The start. Options: --debug (a debug build), --whats-new VERSION (what the what's-new server
/// says). Reads standard input, one step a line (see Scene.Step), and prints what shows after each.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		int whatsNew = Array.IndexOf(args, "--whats-new");
		Scene scene = Scene.Build(Array.IndexOf(args, "--debug") >= 0, whatsNew >= 0 && whatsNew + 1 < args.Length ? args[whatsNew + 1] : null);
		scene.Settle();
		Console.WriteLine(scene.Describe());
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length > 0)
			{
				Console.WriteLine("> " + line.Trim());
				scene.Step(line.Trim());
				Console.WriteLine(scene.Describe());
			}
		}
	}
}
