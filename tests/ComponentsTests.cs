using System.Linq;
using System.Reflection;
using UnityEngine;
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
	/// The components where the scenes place them: the title's home buttons log their position and its
	/// buttons click; ScreenManager's floating message (no tap shows it in GameScene) shows and goes; the map
	/// decorations in view start animating, the one out of view does not; the game screen's message removes itself.
	/// </summary>
	[Fact]
	public void J18_PlacedComponentsRun()
	{
		Runner game = Play.Start(dataPath: Play.Reached(2));
		Assert.Contains("(0.0, 0.0, 0.0)", game.Log);
		Camera.main.GetComponent<ScreenManager>().showFloatingMessage(GameConstants.MESSAGE_ON_TIME_UP);
		string shown = game.Do("click Full Version", "show");
		Assert.Contains("Text \"TIME UP!\"", shown);
		Assert.Contains("[sound BUTTON_CLICK]", shown);
		Assert.Equal("Float", Play.Live<UIFloatingMessage>().GetComponent<Animator>().state);
		Assert.DoesNotContain("TIME UP!", game.Do("click Close", "wait 2.5", "show"));

		game.Do("click Challenge", "wait 1");
		Assert.All(new[] { "Butterfly", "Birds", "Bird1", "Bird2" }, name => Assert.Equal("Play", GameObject.Find(name).GetComponent<Animator>().state));
		Assert.Equal("Idle", GameObject.Find("Windmill").GetComponent<Animator>().state);

		game.Do("click Level2", "wait 6", "click Play");
		ShelfDynamicBookScript shelf = Play.Live<ShelfDynamicBookScript>();
		shown = game.Do("click " + shelf.getBookFromBookID(shelf.BookWormBookIDs[0]).name, "wait 1", "click Guess", "wait 1", "show");
		Assert.Contains("Bingo(Clone) \"CONGRATULATIONS !!\"", shown);
		Assert.DoesNotContain("CONGRATULATIONS", game.Do("wait 3.5", "show"));
	}
}
