using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class AnalyticsTests
{
	/// <summary>
	/// Each title-screen change, as its button calls ScreenManager, queues its design event in order
	/// and loads its scene.
	/// </summary>
	[Fact]
	public void J16_ScreenChangesQueueFreeVersionEvents()
	{
		var opens = new List<(Action<ScreenManager> open, string scene)> {
			(s => s.displayLevelScreen(), "LevelMapScene"),
			(s => s.displayLevelScreenLibrarianMode(), "LevelMapScene"),
			(s => s.displayStoreScreen(), "RewardsScreensScene"),
			(s => s.displayAchievementsScreen(), "RewardsScreensScene"),
			(s => s.displayBookSummaryScreen(), "BooksSummaryScene"),
			(s => MapOpens(1), "GameScene"),
			(s => Kit.Obj("Map").AddComponent<LevelMapController>().DisplayTitleScreen(), "GameScene"),
		};
		var events = new List<string>();
		foreach (var (open, scene) in opens) {
			Runner game = Play.Start();
			open(Camera.main.GetComponent<ScreenManager>());
			game.Do("wait 0.1");
			Assert.Equal(scene, Engine.currentScene);
			events.AddRange(GA_Queue.Items.Where(i => i.Category == GA_Submit.CategoryType.GA_Design)
				.Select(i => (string)i.Fields[GA.DesignEvents.EVENT_ID_KEY]));
		}
		Assert.Equal(new[] { "Free Version:Challenge Map", "Free Version:Librarian Map", "Free Version:Store Screen",
			"Free Version:Achievement Screen", "Free Version:Book Summary Screen", "Free Version:Challenge Mode:1",
			"Free Version:Title Screen" }, events);
	}

	/// <summary>
	/// A tap on a map icon as LevelMapController takes it (this worktree has no LevelMapScene yet, so
	/// the controller and icon sit on objects made here, under GameScene's camera and its Loader).
	/// </summary>
	static void MapOpens(int level)
	{
		GameObject icon = Kit.Obj("Icon");
		icon.SetActive(false);
		LevelIconController controller = icon.AddComponent<LevelIconController>();
		controller.levelNumber = level;
		Kit.Obj("Map").AddComponent<LevelMapController>().OnLevelIconClicked(controller);
	}

	[Fact]
	public void NewUserQueuesOnlySuppliedFieldsAndMd5IsLowercaseHex()
	{
		Runner game = Play.Start();
		new GA_User().NewUser(GA_User.Gender.Unknown, null, null);
		Assert.Empty(GA_Queue.Items);
		Assert.Contains(game.Log, l => l.Contains("No data to send with NewUser"));
		new GA_User().NewUser(GA_User.Gender.Female, 0, 0, null, "a1", null, null, null, null, null, null);
		GA_Queue.Item user = Assert.Single(GA_Queue.Items);
		Assert.Equal("GA_User: android_id=a1, friend_count=0, gender=F", user.ToString());
		Assert.Equal("900150983cd24fb0d6963f7d28e17f72", MD5Wrapper.Md5Sum("abc"));
	}
}
