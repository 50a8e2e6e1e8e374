/*
 * Covers the achievements and store screens opened from the title. Each test except the last seeds
 * progress in a first run through the game's own state classes, stops it, then starts again on the
 * same data folder, so the screens show only what was saved. All collects components from live,
 * active objects. StoreIcon and Sprite turn an item or drawn object into the sprite name the
 * player sees, and those names carry the state word the assertions check.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RewardsTests
{
	/// <summary>The title's achievements or store button tapped, then the scene loads.</summary>
	static Runner OpenFromTitle(bool store, string dataPath)
	{
		Runner game = Play.Start("GameScene", dataPath);
		game.Do(store ? "click Store" : "click Achievements", "wait 0.1");
		return game;
	}

	static T[] All<T>() where T : Component
	{
		// IsLive and activeInHierarchy together drop destroyed and hidden objects, and objects
		// without a T are skipped. The result keeps the order of Engine.objects, which the
		// index-based icon checks rely on.
		return Engine.objects.Where(go => Engine.IsLive(go) && go.activeInHierarchy).Select(go => go.GetComponent<T>()).Where(c => c != null).ToArray();
	}

	/// <summary>The sprite a player sees on the store item named NAME.</summary>
	static string StoreIcon(string name)
	{
		// Single throws when no item, or more than one item, has the name, so a missing or
		// duplicated store entry fails the test here.
		StoreIconController icon = All<StoreIconController>().Single(i => i.data.Name.ToString() == name);
		return icon.imageObject.GetComponent<Image>().sprite.name;
	}

	/// <summary>The sprite of the drawn object named NAME.</summary>
	static string Sprite(Runner game, string name)
	{
		// Returns null when no object has the name, so the assertion reports a mismatch instead of
		// the lookup throwing.
		return game.Find(name)?.GetComponent<SpriteRenderer>().sprite.name;
	}

	[Fact]
	public void J13_AchievementsShowSavedCountersAndTheirDetails()
	{
		string path = Play.NewDataPath();
		Runner first = Play.Start("GameScene", path);
		// Twenty-five completed adventure games are recorded, so after the restart the icon at
		// index 3 shows as enabled and its popup names WORMY APPLE.
		for (int i = 0; i < 25; i++) AchievementState.Instance.OnGameCompleted(GameState.GAME_MODE.ADVENTURE, false);
		first.Stop();

		Runner game = OpenFromTitle(false, path);
		Assert.Equal("RewardsScreensScene", Engine.currentScene);
		// Six achievement buttons are expected on the screen.
		Assert.Equal(6, Regex.Matches(game.Do("show"), @"Achievement\(Clone\) \[button\]").Count);
		Image[] icons = All<BaseRewardsIcon>().Select(i => i.GetComponent<Image>()).ToArray();
		Assert.Equal("achievements_enabled_3", icons[3].sprite.name);
		Assert.Equal("achievements_disabled_0", icons[0].sprite.name);
		Assert.Contains("\"WORMY APPLE\\nAchievement Unlocked!\"", game.Do("click Achievement(Clone)#4", "wait 1", "show"));
		// The first achievement is still locked, so its popup gives the condition text instead of
		// the unlocked heading.
		Assert.Contains("\"Achieve by winning All 100 levels.\"", game.Do("click Close", "wait 0.5", "click Achievement(Clone)#1", "wait 1", "show"));
		game.Do("key escape", "wait 0.1");
		Assert.Equal("GameScene", Engine.currentScene);
	}

	[Fact]
	public void J14_StoreSelectsUnlockedItemsAndSavesTheChoice()
	{
		string path = Play.NewDataPath();
		Runner first = Play.Start("GameScene", path);
		// Levels 1-9 won with level 10 open unlock the DESERT background, while ISLAND stays
		// disabled until level 20.
		for (int level = 1; level < 10; level++) GameState.Instance.setLevelState(level, true, 3);
		GameState.Instance.setLevelState(10, false, 0);
		GameState.Instance.SaveLevelData();
		// PIRATE is enabled directly so that it can be chosen without being earned.
		StoreState.Instance.SetItemState(AllStoreItemsData.BOOKWORM.PIRATE, StoreItemData.STATE.ENABLED);
		first.Stop();

		Runner game = OpenFromTitle(true, path);
		string shown = game.Do("show");
		Assert.Equal(18, Regex.Matches(shown, @"StoreItem\(Clone\) \[button\]").Count);
		Assert.Contains("Name \"RAPUNZEL\"", shown);
		// A fresh store starts with the default BOOKWORM selected.
		Assert.Equal("store_bookworms_selected_0", StoreIcon("BOOKWORM"));
		Assert.Equal("store_bookworms_enabled_4", StoreIcon("PIRATE"));
		Assert.Equal("store_backgrounds_enabled_1", StoreIcon("DESERT"));
		Assert.Equal("store_backgrounds_disabled_2", StoreIcon("ISLAND"));

		// Selecting DESERT and PIRATE demotes the previous choice in each group to enabled, so
		// each group keeps only one selected item.
		game.Do("click DESERT", "click PIRATE");
		Assert.Equal("store_backgrounds_selected_1", StoreIcon("DESERT"));
		Assert.Equal("store_backgrounds_enabled_0", StoreIcon("DEFAULT"));
		Assert.Equal("store_bookworms_selected_4", StoreIcon("PIRATE"));
		Assert.Equal("store_bookworms_enabled_0", StoreIcon("BOOKWORM"));
		// Tapping a disabled item shows its unlock condition and leaves the item disabled.
		Assert.Contains("\"Unlock by reaching Level 20 of ADVENTURE mode.\"", game.Do("click ISLAND", "wait 1", "show"));
		Assert.Equal("store_backgrounds_disabled_2", StoreIcon("ISLAND"));
		game.Do("click Close", "wait 0.5", "click Back", "wait 0.1");
		Assert.Equal("GameScene", Engine.currentScene);

		// The choice in use: the bookshelf's and the level's background, the bookworm hiding, on the game over screen and the map.
		game.Do("click Bookshelf", "wait 0.1");
		Assert.Equal("desert_bg", Sprite(game, "Background"));
		game.Do("click Back", "wait 0.1", "click Challenge", "wait 0.1", "click Level10", "wait 1");
		Assert.Equal("desert_bg", Sprite(game, "Background"));
		Assert.Equal("pirate_hiding", Sprite(game, "PIRATE hiding(Clone)"));
		// Playing level 10 to its end reaches the game over screen, where the selected bookworm is
		// drawn.
		game.Do("wait 6", "click Play", "click book 0 on shelf 0", "wait 1", "click Guess", "wait 7");
		Assert.Equal("pirate", Sprite(game, "Pirate(Clone)"));
		game.Do("click Map", "wait 1");
		Assert.StartsWith("map_pirate_", Play.Live<BookwormAnimationScript>().GetComponent<Image>().sprite.name);
		game.Stop();

		// A third run on the same folder proves that both selections were saved, not only held in
		// memory.
		Play.Start("GameScene", path);
		Assert.Equal(AllStoreItemsData.BOOKWORM.PIRATE, StoreState.Instance.GetSelectedBookwormType());
		Assert.Equal((int)AllStoreItemsData.BACKGROUND.DESERT, StoreState.Instance.GetSelectedBackgroundID());
	}

	[Fact]
	public void TappingTheSelectedStoreItemChangesNothing()
	{
		Runner game = OpenFromTitle(true, null);
		string shown = game.Do("click BOOKWORM", "wait 1", "show");
		// Tapping the item already in use opens no popup, so no Heading appears.
		Assert.DoesNotContain("Heading", shown);
		Assert.Equal("store_bookworms_selected_0", StoreIcon("BOOKWORM"));
		Assert.Equal(AllStoreItemsData.BOOKWORM.BOOKWORM, StoreState.Instance.GetSelectedBookwormType());
		// The saved value under the BOOKWORM key is expected to stay 2 after the tap.
		Assert.Equal(2, PlayerPrefs.GetInt("BOOKWORM"));
	}
}
