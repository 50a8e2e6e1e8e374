using System;

/// <summary>
/// The start: builds the first scene (GameScene, or the one named) and plays the typed commands.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		var runner = new Runner();
		runner.Start(args.Length > 0 ? args[0] : "GameScene");
		string line;
		while (!runner.Quit && (line = Console.ReadLine()) != null) {
			string output = runner.Run(line);
			if (output.Length > 0) Console.Write(output);
		}
		runner.Stop();
		return 0;
	}
}
