/*
 * Drives the game from the title through each screen and into the first level, and checks the
 * order of the design events the analytics queue collects. It then checks that a new-user record
 * carries only the values passed, and the format of the MD5 digest.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AnalyticsTests
{
	/// <summary>Each screen and level change played from the title queues its design event, in order.</summary>
	[Fact]
	public void J16_ScreenChangesQueueFreeVersionEvents()
	{
		Runner game = Play.Start();
		foreach (string screen in new[] { "Challenge", "Store", "Achievements", "Bookshelf" })
			game.Do("click " + screen, "wait 1", "click Back", "wait 1");
		game.Do("click Challenge", "wait 1", "click Level1", "wait 1");
		Assert.Equal("GameScene", Engine.currentScene);
		// Only design-category items are kept, and their event id field gives the screens in the
		// order they were entered, with each Back returning to the title screen.
		var events = GA_Queue.Items.Where(i => i.Category == GA_Submit.CategoryType.GA_Design)
			.Select(i => (string)i.Fields[GA.DesignEvents.EVENT_ID_KEY]);
		Assert.Equal(new[] { "Free Version:Challenge Map", "Free Version:Title Screen", "Free Version:Store Screen",
			"Free Version:Title Screen", "Free Version:Achievement Screen", "Free Version:Title Screen",
			"Free Version:Book Summary Screen", "Free Version:Challenge Map", "Free Version:Challenge Mode:1" }, events);
	}

	[Fact]
	public void NewUserQueuesOnlySuppliedFieldsAndMd5IsLowercaseHex()
	{
		Runner game = Play.Start();
		// With every value unknown or null nothing is queued, and a log line says so.
		new GA_User().NewUser(GA_User.Gender.Unknown, null, null);
		Assert.Empty(GA_Queue.Items);
		Assert.Contains(game.Log, l => l.Contains("No data to send with NewUser"));
		// The record shows gender as F, the android id and a friend count of zero, while the null
		// arguments add no field.
		new GA_User().NewUser(GA_User.Gender.Female, 0, 0, null, "a1", null, null, null, null, null, null);
		GA_Queue.Item user = Assert.Single(GA_Queue.Items);
		Assert.Equal("GA_User: android_id=a1, friend_count=0, gender=F", user.ToString());
		// This is the standard MD5 digest of "abc", written as 32 lowercase hex digits.
		Assert.Equal("900150983cd24fb0d6963f7d28e17f72", MD5Wrapper.Md5Sum("abc"));
	}
}
