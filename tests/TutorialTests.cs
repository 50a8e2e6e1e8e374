/*
 * Follows the guided tutorial both from level 1 on the map and from TutorialScene. Steps and Hints
 * run in parallel: Hints[i] is the slide text expected after Steps[i], and the final empty string
 * means no slide follows the guess. Hint runs its commands, waits three seconds and reads the
 * first Hint line of the listing.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class TutorialTests
{
	/// <summary>The guided steps from the objective popup to the guess; book 2 on shelf 0 holds book 3, as the books keep the level's order.</summary>
	static readonly string[] Steps = { "click Play", "click Ask", "click Is the book Red?", "click Ask", "click Ask", "click Title",
		"click Does the title have a plain font?", "click Ask", "click book 2 on shelf 0", "click Guess" };

	static readonly string[] Hints = { "Tap the ask button", "Pick a question", "Tap the ask button", "Tap the ask button", "Pick a category",
		"Pick a question about the title", "Tap the ask button", "Tap the book you think hides the bookworm", "Guess this book", "" };

	/// <summary>The slide's hint on the screen after the step, or "" when no slide is shown.</summary>
	static string Hint(Runner game, params string[] commands)
	{
		// Multiline makes ^ match the start of each listing line, so only a line that begins with
		// Hint is read. The greedy .* runs to the last quote on that line.
		Match m = Regex.Match(game.Do(commands.Concat(new[] { "wait 3", "show" }).ToArray()), "^Hint \"(.*)\"", RegexOptions.Multiline);
		return m.Success ? m.Groups[1].Value : "";
	}

	[Fact]
	public void J10_Level1FromTheMap_SlidesLeadEachStep_GuessingBook3Wins()
	{
		Runner game = Play.Map();
		string shown = game.Do("click Level1", "wait 7.5", "show");
		Assert.Contains("ObjectiveLevel \"Level 1\"", shown);
		Assert.Contains("Play [button]", shown);
		ShelfDynamicBookScript shelf = Play.Live<ShelfDynamicBookScript>();
		Assert.Equal(AllLevelsData.getLevelDataWithID(1).BookIDs, shelf.bookIDs);
		// Level 1 keeps its data order on the shelf, and the bookworm hides in book 3.
		Assert.Equal(new[] { 3 }, shelf.BookWormBookIDs);

		Assert.Equal(Hints[0], Hint(game, Steps[0]));
		Texture2D cutout = Play.Live<UICutOutOverlay>().GetComponentInChildren<SpriteRenderer>().sprite.texture;
		Vector3 ask = Camera.main.WorldToScreenPoint(game.Find("Ask").transform.position);
		// The cutout overlay is fully transparent over the Ask button and half transparent at the
		// screen corner, so only the step's target is left clear.
		Assert.Equal(0, cutout.GetPixel((int)ask.x, (int)ask.y).a);
		Assert.Equal(0.5f, cutout.GetPixel(0, 0).a);
		Assert.Equal(Hints.Skip(1), Steps.Skip(1).Select(step => Hint(game, step)));

		Assert.Contains("\"Level 1 Completed\"", game.Do("wait 3", "show"));
		// Winning level 1 opens level 2 with zero stars.
		Assert.Equal(GameConstants.LEVEL_STATE_ZERO_STARS, GameState.Instance.getLevelState(2));
	}

	[Fact]
	public void J11_TutorialScene_FloatingMessage_GuidedSteps_ThenTheTitle()
	{
		Runner game = Play.Start("TutorialScene");
		Assert.Contains("\"Tutorial is about to begin!\"", game.Do("wait 0.1", "show"));
		string shown = game.Do("wait 7", "show");
		Assert.Contains("ObjectiveLevel \"Level 0\"", shown);
		// From TutorialScene, all ten steps, including the first, produce the same hints.
		Assert.Equal(Hints, Steps.Select(step => Hint(game, step)));
		shown = game.Do("wait 2", "show");
		Assert.Equal("GameScene", Engine.currentScene);
		Assert.Contains("Challenge [button]", shown);
		Assert.DoesNotContain(game.Log, line => line.StartsWith("Exception"));
	}

	[Fact]
	public void HarmlessMistake_BookTappedWhileTheSlideAsksForAsk_SlidesWait()
	{
		Runner game = Play.OpenLevel(1);
		game.Do("wait 7.5", "click Play", "wait 1");
		// A book tapped while the slide asks for Ask keeps the same hint, and after Close, Ask
		// still advances to the next slide.
		Assert.Equal("Tap the ask button", Hint(game, "click book 0 on shelf 0"));
		Assert.Equal("Pick a question", Hint(game, "click Close", "wait 1", "click Ask"));
	}
}
