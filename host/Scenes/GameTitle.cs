/*
 * Builds the title side of the game scene in code and hands each piece to a ScreenManager: two
 * inactive overlays, two exit popup prefabs, the title and game settings panels, the title screen,
 * and prefabs shared with other scenes. TitleParts drives the build. The overlay prefab made by
 * ScreenManagerPrefabs is passed on to the paid version popup, and the help and credits popups are
 * built once and shared by both settings panels. Popups built through TitleBasePopup start parked
 * below the view, and their allChildren array begins with the message label, which each caller
 * extends with its buttons. Tweens made through TriggeredTween sit idle until their owning script
 * triggers them.
 */
using UnityEngine;
using UnityEngine.UI;
using static Kit;

public static partial class Scenes
{
	/// <summary>
	/// Also used by the level map's paid version popup, so both popups show the same text.
	/// </summary>
	const string PaidVersionMessage = "Get the full version to play every level.";

	/// <summary>
	/// GameScene's title side: the title screen, both settings panels, the help and credits popups,
	/// the overlays and the prefabs ScreenManager and TitleScreenScript instantiate.
	/// </summary>
	static void TitleParts(ScreenManager screens)
	{
		// Runs first because the overlay prefab it returns is needed by the paid version popup
		// built further down.
		GameObject overlay = ScreenManagerPrefabs(screens);
		// Each overlay is its own inactive object carrying the full overlay art: one for the title
		// screen and one for the game screen.
		screens.overlayTitle = TitleOverlay("OverlayTitle");
		screens.overlayGame = TitleOverlay("OverlayGame");
		// Both exit popups come from one builder and differ only in object name and message; each
		// gets Yes and No buttons.
		screens.exitFromTitleScreenPopupPrefab = TitleExitPopup("ExitTitlePopup", "Do you want to exit the game?");
		screens.exitFromGameScreenPopupPrefab = TitleExitPopup("ExitGamePopup", "Leave this level?");

		// Built before the settings panels because both panels take these two objects, so one help
		// popup and one credits popup serve both panels.
		GameObject help = TitleHelpPopup();
		GameObject credits = TitleCreditsPopup();
		// The false and true flags pick the title or the game panel. Only the game panel gets an
		// objective label, and its Exit button gets the game screen exit type.
		screens.titleSettingsScreen = TitleSettingsPanel("TitleSettings", false, help, credits);
		screens.gameplaySettingsScreen = TitleSettingsPanel("GameSettings", true, help, credits);

		// The title screen: its buttons replay their entry animation each time it is shown.
		GameObject title = Obj("TitleScreen");
		screens.titleScreen = title;
		TitleScreenScript script = Add<TitleScreenScript>(title);
		Add<HomeScreenButtonsController>(title);
		script.screenType = ScreenManager.SCREEN_TYPE.TITLE_SCREEN;
		script.paidVersionPopupPrefab = TitlePaidPopup(overlay);
		// Made before the array because its GameObject is also stored as librarianModeIcon. It
		// then goes into the array so it gets the same sound and tween as the other buttons.
		Button librarian = Btn(title.transform, "Librarian", "Librarian", screens.displayLevelScreenLibrarianMode, 0, 1);
		script.librarianModeIcon = librarian.gameObject;
		// Layout: Challenge, Librarian, Store and Full Version stand in a column at x 0 (y 3.5, 1,
		// -2.5, -6). The bottom row puts Achievements, Store and Bookshelf 4.5 apart at y -2.5.
		Button[] buttons = {
			Btn(title.transform, "Challenge", "Challenge", screens.displayLevelScreen, 0, 3.5f),
			librarian,
			Btn(title.transform, "Achievements", "Achievements", screens.displayAchievementsScreen, -4.5f, -2.5f),
			Btn(title.transform, "Store", "Store", screens.displayStoreScreen, 0, -2.5f),
			Btn(title.transform, "Bookshelf", "Bookshelf", screens.displayBookSummaryScreen, 4.5f, -2.5f),
			Btn(title.transform, "Full Version", "Full Version", script.showPaidVersionPopup, 0, -6),
		};
		// Sized from the array, so adding a button to the array needs no change here; entries keep
		// the array's order.
		script.allChildren = new GameObject[buttons.Length];
		for (int i = 0; i < buttons.Length; i++) {
			script.allChildren[i] = buttons[i].gameObject;
			Add<ButtonSoundScript>(buttons[i].gameObject);
			// Each button scales from 0.8 to 1 over 0.3 seconds on the ease-out curve, but only
			// once the script triggers the tween.
			CanvasObjectBasicAnim anim = TriggeredTween(buttons[i].gameObject, 0.3f);
			anim.animate_scale = true;
			anim.start_scale = new Vector3(0.8f, 0.8f, 1);
			anim.end_scale = Vector3.one;
		}

		// The pull-down version menu: the script parks it above the view; its tab hangs into view.
		GameObject versions = Obj("VersionIcons", title.transform);
		VersionIconsController pullDown = Add<VersionIconsController>(versions);
		// The Versions tab sits at y -5.6 under the container and sends clicks to
		// onPullDownMenuClicked. The tabletop link sits higher, at y -2.5, inside the part kept
		// out of view.
		Clicks(Btn(versions.transform, "Versions", "Versions", pullDown.onPullDownMenuClicked, 1, -5.6f));
		Clicks(Btn(versions.transform, "TableTop", "Tabletop Game", pullDown.openTableTopLink, 1.5f, -2.5f));
	}

