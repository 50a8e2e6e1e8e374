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
		shelfController.BookSummaryPopup = SummaryPopup();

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

	/// <summary>
	/// The summary popup, inactive until BookSummaryShelfController starts; its Animator's Hidden state keeps it
	/// undrawn until Show. No ScreenManager is in this scene, so it places no overlay.
	/// </summary>
	static GameObject SummaryPopup()
	{
		GameObject popup = Obj("BookSummaryPopup");
		SummaryContentController summary = Add<SummaryContentController>(popup);
		PopupScreensController screens = Add<PopupScreensController>(popup);
		screens.showOverlay = false;
		Anim(popup, "Hidden", new[] { "Hidden" }, "Show", "Shown", "Hide", "Hidden");

		summary.singleBookSummaryCanvas = Add<Canvas>(Obj("SingleBookSummaryCanvas", popup.transform));
		Transform content = Obj("SingleContentContainer", summary.singleBookSummaryCanvas.transform).transform;
		summary.singleContentContainer = content.gameObject;
		summary.titleTextBox = Label(content, "Title", "", 0, 7);
		summary.symbolImage = Picture(content, "Symbol", -4, 5.5f);
		summary.typeImage = Picture(content, "Type", 4, 5.5f);
		summary.authorTextBox = Label(content, "Author", "", 0, 5);
		summary.publishedYearTextBox = Label(content, "PublishedYear", "", 0, 4);
		summary.GenreTextBox = Label(content, "Genre", "", 0, 3);
		summary.summaryTextBox = Label(content, "Summary", "", 0, 0);
		summary.questionTextBox = Label(popup.transform, "Question", "", 0, -5).gameObject;
		summary.guessButton = Btn(popup.transform, "Guess", "Guess", summary.onGuessButtonClicked, 0, -6.5f).gameObject;
		summary.buyButton = Btn(popup.transform, "Buy", "Buy", null, 0, -6.5f).gameObject;
		Btn(popup.transform, "Close", "Close", screens.hideScreen, 5, 8);
		popup.SetActive(false);
		return popup;
	}
}
