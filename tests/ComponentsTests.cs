using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ComponentsTests
{
	/// <summary>
	/// The static-shelf scripts and testinh, which no scene places, attached as the engine would:
	/// shelves shown and the scroll range set, books placed along them, the slider clamped, a sphere a frame.
	/// </summary>
	[Fact]
	public void J18_StaticShelfScriptsAndTestinhRun()
	{
		Runner game = Play.Start();
		ResourceLoader art = Play.Live<ResourceLoader>();
		GameObject root = Kit.Obj("Shelves");
		root.AddComponent<ShelfSliderScript>();
		ShelfCountScript count = root.AddComponent<ShelfCountScript>();
		ShelfPlaceBooksScript books = root.AddComponent<ShelfPlaceBooksScript>();
		count.visibleShelfCount = 2;
		count.scrollerMinY = 0;
		count.defaultVisibleShelfHeight = 4;
		count.shelfBackgrounds = new GameObject[3];
		count.shelfs = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			(count.shelfBackgrounds[i] = Kit.Sprite(root.transform, "Back" + i, 0, -3 * i).gameObject).GetComponent<SpriteRenderer>().sprite = art.getStoreShelfById(1);
			(count.shelfs[i] = Kit.Sprite(root.transform, "Shelf" + i, 0, -3 * i - 1).gameObject).GetComponent<SpriteRenderer>().sprite = art.getStoreShelfById(1);
		}
		books.bookPrefab = Kit.Prefab("Book");
		books.bookPrefab.AddComponent<SpriteRenderer>();
		books.bookPrefab.AddComponent<UIBook>();
		GameObject sphere = Kit.Prefab("Sphere");
		typeof(testinh).GetField("mySphere", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Kit.Obj("Spawner").AddComponent<testinh>(), sphere);
		game.Do("wait 0.06");

		Assert.False(count.shelfs[2].activeSelf);
		ShelfSliderScript slider = root.GetComponent<ShelfSliderScript>();
		Assert.Equal(0 + 2 + 2 + 2 * 2 - 4, slider.scrollerMaxY, 3);
		UIBook[] placed = root.GetComponentsInChildren<UIBook>();
		Assert.Equal(10, placed.Length);
		Assert.Equal(count.shelfs[0].renderer.bounds.min.x + 0.9f, placed[0].transform.position.x, 3);
		Assert.Equal(placed[0].transform.position.x + placed[0].renderer.bounds.size.x + 0.02f, placed[1].transform.position.x, 3);
		Assert.Equal(count.shelfs[1].transform.position.y - 0.2f, placed[5].transform.position.y, 3);
		Assert.Equal(3, placed[3].BookID);
		game.Do("drag Shelves 1000");
		Assert.Equal(slider.scrollerMaxY, root.transform.position.y, 3);
		game.Do("drag Shelves -1000");
		Assert.Equal(0, root.transform.position.y, 3);
		float[] spheres = Engine.objects.Where(o => o.name.StartsWith("Sphere") && Engine.IsLive(o)).Select(o => o.transform.position.x).ToArray();
		Assert.True(spheres.Length >= 3 && spheres.Take(3).SequenceEqual(new[] { 1f, 2f, 3f }));
	}

	/// <summary>
	/// The components the title and game screens carry, on objects built as their prefabs carry them
	/// (this worktree's scenes do not hold them yet): a floating message shows and goes, a delayed
	/// message removes itself, buttons click, the home buttons log their position.
	/// </summary>
	[Fact]
	public void J18_PlacedComponentsRun()
	{
		Runner game = Play.Start();
		ScreenManager screens = Camera.main.GetComponent<ScreenManager>();
		GameObject message = Kit.Prefab("FloatingMessage");
		Kit.Anim(message, "Idle", new string[0], "start", "Float");
		UIFloatingMessage floating = message.AddComponent<UIFloatingMessage>();
		floating.textField = Kit.Label(message.transform, "Text", "").gameObject;
		message.SetActive(false);
		screens.floatMessagePrefab = message;
		screens.showFloatingMessage(GameConstants.MESSAGE_ON_TIME_UP);
		Kit.Label(null, "Answer", "YES").gameObject.AddComponent<DestroyDelayScript>().delayInSeconds = 1;
		Button play = Kit.Btn(null, "Play", "Play", null, 0, -5);
		play.gameObject.AddComponent<ButtonSoundScript>();
		Kit.Obj("Buttons", null, 1, -3).AddComponent<HomeScreenButtonsController>();
		string shown = game.Do("wait 0.02", "click Play", "show");
		Assert.Contains("\"TIME UP!\"", shown);
		Assert.Contains("Answer \"YES\"", shown);
		Assert.Contains("[sound BUTTON_CLICK]", shown);
		Assert.Contains("(1.0, -3.0, 0.0)", game.Log);
		Assert.Equal("Float", Play.Live<UIFloatingMessage>().GetComponent<Animator>().state);
		shown = game.Do("wait 1", "show");
		Assert.DoesNotContain("YES", shown);
		Assert.Contains("TIME UP!", shown);
		Assert.DoesNotContain("TIME UP!", game.Do("wait 1.3", "show"));
	}
}