	/// <summary>The prefabs every ScreenManager instantiates: the overlay placed behind popups and the floating message.</summary>
	static GameObject ScreenManagerPrefabs(ScreenManager screens)
	{
		// Uses the same overlay art and size as the two overlays from TitleOverlay.
		screens.overlayPrefab = Prefab("Overlay");
		screens.overlayPrefab.AddComponent<SpriteRenderer>().sprite = Art("overlay", 1536, 2048);
		screens.floatMessagePrefab = Prefab("FloatingMessage");
		// Kept inactive. Its label starts empty, and UIFloatingMessage holds the label's
		// GameObject as its text field.
		screens.floatMessagePrefab.SetActive(false);
		Add<UIFloatingMessage>(screens.floatMessagePrefab).textField = Label(screens.floatMessagePrefab.transform, "Text", "").gameObject;
		Anim(screens.floatMessagePrefab, "Idle", new string[0], "start", "Float");
		// Returned so TitleParts can hand this same overlay prefab to the paid version popup; the
		// floating message prefab is reached only through screens.
		return screens.overlayPrefab;
	}

	/// <summary>
	/// Made at z -1 and left inactive, so nothing is drawn until something activates it.
	/// </summary>
	static GameObject TitleOverlay(string name)
	{
		GameObject go = Obj(name, null, 0, 0, -1);
		go.AddComponent<SpriteRenderer>().sprite = Art("overlay", 1536, 2048);
		go.SetActive(false);
		return go;
	}

	/// <summary>A UI tween that waits for its script's trigger, easing out over the duration.</summary>
	static CanvasObjectBasicAnim TriggeredTween(GameObject go, float duration)
	{
		CanvasObjectBasicAnim anim = Add<CanvasObjectBasicAnim>(go);
		// With values not applied on start and a trigger awaited, the tween leaves the object as
		// built until its script fires it. Callers then choose what to animate: scale for the
		// title buttons, position for the help pages.
		anim.apply_values_on_start = false;
		anim.wait_trigger = true;
		anim.duration = duration;
		anim.ease_transition = Interpolate.EaseType.EaseOutExpo;
		return anim;
	}

	/// <summary>
	/// A settings panel resting just above the view, its menu button hanging into view; it slides down
	/// by its container's height when opened. Both panels start inactive: ScreenManager turns on the one
	/// its screen uses, and that panel's SettingsController then takes the menu and button clicks.
	/// </summary>
	static GameObject TitleSettingsPanel(string name, bool isGameScreen, GameObject help, GameObject credits)
	{
		GameObject panel = Obj(name, null, 0, 14.24f, -2);
		panel.AddComponent<SpriteRenderer>();
		// Same flags and curve as TriggeredTween, but uses GameObjectBasicAnim on this sprite
		// object and animates position over 0.4 seconds.
		GameObjectBasicAnim slide = Add<GameObjectBasicAnim>(panel);
		slide.apply_values_on_start = false;
		slide.wait_trigger = true;
		slide.animate_position = true;
		slide.duration = 0.4f;
		slide.ease_transition = Interpolate.EaseType.EaseOutExpo;
		SettingsController settings = Add<SettingsController>(panel);
		settings.isGameScreen = isGameScreen;
		settings.container = Sprite(panel.transform, "Container").gameObject;
		settings.container.GetComponent<SpriteRenderer>().sprite = Art("settings_panel", 1536, 800);
		// Only the game panel gets the objective label, 2.5 above the container's center.
		if (isGameScreen) settings.objectiveText = Label(settings.container.transform, "Objective", "", 0, 2.5f).gameObject;

		// Menu is a child of the panel, not of the container, so it is placed apart from the row
		// of setting buttons.
		GameObject menu = TitleIcon(panel.transform, "Menu", 6.5f, -4.8f);
		Add<MenuButton>(menu);
		Transform c = settings.container.transform;
		// The four setting buttons stand 3 apart on y -1.5 (x -4.5, -1.5, 1.5, 4.5), and Exit sits
		// above Effects at (4.5, 1.5). Only Help and Credits get a screen to show; the others pass
		// null.
		TitleSettingButton(c, "Help", SettingButtonContoller.BUTTON_TYPE.SHOWS_SCREEN, help, -4.5f, -1.5f);
		TitleSettingButton(c, "Credits", SettingButtonContoller.BUTTON_TYPE.SHOWS_SCREEN, credits, -1.5f, -1.5f);
		TitleSettingButton(c, "Music", SettingButtonContoller.BUTTON_TYPE.HANDLES_MUSIC, null, 1.5f, -1.5f);
		TitleSettingButton(c, "Effects", SettingButtonContoller.BUTTON_TYPE.HANDLES_SFX, null, 4.5f, -1.5f);
		TitleSettingButton(c, "Exit", isGameScreen ? SettingButtonContoller.BUTTON_TYPE.EXIT_FROM_GAME_SCREEN
			: SettingButtonContoller.BUTTON_TYPE.EXIT_FROM_TITLE_SCREEN, null, 4.5f, 1.5f);
		// Deactivated after every child is built, so the panel waits inactive with all of its
		// children in place.
		panel.SetActive(false);
		return panel;
	}

