using UnityEngine;
using UnityEngine.UI;
using static Kit;

public static partial class Scenes
{
	/// <summary>The bookshelf: every book on scrolling shelves, a tap opens its summary with a buy link.</summary>
	static void BooksSummaryScene()
	{
		Singletons();
		MainCamera();
		BookSummarySceneManager manager = Add<BookSummarySceneManager>(Obj("BookSummarySceneManager"));
		SpriteRenderer background = Sprite(null, "Background", 0, 0, 10);

		GameObject shelves = Obj("Shelves", null, 0, 7.5f);
		Add<Rigidbody2D>(shelves);
		ShelfDynamicBookScript shelfScript = Add<ShelfDynamicBookScript>(shelves);
		shelfScript.topShelfPrefab = ShelfPrefab("TopShelf", 60);
		shelfScript.middleShelfPrefab = ShelfPrefab("MiddleShelf", 60);
		shelfScript.bottomShelfPrefab = ShelfPrefab("BottomShelf", 60);
		shelfScript.bkgTopShelfPrefab = ShelfPrefab("ShelfBackgroundTop", 1024);
		shelfScript.bkgMiddleShelfPrefab = ShelfPrefab("ShelfBackground", 1024);
		shelfScript.bookPrefab = BookPrefab();
		shelfScript.booksLeftTagPrefab = BooksLeftTagPrefab();

		GameObject controller = Obj("BookShelf");
		Add<GUIHelper>(controller);
		BookSummaryShelfController shelfController = Add<BookSummaryShelfController>(controller);
		shelfController.ShelvesContainer = shelves;
		shelfController.GameBackground = background.gameObject;
		shelfController.BookSummaryPopup = SummaryPopup(null);
		shelfController.BookSummaryPopup.GetComponent<PopupScreensController>().showOverlay = false;
		shelfController.BookSummaryPopup.SetActive(false);

		Btn(null, "Back", "Back", manager.displayTitleScreen, -6.5f, 9.5f);
	}

	/// <summary>A shelf or shelf background piece: a 12.8-unit-wide sprite hanging down from its top centre, as the layout stacks them.</summary>
	static GameObject ShelfPrefab(string name, int heightPixels)
	{
		GameObject shelf = Prefab(name);
		Add<SpriteRenderer>(shelf).sprite = UnityEngine.Sprite.Create(new Texture2D(name, 1280, heightPixels),
			new Rect(0, 0, 1280, heightPixels), new Vector2(0.5f, 1f));
		if (heightPixels < 100) Label(shelf.transform, "ShelfLabel", "", 0, -0.3f);
		return shelf;
	}

	static GameObject BookPrefab()
	{
		GameObject book = Prefab("Book");
		book.tag = GameConstants.TAG_BOOK;
		Add<SpriteRenderer>(book);
		Add<UIBook>(book);
		Anim(book, "Idle", new string[0], "shake1", "Shake1", "shake2", "Shake2");
		return book;
	}

	/// <summary>The tag's texts sit on a canvas at UI scale (0.01), where the number's local y of 20 is just above the label.</summary>
	static GameObject BooksLeftTagPrefab()
	{
		GameObject tag = Prefab("BooksLeftTag");
		Add<SpriteRenderer>(tag);
		UIBooksLeftTag script = Add<UIBooksLeftTag>(tag);
		GameObject canvas = Obj("Canvas", tag.transform);
		canvas.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
		script.booksLeftNumberText = Label(canvas.transform, "BooksLeftNumber", "", 0, 40).gameObject;
		script.booksLeftText = Label(canvas.transform, "BooksLeftText", "Books Left", 0, -20).gameObject;
		return tag;
	}
}
