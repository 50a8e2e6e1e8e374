/*
 * Builds, in code, the game screen and the game over screen of GameScene, plus the prefabs, popups
 * and slides their scripts read. GameScreenParts reads screens.gameplaySettingsScreen, so it must
 * run after TitleParts has set that field, as GameScene does. GameScreenObject first builds every
 * child and prefab once, then adds each requested level script and gives every script the same
 * objects. Objects made with Prefab are templates that stay out of play until they are
 * instantiated. Objects made with Obj are live children that start hidden by their position, their
 * Animator state or SetActive(false).
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using static Kit;

public static partial class Scenes
{
	static void GameScreenParts(ScreenManager screens, GameObject cam)
	{
		// The three script types are added to one object in this order, and all three share its
		// children.
		screens.gameScreen = GameScreenObject(screens.gameplaySettingsScreen,
			typeof(GameLevelScreenScript), typeof(GameLibrarianScreenScript), typeof(GameFTUEScreenScript));
		screens.gameOverScreen = GameOverScreenObject(screens);
	}

	/// <summary>
	/// The game screen: shelves, texts, ask button, question panel, summary and objective popups,
	/// answer animation and star bar, carrying the given level scripts (GameLevelScreenScript or its
	/// subclasses) in that order, each with every field it reads.
	/// </summary>
	internal static GameObject GameScreenObject(GameObject settingsMenu, params Type[] levelScripts)
	{
		GameObject screen = Obj("GameScreen");
		Transform s = screen.transform;
		// The background is at z 20 so that it lies behind the other children.
		SpriteRenderer background = Sprite(s, "Background", 0, 0, 20);
		GameObject shelves = ShelfContainer(s);
		Text movesLeft = Label(s, "MovesLeft", "", 4.5f, 9.6f);
		Text timeLeft = Label(s, "TimeLeft", "", 4.5f, 8.9f);
		Text level = Label(s, "LevelNumber", "", -4.5f, 8.9f);
		GameObject ask = AskButton(s);
		GameObject panel = QuestionPanel(s);
		GameObject summary = SummaryPopup(s);
		GameObject objective = ObjectivePopup(s);
		GameObject answer = AnswerAnimation(s);
		GameObject starBar = StarBar(s);

		// WrongBook reuses the time-up duration; each message removes itself after its delay.
		GameObject timeUp = Message("TimeUp", GameConstants.MESSAGE_ON_TIME_UP, GameConstants.DURATION_TIME_UP_ANIMATION);
		GameObject noMoreMoves = Message("NoMoreMoves", GameConstants.MESSAGE_ON_MOVES_EXHAUSTED, GameConstants.DURATION_FLOATING_MESSAGE);
		GameObject bingo = Message("Bingo", GameConstants.MESSAGE_ON_CORRECT_GUESS, GameConstants.DURATION_BINGO_ANIMATION);
		GameObject wrong = Message("WrongBook", GameConstants.MESSAGE_ON_WRONG_GUESS, GameConstants.DURATION_TIME_UP_ANIMATION);
		GameObject oneMore = Message("OneMoreToGo", "ONE MORE TO GO!", GameConstants.DURATION_FLOATING_MESSAGE);
		GameObject rewardPopup = RewardPopupPrefab();
		// The array is indexed by each BOOKWORM's integer value, so every value must be below 10.
		var hides = new GameObject[10];
		foreach (AllStoreItemsData.BOOKWORM worm in Enum.GetValues(typeof(AllStoreItemsData.BOOKWORM)))
			hides[(int)worm] = WormPrefab(worm + " hiding", 3);
		GameObject hidePopup = HideBookwormPopupPrefab();
		GameObject askPopup = QuestionAskPopupPrefab();
		GameObject reasonPopup = AnswerReasonPopupPrefab();

		foreach (Type type in levelScripts) {
			// AddComponent returns Component, and the cast requires each type to derive from
			// GameLevelScreenScript.
			var script = (GameLevelScreenScript)screen.AddComponent(type);
			script.timeUpTextPrefab = timeUp;
			script.noMoreMovesTextPrefab = noMoreMoves;
			script.bingoTextPrefab = bingo;
			script.wrongAnswerTextPrefab = wrong;
			script.oneMoreToGoTextPrefab = oneMore;
			script.achievmentPopupPrefab = rewardPopup;
			script.bookWormHideAnimPrefab = hides[(int)AllStoreItemsData.BOOKWORM.BOOKWORM];
			script.draculaWormHideAnimPrefab = hides[(int)AllStoreItemsData.BOOKWORM.DRACULA];
			script.invisibleWormHideAnimPrefab = hides[(int)AllStoreItemsData.BOOKWORM.INVISIBLE];
			script.frankWormHideAnimPrefab = hides[(int)AllStoreItemsData.BOOKWORM.FRANKENSTEIN];
			script.merlinWormHideAnimPrefab = hides[(int)AllStoreItemsData.BOOKWORM.MERLIN];
			script.pirateWormHideAnimPrefab = hides[(int)AllStoreItemsData.BOOKWORM.PIRATE];
			script.mermaidWormHideAnimPrefab = hides[(int)AllStoreItemsData.BOOKWORM.MERMAID];
			script.redHoodWormHideAnimPrefab = hides[(int)AllStoreItemsData.BOOKWORM.RED_RIDING_HOOD];
			script.repunzelHoodWormHideAnimPrefab = hides[(int)AllStoreItemsData.BOOKWORM.RAPUNZEL];
			script.objectivePopup = objective;
			script.shelfContainer = shelves;
			script.movesLeftText = movesLeft.gameObject;
			script.timeLeftText = timeLeft.gameObject;
			script.currentLevelText = level.gameObject;
			script.askButton = ask;
			script.questionPanel = panel;
			script.bookSummaryPopup = summary;
			script.gameSettingsMenu = settingsMenu;
			script.answerAnimation = answer;
			script.gameBackground = background.gameObject;
			// These are type tests, so a subclass of GameLibrarianScreenScript or
			// GameFTUEScreenScript also receives that class's fields.
			if (script is GameLibrarianScreenScript librarian) {
				librarian.hideBookwormPopupPrefab = hidePopup;
				librarian.askQuestionPopupPrefab = askPopup;
				librarian.wrongAnswerReasonPopupPrefab = reasonPopup;
				librarian.starBar = starBar;
			}
			if (script is GameFTUEScreenScript ftue) {
				// With no parent, Slides makes templates, and each FTUE script gets its own set.
				GameObject[] slides = Slides(null);
				ftue.slide_PressAskButton_Prefab = slides[0];
				ftue.slide_SelectQuestion_Prefab = slides[1];
				ftue.slide_SelectCategory_Prefab = slides[2];
				ftue.slide_SelectQuestionTitle_Prefab = slides[3];
				ftue.slide_SelectBook_Prefab = slides[4];
				ftue.slide_GuessBook_Prefab = slides[5];
			}
			if (script is GameTutorialScreenScript tutorial) {
				// The tutorial's slides are live, inactive children of the screen, unlike the
				// FTUE's templates.
				GameObject[] slides = Slides(s);
				tutorial.slide_PressAskButton = slides[0];
				tutorial.slide_SelectQuestion = slides[1];
				tutorial.slide_SelectCategory = slides[2];
				tutorial.slide_SelectQuestionTitle = slides[3];
				tutorial.slide_SelectBook = slides[4];
				tutorial.slide_GuessBook = slides[5];
			}
		}
		return screen;
	}

	/// <summary>The game over screen: result texts, stars, the avatar and next/replay/map, sliding in and out.</summary>
	internal static GameObject GameOverScreenObject(ScreenManager screens)
	{
		// The panel starts at y -30, below the 20.48-unit-high view, so Drawn skips it until its
		// "show" slide runs.
		GameObject go = Obj("GameOverScreen", null, 0, -30, -8);
		Add<SpriteRenderer>(go).sprite = Art("gameover_panel", 1300, 1600);
		GameOverScreenScript script = Add<GameOverScreenScript>(go);
		// The show slide starts at -25, not at the parked -30. Both slides wait for their trigger.
		SlideAnim(go, "show", -25, 0);
		SlideAnim(go, "hide", 0, -30);
		Transform t = go.transform;
		script.levelClearedText = Label(t, "LevelResult", "", 0, 7).gameObject;
		script.bookwormFoundText = Label(t, "BookwormFound", "", 0, 3).gameObject;
		script.bookworm = Sprite(t, "Bookworm", 0, 5.6f).gameObject;
		script.allStars = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			// The stars sit at x -2.5, 0 and 2.5 and stay inactive until the script turns them on.
			script.allStars[i] = Sprite(t, "Star", -2.5f + 2.5f * i, 1).gameObject;
			script.allStars[i].SetActive(false);
		}
		Button next = Clicks(Btn(t, "Next", "Next", screens.displayGameScreenNextLevel, 3, -4));
		Button replay = Clicks(Btn(t, "Replay", "Replay", screens.hideGameOver, 0, -4));
		// Replay has two listeners that run in the order they were added: hideGameOver, then
		// displayGameScreen.
		replay.onClick.AddListener(screens.displayGameScreen);
		Button map = Clicks(Btn(t, "Map", "Map", screens.displayLevelScreen, -3, -4));
		script.nextButton = next.gameObject;
		script.allChildrenToAnimate = new[] { script.levelClearedText, script.bookwormFoundText, next.gameObject, replay.gameObject, map.gameObject };
		// The result texts and the three buttons all start inactive.
		foreach (GameObject child in script.allChildrenToAnimate) child.SetActive(false);
		// A delay of 0 adds no DestroyDelayScript, so these avatars stay.
		script.bookWormPrefab = WormPrefab("Bookworm", 0);
		script.draculaWormPrefab = WormPrefab("Dracula", 0);
		script.invisibleWormPrefab = WormPrefab("Invisible", 0);
		script.frankWormPrefab = WormPrefab("Frankenstein", 0);
		script.merlinWormPrefab = WormPrefab("Merlin", 0);
		script.pirateWormPrefab = WormPrefab("Pirate", 0);
		script.mermaidWormPrefab = WormPrefab("Mermaid", 0);
		script.redHoodWormPrefab = WormPrefab("Red Riding Hood", 0);
		script.repunzelWormPrefab = WormPrefab("Rapunzel", 0);
		return go;
	}

	static void SlideAnim(GameObject go, string tag, float fromY, float toY)
	{
		GameObjectBasicAnim2 anim = Add<GameObjectBasicAnim2>(go);
		anim.tag = tag;
		anim.animate_position = true;
		// x is fixed at 0, and z is copied from the object's position at build time.
		anim.start_position = new Vector3(0, fromY, go.transform.position.z);
		anim.end_position = new Vector3(0, toY, go.transform.position.z);
		anim.duration = 0.5f;
		anim.wait_trigger = true;
		anim.apply_start_values_onupdate = true;
	}

	/// <summary>The shelves holder with its prefabs and the body its elastic slider pushes.</summary>
	static GameObject ShelfContainer(Transform parent)
	{
		// The Rigidbody2D is the body that the shelves' slider pushes.
		GameObject go = Obj("Shelves", parent, 0, 7.5f);
		Add<Rigidbody2D>(go);
		ShelfDynamicBookScript shelf = Add<ShelfDynamicBookScript>(go);
		// At 100 pixels a unit, a background is 15.36 by 5 units and a shelf is 13 by 0.4 units. A
		// shelf's label sits near its left edge, at -5.5.
		shelf.bkgTopShelfPrefab = ShelfPiece("ShelfBackgroundTop", 1536, 500, false);
		shelf.bkgMiddleShelfPrefab = ShelfPiece("ShelfBackground", 1536, 500, false);
		shelf.topShelfPrefab = ShelfPiece("TopShelf", 1300, 40, true);
		shelf.middleShelfPrefab = ShelfPiece("MiddleShelf", 1300, 40, true);
		shelf.bottomShelfPrefab = ShelfPiece("BottomShelf", 1300, 40, true);
		shelf.bookPrefab = BookPrefab();
		// The tag's labels use world units, unlike the canvas-scaled tag in BooksSummaryScene.
		GameObject tag = Prefab("BooksLeftTag");
		Add<SpriteRenderer>(tag).sprite = Art("books_left_tag", 200, 150);
		UIBooksLeftTag left = Add<UIBooksLeftTag>(tag);
		left.booksLeftText = Label(tag.transform, "BooksLeftLabel", "Books Left", 0, 0.4f).gameObject;
		left.booksLeftNumberText = Label(tag.transform, "BooksLeft", "", 0, -0.2f).gameObject;
		shelf.booksLeftTagPrefab = tag;
		return go;
	}

	static GameObject ShelfPiece(string name, int w, int h, bool label)
	{
		GameObject go = Prefab(name);
		Add<SpriteRenderer>(go).sprite = Art(name, w, h);
		if (label) Label(go.transform, "ShelfLabel", "", -5.5f, -0.4f);
		return go;
	}

	static GameObject AskButton(Transform parent)
	{
		GameObject go = Obj("Ask", parent, 0, -9, -2);
		Add<SpriteRenderer>(go).sprite = Art("ask_button", 300, 150);
		// The collider is 3 by 1.5 units, the same size as the 300 by 150 pixel art.
		Add<BoxCollider2D>(go).size = new Vector2(3, 1.5f);
		Add<AskQuestionButtonController>(go).clickedImage = Art("ask_button_pressed", 300, 150);
		// The button starts "Shown". The "hide" trigger moves it to "Hidden", which Drawn treats
		// as not drawn.
		Anim(go, "Shown", new[] { "Hidden" }, "show", "Shown", "hide", "Hidden");
		Add<ButtonSoundScript>(go);
		return go;
	}

	/// <summary>The question panel: five category tabs, each with its question list.</summary>
	static GameObject QuestionPanel(Transform parent)
	{
		GameObject go = Obj("QuestionPanel", parent, 0, -1, -3);
		// The panel starts in its hide state, which is also its hide-listed state, so it is not
		// drawn until "Show" fires.
		Anim(go, GameConstants.ANIMATION_PANEL_HIDE, new[] { GameConstants.ANIMATION_PANEL_HIDE },
			"Show", GameConstants.ANIMATION_PANEL_SHOW, "Hide", GameConstants.ANIMATION_PANEL_HIDE);
		QuestionsPanelController panel = Add<QuestionsPanelController>(go);
		panel.titleToShow = Label(go.transform, "CategoryTitle", "Color Questions", 0, 7).gameObject;
		GameObject cell = Prefab("Question");
		Add<Text>(cell);
		QuestionCellController cellScript = Add<QuestionCellController>(cell);
		Add<Button>(cell).onClick.AddListener(cellScript.OnClick);
		// All tabs share these three sprites.
		Sprite active = Art("tab_active", 250, 100), inactive = Art("tab_inactive", 250, 100), disabled = Art("tab_disabled", 250, 100);
		// There is one tab and one list per category entry. Index i is cast to CATEGORY, so the
		// order of the entries must follow that enum.
		panel.categories = new GameObject[AllCategoriesData.allCategories.Length];
		for (int i = 0; i < panel.categories.Length; i++) {
			CategoryData data = AllCategoriesData.allCategories[i];
			GameObject list = Obj(data.Title + " Questions", go.transform);
			// Only the first category's list starts active, which matches the first tab's active
			// sprite.
			list.SetActive(i == 0);
			QuestionsScrollController scroll = Add<QuestionsScrollController>(list);
			scroll.categoryTitle = data.Title;
			scroll.cellPrefab = cell;
			scroll.verticalList = Add<VerticalLayoutGroup>(Obj("List", list.transform));
			// Tabs sit at x = -6 + 3i, so five categories give -6, -3, 0, 3 and 6. onClick starts
			// empty, and the category script's OnClick is added below.
			Button tab = Btn(go.transform, data.Title, data.Title, null, -6 + 3 * i, 8);
			CategoryButtonController category = Add<CategoryButtonController>(tab.gameObject);
			tab.onClick.AddListener(category.OnClick);
			tab.GetComponent<Image>().sprite = i == 0 ? active : inactive;
			category.type = (GameConstants.CATEGORY)i;
			category.panelToShow = list;
			category.activeImage = active;
			category.inactiveImage = inactive;
			category.disabledImage = disabled;
			panel.categories[i] = tab.gameObject;
		}
		// The panel's starting state is the first tab and its list.
		panel.currentPanelToShow = panel.categories[0].GetComponent<CategoryButtonController>().panelToShow;
		panel.currentActiveButton = panel.categories[0];
		return go;
	}

	/// <summary>The book summary popup: one book (guess, close) or, in librarian help, several.</summary>
	static GameObject SummaryPopup(Transform parent)
	{
		GameObject go = Obj("BookSummary", parent, 0, 0, -7);
		Add<SpriteRenderer>(go).sprite = Art("summary_panel", 1300, 1800);
		// The popup starts "Hidden".
		Anim(go, "Hidden", new[] { "Hidden" }, "Show", "Shown", "Hide", "Hidden");
		PopupScreensController popup = Add<PopupScreensController>(go);
		SummaryContentController summary = Add<SummaryContentController>(go);
		summary.singleBookSummaryCanvas = Add<Canvas>(Obj("SingleBook", go.transform));
		Transform single = summary.singleBookSummaryCanvas.transform;
		summary.singleContentContainer = Obj("Content", single);
		Transform content = summary.singleContentContainer.transform;
		summary.titleTextBox = Label(content, "BookTitle", "", 0, 7);
		summary.authorTextBox = Label(content, "Author", "", 0, 6);
		summary.publishedYearTextBox = Label(content, "Year", "", -3, 5);
		summary.GenreTextBox = Label(content, "Genre", "", 3, 5);
		summary.symbolImage = Picture(content, "Symbol", -3, 4);
		summary.typeImage = Picture(content, "Type", 3, 4);
		summary.summaryTextBox = Label(content, "Summary", "", 0, 1);
		summary.questionTextBox = Label(single, "GuessQuestion", "Is the bookworm in this book?", 0, -6).gameObject;
		summary.guessButton = Clicks(Btn(single, "Guess", "Guess", summary.onGuessButtonClicked, 0, -7.5f)).gameObject;
		// Buy sits at Guess's position with no listener and starts inactive.
		summary.buyButton = Btn(single, "Buy", "Buy", null, 0, -7.5f).gameObject;
		summary.buyButton.SetActive(false);
		summary.multipleBookSummaryCanvas = Add<Canvas>(Obj("MultipleBooks", go.transform));
		// The multiple-book view starts inactive.
		summary.multipleBookSummaryCanvas.gameObject.SetActive(false);
		summary.scrollRect = Obj("Scroll", summary.multipleBookSummaryCanvas.transform);
		summary.multipleContentContainer = Obj("Content", summary.scrollRect.transform);
		GameObject entry = Prefab("BookEntry");
		SummaryContentObjectController e = Add<SummaryContentObjectController>(entry);
		// Each entry's labels use offsets in the hundreds, while the single-book content uses
		// world units.
		e.title = Label(entry.transform, "BookTitle", "", 0, 300);
		e.author = Label(entry.transform, "Author", "", 0, 200);
		e.publishedYear = Label(entry.transform, "Year", "", -300, 100);
		e.genre = Label(entry.transform, "Genre", "", 300, 100);
		e.symbol = Picture(entry.transform, "Symbol", -300, 0);
		e.type = Picture(entry.transform, "Type", 300, 0);
		e.summary = Label(entry.transform, "Summary", "", 0, -200);
		summary.summaryContentPrefab = entry;
		// The Close button calls the popup's hideScreen.
		Clicks(Btn(go.transform, "Close", "Close", popup.hideScreen, 5.5f, 8.5f));
		return go;
	}

	/// <summary>The objective popup, parked below the view until shown.</summary>
	static GameObject ObjectivePopup(Transform parent)
	{
		// The popup is parked at y -30, below the view.
		GameObject go = Obj("ObjectivePopup", parent, 0, -30, -6.5f);
		Add<SpriteRenderer>(go).sprite = Art("objective_panel", 1200, 900);
		UIObjectivePopup popup = Add<UIObjectivePopup>(go);
		popup.levelText = Label(go.transform, "ObjectiveLevel", "", 0, 3).gameObject;
		popup.objectiveText = Label(go.transform, "Objective", "", 0, 1).gameObject;
		popup.buttonPlay = Clicks(Btn(go.transform, "Play", "Play", popup.onPlayPressed, 0, -3)).gameObject;
		// allChildren includes all three parts: level, objective and Play.
		popup.allChildren = new[] { popup.levelText, popup.objectiveText, popup.buttonPlay };
		return go;
	}

	static GameObject AnswerAnimation(Transform parent)
	{
		GameObject go = Obj("Answer", parent, 0, 0, -5);
		UIAnswer answer = Add<UIAnswer>(go);
		answer.yesObject = AnswerWord(go.transform, "YES");
		answer.noObject = AnswerWord(go.transform, "NO");
		return go;
	}

	static GameObject AnswerWord(Transform parent, string word)
	{
		GameObject go = Label(parent, word, word).gameObject;
		// The word stays hidden while Idle. "start" plays the answer state, which returns to Idle
		// after 1.5 seconds.
		Anim(go, "Idle", new[] { "Idle" }, "start", GameConstants.ANIMATION_ANSWER)
			.timedStates[GameConstants.ANIMATION_ANSWER] = (1.5f, "Idle");
		return go;
	}

	static GameObject StarBar(Transform parent)
	{
		GameObject go = Obj("StarBar", parent, -5, 8.9f);
		UIStarBar bar = Add<UIStarBar>(go);
		bar.stars = new GameObject[3];
		// The stars sit at local x 0, 0.8 and 1.6. The bar starts inactive.
		for (int i = 0; i < 3; i++) bar.stars[i] = Sprite(go.transform, "Star", i * 0.8f, 0).gameObject;
		go.SetActive(false);
		return go;
	}

	/// <summary>A message shown at the centre that removes itself after its animation.</summary>
	static GameObject Message(string name, string text, float seconds)
	{
		GameObject go = Prefab(name);
		Add<Text>(go).text = text;
		Add<DestroyDelayScript>(go).delayInSeconds = seconds;
		return go;
	}

	/// <summary>A bookworm avatar, its art named after it; with seconds > 0 it is an animation that removes itself.</summary>
	static GameObject WormPrefab(string name, float seconds)
	{
		GameObject go = Prefab(name);
		// The art name is lower case with underscores, so "Red Riding Hood" becomes
		// "red_riding_hood".
		Add<SpriteRenderer>(go).sprite = Art(name.ToLower().Replace(' ', '_'), 150, 150);
		if (seconds > 0) Add<DestroyDelayScript>(go).delayInSeconds = seconds;
		return go;
	}

	/// <summary>
	/// The guided steps' slides, each with its hole (texture pixels from the bottom left) over what it points at:
	/// the ask button, the question list, the category tabs, the question list, the shelves, the guess button.
	/// </summary>
	static GameObject[] Slides(Transform parent)
	{
		// Holes are in texture pixels from the bottom left; the first spans x 618 to 918 and y 10
		// to 210. SelectQuestion and SelectQuestionTitle share one region.
		return new[] {
			Slide(parent, "PressAsk", "Tap the ask button", new Rect(618, 10, 300, 200)),
			Slide(parent, "SelectQuestion", "Pick a question", new Rect(100, 400, 1336, 1000)),
			Slide(parent, "SelectCategory", "Pick a category", new Rect(100, 1624, 1336, 200)),
			Slide(parent, "SelectQuestionTitle", "Pick a question about the title", new Rect(100, 400, 1336, 1000)),
			Slide(parent, "SelectBook", "Tap the book you think hides the bookworm", new Rect(100, 1100, 1336, 700)),
			Slide(parent, "GuessBook", "Guess this book", new Rect(468, 100, 600, 200)),
		};
	}

	/// <summary>A tutorial slide: a dimmed overlay with a hole and its hint; a prefab, or an inactive child.</summary>
	static GameObject Slide(Transform parent, string name, string hint, Rect cutout)
	{
		// With no parent, the slide is a template. Otherwise it is a live child at z -6, turned
		// off below.
		GameObject go = parent == null ? Prefab("Slide " + name) : Obj("Slide " + name, parent, 0, 0, -6);
		Add<UICutOutOverlay>(go).cutoutRegion = cutout;
		Label(go.transform, "Hint", hint, 0, 2);
		if (parent != null) go.SetActive(false);
		return go;
	}

	/// <summary>A popup's background panel at the popup start position, for BasePopup's fades.</summary>
	static GameObject PopupPrefab(string name)
	{
		GameObject go = Prefab(name);
		// Each popup template starts at POPUP_START_POSITION.
		go.transform.localPosition = GameConstants.POPUP_START_POSITION;
		Add<SpriteRenderer>(go).sprite = Art("popup_panel", 1200, 1000);
		return go;
	}

	static GameObject RewardPopupPrefab()
	{
		GameObject go = PopupPrefab("RewardPopup");
		BaseRewardsPopup popup = Add<BaseRewardsPopup>(go);
		// The overlay and the sparkles are separate templates, each with only a SpriteRenderer.
		popup.overlayPrefab = Prefab("RewardOverlay");
		Add<SpriteRenderer>(popup.overlayPrefab);
		popup.headingText = Label(go.transform, "Heading", "", 0, 4).gameObject;
		popup.rewardImage = Picture(go.transform, "RewardImage", 0, 1.5f).gameObject;
		// The "unlock" animation grows the image from half size to full size in 0.5 seconds and is
		// not applied at start.
		CanvasObjectBasicAnim grow = Add<CanvasObjectBasicAnim>(popup.rewardImage);
		grow.tag = "unlock";
		grow.apply_values_on_start = false;
		grow.animate_scale = true;
		grow.start_scale = new Vector3(0.5f, 0.5f, 1);
		grow.end_scale = Vector3.one;
		grow.duration = 0.5f;
		popup.rewardDescription = Label(go.transform, "Description", "", 0, -1.5f).gameObject;
		// Store and Achievements share one position and have no listener.
		popup.storeButton = Btn(go.transform, "Store", "Store", null, 0, -3.5f).gameObject;
		popup.achievementButton = Btn(go.transform, "Achievements", "Achievements", null, 0, -3.5f).gameObject;
		popup.bingoParticleEffectPrefab = Prefab("Sparkles");
		Add<SpriteRenderer>(popup.bingoParticleEffectPrefab);
		Btn(go.transform, "Close", "Close", popup.hidePopup, 5, 4.5f);
		// allChildren holds only the heading and the description.
		popup.allChildren = new[] { popup.headingText, popup.rewardDescription };
		return go;
	}

	static GameObject HideBookwormPopupPrefab()
	{
		GameObject go = PopupPrefab("HideBookwormPopup");
		UIHideBookwormPopup popup = Add<UIHideBookwormPopup>(go);
		popup.hideMessageText = Label(go.transform, "HideMessage", "", 0, 1).gameObject;
		// OK calls the popup's own onOKpressed.
		popup.buttonOK = Btn(go.transform, "OK", "OK", popup.onOKpressed, 0, -2).gameObject;
		popup.allChildren = new[] { popup.hideMessageText, popup.buttonOK };
		return go;
	}

	static GameObject QuestionAskPopupPrefab()
	{
		GameObject go = PopupPrefab("QuestionAskPopup");
		UIQuestionAskPopup popup = Add<UIQuestionAskPopup>(go);
		popup.questionNumberText = Label(go.transform, "QuestionNumber", "", 0, 4).gameObject;
		popup.timerText = Label(go.transform, "QuestionTime", "", 0, 3).gameObject;
		popup.questionText = Label(go.transform, "QuestionText", "", 0, 1).gameObject;
		popup.buttonYes = Btn(go.transform, "Yes", "Yes", popup.onYesPressed, -3, -2).gameObject;
		popup.buttonNo = Btn(go.transform, "No", "No", popup.onNoPressed, 3, -2).gameObject;
		Button help = Btn(go.transform, "Help", "Help", popup.onHelpPressed, 0, -4);
		// Help has no field of its own and is reached only through allChildren.
		popup.allChildren = new[] { popup.questionNumberText, popup.timerText, popup.questionText, popup.buttonYes, popup.buttonNo, help.gameObject };
		return go;
	}

	static GameObject AnswerReasonPopupPrefab()
	{
		GameObject go = PopupPrefab("AnswerReasonPopup");
		UIAnswerReasonPopup popup = Add<UIAnswerReasonPopup>(go);
		popup.reasonText = Label(go.transform, "Reason", "", 0, 1).gameObject;
		// OK calls onOKpressed, and allChildren lists the reason and OK.
		popup.buttonOK = Btn(go.transform, "OK", "OK", popup.onOKpressed, 0, -3).gameObject;
		popup.allChildren = new[] { popup.reasonText, popup.buttonOK };
		return go;
	}
}