	/// <summary>A sprite icon tapped through its collider, with the click sound.</summary>
	static GameObject TitleIcon(Transform parent, string name, float x, float y)
	{
		SpriteRenderer icon = Sprite(parent, name, x, y);
		// The art name is the object name in lower case: "Menu" loads "menu". Names passed in must
		// therefore match art names.
		icon.sprite = Art(name.ToLower(), 100, 100);
		icon.gameObject.AddComponent<BoxCollider2D>();
		Add<ButtonSoundScript>(icon.gameObject);
		return icon.gameObject;
	}

	static void TitleSettingButton(Transform parent, string name, SettingButtonContoller.BUTTON_TYPE type, GameObject screen, float x, float y)
	{
		GameObject icon = TitleIcon(parent, name, x, y);
		SettingButtonContoller button = Add<SettingButtonContoller>(icon);
		button.buttonType = type;
		button.screenToShow = screen;
		// The pressed sprite follows the same rule with a suffix, so "Help" loads "help_pressed".
		button.swapSprite = Art(name.ToLower() + "_pressed", 100, 100);
	}

	/// <summary>
	/// A popup on a world-space canvas (100 canvas pixels to 2 units), inactive and in its hidden
	/// animator state until PopupScreensController shows it.
	/// </summary>
	static GameObject TitleCanvasPopup(string name)
	{
		GameObject popup = Obj(name, null, 0, 0, -3);
		// At 0.02 units per canvas pixel, a 657 by 900 help page comes out 13.14 by 18 units, and
		// a button at (220, -470) sits at (4.4, -9.4).
		popup.transform.localScale = new Vector3(0.02f, 0.02f, 1);
		Add<PopupScreensController>(popup);
		Anim(popup, "Hide", new[] { "Hide" }, "Show", "Show", "Hide", "Hide");
		popup.SetActive(false);
		return popup;
	}

	static GameObject TitleHelpPopup()
	{
		GameObject popup = TitleCanvasPopup("HelpPopup");
		HelpScreenController help = Add<HelpScreenController>(popup);
		// The pages hang under their own Pages object, apart from the buttons, which are children
		// of the popup itself.
		help.screensContainer = Obj("Pages", popup.transform);
		string[] pages = {
			"A bookworm hides in one of the books on the shelf.",
			"Ask yes/no questions about the books: the books that cannot hide it leave the shelf.",
			"Tap a book to read its summary, and guess the bookworm's book before the moves or the time run out.",
		};
		// Filled in the order of the pages array, so the first string becomes the first page.
		help.helpscreens = new System.Collections.Generic.List<GameObject>();
		foreach (string text in pages) {
			// The name uses the count before this page is added: the first page is Page1 and the
			// third is Page3.
			GameObject page = Label(help.screensContainer.transform, "Page" + (help.helpscreens.Count + 1), text).gameObject;
			((RectTransform)page.transform).sizeDelta = new Vector2(657, 900);
			// Each page gets a 0.5 second position tween that waits for its trigger.
			TriggeredTween(page, 0.5f).animate_position = true;
			Add<HelpScreenObject>(page);
			help.helpscreens.Add(page);
		}
		// Previous and Next sit 220 canvas pixels either side of center at y -470. Their
		// GameObjects are also handed to the controller.
		help.previousButton = Clicks(Btn(popup.transform, "Previous", "Previous", help.moveToPreviousScreen, -220, -470)).gameObject;
		help.nextButton = Clicks(Btn(popup.transform, "Next", "Next", help.moveToNextScreen, 220, -470)).gameObject;
		// GetComponent finds the PopupScreensController that TitleCanvasPopup added, so Close
		// hides the popup through it.
		Clicks(Btn(popup.transform, "Close", "Close", popup.GetComponent<PopupScreensController>().hideScreen, 290, 470));
		return popup;
	}

