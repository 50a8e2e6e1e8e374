using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class LevelTests
{
	readonly ITestOutputHelper output;
	public LevelTests(ITestOutputHelper output) { this.output = output; }

	/// <summary>A data folder whose saved progress, written by the game's own GameState in a first run, unlocks the level.</summary>
	static string Unlocked(int level)
	{
		string path = Play.NewDataPath();
		Runner first = Play.Start(dataPath: path);
		for (int i = 1; i < level; i++) GameState.Instance.setLevelState(i, true, 3);
		GameState.Instance.setLevelState(level, false, 0);
		GameState.Instance.SaveData();
		first.Do("quit");
		return path;
	}

	[Fact]
	public void Scratch()
	{
		Runner game = Play.OpenLevel(2, dataPath: Unlocked(2));
		output.WriteLine(game.Do("show"));
		output.WriteLine("----");
		output.WriteLine(game.Do("wait 6", "click Play", "wait 1", "click Ask", "wait 1", "show"));
		var shelf = Play.Live<ShelfDynamicBookScript>();
		output.WriteLine("worm " + string.Join(",", shelf.BookWormBookIDs));
		output.WriteLine(game.Do("click Is the book Red?", "click Ask", "wait 3", "show"));
		output.WriteLine(string.Join("\n", game.Log.Where(l => l.Contains("Exception") || l.StartsWith("Error"))));
	}
}
