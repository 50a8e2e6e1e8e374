/*
 * Drives the level map through the runner's text commands and asserts on the printed listing and
 * on static game state such as Engine.currentScene and GameState.Instance. Each test opens the map
 * from a fresh data folder, or from one where Play.Reached has saved won levels in an earlier run.
 * Clicks, drags, waits and key presses follow. Icon reads level icons directly from
 * LevelIconController, so component state the listing does not print can be checked.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MapTests
{
	[Fact]
	public void J6_FreshMapOpensLevel1AndTheBookwormStartsIt()
	{
		Runner game = Play.Map();
		string shown = game.Do("show");
		Assert.Contains("Level1 [button]", shown);
		Assert.DoesNotContain("Level2 [button]", shown);
		// Enumerable.Range(2, 49) yields 2 through 50, so on a fresh save every icon after the
		// first must have its Button disabled.
		Assert.All(Enumerable.Range(2, 49), n => Assert.False(Icon(n).GetComponent<Button>().enabled));
		game.Do("wait 2");
		// Splitting a reply such as "Level1 (0.0, -8.2, ..." on spaces makes field 1 the x
		// coordinate with its bracket, so only the horizontal positions of the bookworm and Level1
		// are compared.
		Assert.Equal(game.Do("where Level1").Split(' ')[1], game.Do("where Bookworm").Split(' ')[1]);
		Assert.StartsWith("map_bookworm_", Play.Live<BookwormAnimationScript>().GetComponent<Image>().sprite.name);
		game.Do("click Bookworm");
		Assert.Equal("GameScene", Engine.currentScene);
		Assert.True(ScreenManager.transitionFromLevelScreen);
		Assert.Equal(1, GameState.Instance.currentLevelID);
	}

	[Fact]
	public void ChallengeMapShowsStarsAndOffersThePaidVersionAtLevel21()
	{
		// Reached(21, 1, 2) saves challenge levels 1-20 won with two stars and level 21 open, with
		// librarian mode still at level 1.
		Runner game = Play.Map(false, Play.Reached(21, 1, 2));
		Assert.Equal("level_icon_2", Icon(1).GetComponent<Image>().sprite.name);
		Assert.Equal("level_icon_locked", Icon(22).GetComponent<Image>().sprite.name);
		// The reached level is expected to have x and y at 0.0 when the map opens.
		Assert.Contains("(0.0, 0.0", game.Do("where Level21"));
		// Icon 22 is locked, so clicking it opens no popup and the later Buy click finds nothing
		// drawn.
		Assert.Contains("no Buy drawn", game.Do("click 22", "wait 1", "click Buy"));
		Assert.Equal("LevelMapScene", Engine.currentScene);
		string shown = game.Do("click 21", "wait 1", "show");
		Assert.Contains("Buy [button]", shown);
		Assert.Contains("Message \"Get the full version to play every level.\"", shown);
		Assert.Contains("open URL", game.Do("click Buy"));
		Assert.DoesNotContain("Buy [button]", game.Do("click Close", "wait 0.5", "show"));
		Assert.Contains("Level2 (", game.Do("drag Level20 1500", "drag ScrollArea 1500", "where Level2"));
		// After the three downward drags, Level1 is expected at y -8.2.
		Assert.Contains("Level1 (0.0, -8.2", game.Do("drag ScrollArea 1500", "where Level1"));
		Assert.Contains("Level21 [button]", game.Do("drag ScrollArea -3000", "show"));
		Assert.Contains("Level50 (2.5, 8.4", game.Do("drag ScrollArea -3000", "drag ScrollArea -3000", "where Level50"));
		shown = game.Do("drag ScrollArea 3000", "drag ScrollArea 3000", "drag ScrollArea 3000", "click Level2", "wait 6", "show");
		Assert.Equal(2, GameState.Instance.currentLevelID);
		Assert.Contains("ObjectiveLevel \"Level 2\"", shown);
	}

	[Fact]
	public void LibrarianMapHasItsOwnStatesAndOffersThePaidVersionAtLevel11()
	{
		// Reached(21, 11, 2) opens librarian level 11 with levels 1-10 won, so icon 12 is the
		// first locked one.
		Runner game = Play.Map(true, Play.Reached(21, 11, 2));
		string shown = game.Do("show");
		Assert.Contains("\"Librarian Mode\"", shown);
		Assert.Contains("Level11 [button]", shown);
		Assert.False(Icon(12).GetComponent<Button>().enabled);
		Assert.Contains("Buy [button]", game.Do("click 11", "wait 1", "show"));
		game.Do("click Close", "wait 0.5", "click Back");
		Assert.Equal("GameScene", Engine.currentScene);
		Assert.Contains(game.Log, l => l.Contains("Free Version:Title Screen"));
	}

	[Fact]
	public void EscapeOnTheMapReturnsToTheTitle()
	{
		Runner game = Play.Map();
		game.Do("key escape");
		Assert.Equal("GameScene", Engine.currentScene);
		Assert.Contains(game.Log, l => l.Contains("Free Version:Title Screen"));
	}

	/// <summary>
	/// Reads the icon object by level number rather than through the listing, so Button.enabled and
	/// the sprite can be asserted.
	/// </summary>
	static GameObject Icon(int number)
	{
		return LevelIconController.GetLevelIconByNumber(number);
	}
}