	static GameObject TitleCreditsPopup()
	{
		GameObject popup = TitleCanvasPopup("CreditsPopup");
		CreditsController credits = Add<CreditsController>(popup);
		credits.TextContainer = Obj("TextContainer", popup.transform);
		Transform t = credits.TextContainer.transform;
		Label(t, "Title", "Credits", 0, 420);
		// links and names are parallel arrays. The loop reads names[i] for links[i], so both must
		// keep the same length and order.
		UnityEngine.Events.UnityAction[] links = {
			credits.OpenCalvaDexLink, credits.OpenKickStarterLink, credits.OpenFBLink, credits.OpenTwitterLink,
			credits.OpenWebsiteLink, credits.OpenGarvaRoLink, credits.OpenIncompetechLink,
			credits.OpenCreativeCommonsLink, credits.OpenObriRixLink, credits.OpenFolio3Link,
		};
		string[] names = { "CalvaDex", "Kickstarter", "Facebook", "Twitter", "Website", "GarvaRo", "Incompetech",
			"Creative Commons", "ObriRix", "Folio3" };
		// Two columns at x -160 and 160, with rows 140 apart from y 300 by integer division: i 0
		// and 1 go to y 300, i 4 and 5 to y 20, and i 8 and 9 to y -260.
		for (int i = 0; i < links.Length; i++)
			Clicks(Btn(t, names[i], names[i], links[i], i % 2 == 0 ? -160 : 160, 300 - i / 2 * 140));
		// Close sits outside TextContainer, at the popup's corner (290, 470), in the same place as
		// the help popup's Close.
		Clicks(Btn(popup.transform, "Close", "Close", popup.GetComponent<PopupScreensController>().hideScreen, 290, 470));
		return popup;
	}

	/// <summary>A BasePopup prefab parked below the view; its fade-in slides it up into view.</summary>
	static GameObject TitleBasePopup<T>(string name, string message, out T popup) where T : BasePopup
	{
		GameObject go = Prefab(name);
		// y -30 parks the popup below the view. z -4 is lower than the settings panels at -2 and
		// the canvas popups at -3.
		go.transform.localPosition = new Vector3(0, -30, -4);
		go.AddComponent<SpriteRenderer>().sprite = Art("popup", 1200, 800);
		popup = Add<T>(go);
		popup.destroyOnHide = true;
		// Holds only the message for now; each caller rebuilds allChildren with this label first
		// and its buttons after it.
		popup.allChildren = new[] { Label(go.transform, "Message", message, 0, 1.5f).gameObject };
		return go;
	}

	static GameObject TitleExitPopup(string name, string message)
	{
		GameObject go = TitleBasePopup(name, message, out UIExitGamePopup popup);
		// The order is message, Yes, No, with entry 0 reused from TitleBasePopup.
		popup.allChildren = new[] { popup.allChildren[0],
			Clicks(Btn(go.transform, "Yes", "Yes", popup.onYes, -2.5f, -2)).gameObject,
			Clicks(Btn(go.transform, "No", "No", popup.onNo, 2.5f, -2)).gameObject };
		return go;
	}

	static GameObject TitlePaidPopup(GameObject overlay)
	{
		GameObject go = TitleBasePopup("PaidVersionPopup", PaidVersionMessage, out UIPaidVersionPopup popup);
		// This is the overlay prefab that ScreenManagerPrefabs returned in TitleParts.
		popup.overlayPrefab = overlay;
		// Stored as buyButton and also listed second in allChildren, between the message and
		// Close.
		popup.buyButton = Clicks(Btn(go.transform, "Buy", "Buy", popup.openFullVersionUrl, -2.5f, -2)).gameObject;
		popup.allChildren = new[] { popup.allChildren[0], popup.buyButton,
			Clicks(Btn(go.transform, "Close", "Close", popup.hidePopup, 2.5f, -2)).gameObject };
		return go;
	}
}
