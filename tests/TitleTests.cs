/*
 * Checks GameScene's title through the runner: the buttons on a fresh save, the settings panel and
 * its saved sound switches, help pages, credits links, exit popups on the title and inside a
 * level, and the paid-version and versions menus. Tests that need persistence quit and start again
 * on one data folder. Lines counts matching listing lines, so a doubled popup can be ruled out.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TitleTests
{
	static int Lines(string shown, string part)
	{
		// Counts lines, not occurrences, so a line containing the text twice counts once.
		return shown.Split('\n').Count(line => line.Contains(part));
	}

	[Fact]
	public void J1_GameSceneStartsOnTheTitle()
	{
		string data = Play.NewDataPath();
		Runner game = Play.Start(dataPath: data);
		string shown = game.Do("show");
		foreach (string button in new[] { "Challenge [button]", "Librarian [disabled]", "Achievements [button]", "Store [button]",
			"Bookshelf [button]", "Full Version [button]", "Versions [button]", "Menu [tap]", "[sound BACKGROUND]" })
			Assert.Contains(button, shown);
		// ResourceLoader maps book ID 1 to the sprite book1_0.
		Assert.Equal("book1_0", Play.Live<ResourceLoader>().getBookSpriteFromId(1).name);

		// Progress kept as the game keeps it: challenge levels 1-5 won, level 6 open.
		for (int level = 1; level <= 5; level++) GameState.Instance.setLevelState(level, true, 3);
		GameState.Instance.setLevelState(6, false, 0);
		GameState.Instance.SaveLevelData();
		game.Do("quit");
		// The next start on the same folder reads the saved wins and enables the Librarian button.
		Assert.Contains("Librarian [button]", Play.Start(dataPath: data).Do("show"));
	}

	[Fact]
	public void J2_SettingsPanelPausesAndRemembersSound()
	{
		string data = Play.NewDataPath();
		Runner game = Play.Start(dataPath: data);
		// The menu button's position is recorded so it can be compared after the panel opens and
		// closes.
		string closed = game.Do("where Menu");
		Assert.DoesNotContain("Music [tap]", game.Do("show"));
		Assert.Contains("[sound BUTTON_CLICK]", game.Do("click Menu", "show"));
		Assert.Contains("Music [tap]", game.Do("wait 1", "show"));
		Assert.True(GameState.Instance.IsGamePaused);
		// Music toggles the background sound off, and the next click turns it back on.
		Assert.DoesNotContain("[sound BACKGROUND]", game.Do("click Music", "show"));
		Assert.Contains("[sound BACKGROUND]", game.Do("click Music", "show"));
		// Music and Effects are both switched off, so closing the menu plays no click sound.
		game.Do("click Music", "click Effects", "wait 1.5");
		Assert.DoesNotContain("[sound BUTTON_CLICK]", game.Do("click Menu", "show"));
		Assert.DoesNotContain("Music [tap]", game.Do("wait 1", "show"));
		Assert.False(GameState.Instance.IsGamePaused);
		// Opening and closing again must return the menu button to its recorded place.
		Assert.Equal(closed, game.Do("click Menu", "click Menu", "wait 1", "where Menu"));
		game.Do("quit");

		// Both switches persist across a restart, and music returns only when toggled on.
		game = Play.Start(dataPath: data);
		string shown = game.Do("click Menu", "show");
		Assert.DoesNotContain("[sound BACKGROUND]", shown);
		Assert.DoesNotContain("[sound BUTTON_CLICK]", shown);
		Assert.Contains("[sound BACKGROUND]", game.Do("wait 1", "click Music", "show"));
	}

	[Fact]
	public void J3_HelpPagesAndCreditsLinks()
	{
		Runner game = Play.Start();
		string page = game.Do("click Menu", "wait 1", "click Help", "wait 1", "show");
		Assert.Contains("Page1 \"", page);
		// The first help page has Previous disabled.
		Assert.Contains("Previous [disabled]", page);
		Assert.Contains("Next [button]", page);
		Assert.True(GameState.Instance.IsGamePaused);
		// Two Next clicks reach page 3, the last, where Next is disabled and Previous is enabled.
		page = game.Do("click Next", "wait 1", "click Next", "wait 1", "show");
		Assert.Contains("Page3 \"", page);
		Assert.DoesNotContain("Page2 \"", page);
		Assert.Contains("Previous [button]", page);
		Assert.Contains("Next [disabled]", page);
		page = game.Do("click Previous", "wait 1", "show");
		Assert.Contains("Page2 \"", page);
		Assert.Contains("Next [button]", page);
		// Closing help hides the pages and resumes the game.
		Assert.DoesNotContain("Page2", game.Do("click Close", "wait 1", "show"));
		Assert.False(GameState.Instance.IsGamePaused);

		game.Do("click Menu", "wait 1", "click Credits", "wait 1");
		string[] links = { "CalvaDex", "Kickstarter", "Facebook", "Twitter", "Website", "GarvaRo", "Incompetech",
			"Creative Commons", "ObriRix", "Folio3" };
		string opened = game.Do(links.Select(link => "click " + link).ToArray());
		// Ten links must open ten distinct URLs, so Distinct fails the test if two buttons share
		// one.
		Assert.Equal(10, opened.Split('\n').Where(line => line.StartsWith("open URL ")).Distinct().Count());
		Assert.Contains("open URL http://creativecommons.org/licenses/by/3.0/", opened);
		Assert.DoesNotContain("Folio3", game.Do("click Close", "wait 1", "show"));
	}

	[Fact]
	public void J4_ExitPopupOnTheTitleAndFromSettings()
	{
		Runner game = Play.Start();
		string popup = game.Do("key escape", "wait 1", "show");
		Assert.Contains("\"Do you want to exit the game?\"", popup);
		Assert.True(GameState.Instance.IsGamePaused);
		// No closes the popup, unpauses the game and does not quit.
		Assert.DoesNotContain("Yes [button]", game.Do("click No", "wait 1", "show"));
		Assert.False(GameState.Instance.IsGamePaused);
		Assert.False(game.Quit);

		popup = game.Do("click Menu", "wait 1", "click Exit", "wait 1", "show");
		Assert.Contains("\"Do you want to exit the game?\"", popup);
		// Exit from settings closes the panel before the popup is shown.
		Assert.DoesNotContain("Music [tap]", popup);
		game.Do("click Yes");
		Assert.True(game.Quit);
	}

	[Fact]
	public void J4_ExitPopupDuringALevelAndFromItsSettings()
	{
		// Reached(2) saves level 1 won and level 2 open, and OpenLevel clicks level 2 on the map.
		Runner game = Play.OpenLevel(2, dataPath: Play.Reached(2));
		string popup = game.Do("wait 6", "click Play", "key escape", "wait 1", "show");
		Assert.Contains("\"Leave this level?\"", popup);
		Assert.True(GameState.Instance.IsGamePaused);
		Assert.DoesNotContain("Yes [button]", game.Do("click No", "wait 1", "show"));
		Assert.False(GameState.Instance.IsGamePaused);
		// Yes leaves the level for the map, where currentLevelID is expected to read 3.
		game.Do("key escape", "wait 1", "click Yes", "wait 1");
		Assert.Equal("LevelMapScene", Engine.currentScene);
		Assert.Equal(3, GameState.Instance.currentLevelID);

		popup = game.Do("click Level2", "wait 6", "click Menu", "wait 1", "click Exit", "wait 1", "show");
		Assert.Contains("\"Leave this level?\"", popup);
		Assert.DoesNotContain("Music [tap]", popup);
		Assert.DoesNotContain("Yes [button]", game.Do("click No", "wait 1", "show"));
		Assert.False(GameState.Instance.IsGamePaused);
		game.Do("click Menu", "wait 1", "click Exit", "wait 1", "click Yes", "wait 1");
		Assert.Equal("LevelMapScene", Engine.currentScene);
	}

	[Fact]
	public void SecondEscapeShowsNoSecondExitPopupAndAClosedOneOpensAgain()
	{
		Runner game = Play.Start();
		// A second escape while the popup is open adds no second one; after No, escape opens
		// exactly one again.
		Assert.Equal(1, Lines(game.Do("key escape", "wait 1", "key escape", "wait 1", "show"), "Yes [button]"));
		Assert.Equal(0, Lines(game.Do("click No", "wait 1", "show"), "Yes [button]"));
		Assert.Equal(1, Lines(game.Do("key escape", "wait 1", "show"), "Yes [button]"));
	}

	[Fact]
	public void J5_PaidVersionPopupAndVersionMenu()
	{
		Runner game = Play.Start();
		string popup = game.Do("click Full Version", "wait 1", "show");
		Assert.Contains("Buy [button]", popup);
		Assert.Contains("open URL http://www.fullversion.example", game.Do("click Buy"));
		string closed = game.Do("click Close", "wait 1", "show");
		Assert.DoesNotContain("Buy", closed);
		Assert.Contains("Librarian [disabled]", closed);
		// Closing the popup leaves Librarian disabled, and this build is not the paid version.
		Assert.False(GameConstants.IS_PAID_VERSION);

		float up = game.Find("Versions").transform.position.y;
		Assert.Contains("no TableTop drawn", game.Do("where TableTop"));
		Assert.Contains("TableTop [button]", game.Do("click Versions", "wait 1", "show"));
		// Opening the versions menu moves the Versions button down by 5.3, compared to three
		// decimal places, and closing it moves the button back.
		Assert.Equal(up - 5.3f, game.Find("Versions").transform.position.y, 3);
		Assert.Contains("open URL http://www.game-site.example", game.Do("click TableTop"));
		Assert.DoesNotContain("TableTop", game.Do("click Versions", "wait 1", "show"));
		Assert.Equal(up, game.Find("Versions").transform.position.y, 3);
	}
}
