/*
 * Switches the UI between the title, game and game-over screens inside one scene, and hands off to
 * other scenes for the level map, rewards and book summary. displayScreen hides the current
 * screen, shows the chosen one, picks the matching settings panel and fades the shared background
 * music. The game screen is prepared in a coroutine that keeps one level-screen component on the
 * game screen object, shows it and then initializes it with level data chosen from GameState.
 * currentScreen steers the Escape handling in Update. Scene-changing methods first enable the
 * camera's loading sprite, then call Application.LoadLevel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ScreenManager : MonoBehaviour 
{	
	public GameObject titleScreen;
	public GameObject gameScreen;
	public GameObject gameOverScreen;
	public GameObject overlayGame;
	public GameObject overlayTitle;
	public GameObject titleSettingsScreen;
	public GameObject gameplaySettingsScreen;
	
	/// <summary>
	/// Set by the title case of displayScreen and by the prepare coroutines; the game-over paths
	/// never change it, so it keeps naming the screen underneath.
	/// </summary>
	public GameObject currentScreen;
	/// <summary>
	/// The one settings panel left active; displaySettingsScreen turns it off before activating
	/// another.
	/// </summary>
	private GameObject currentSettingsScreen;

	public GameObject floatMessagePrefab;
	public GameObject exitFromGameScreenPopupPrefab;
	public GameObject exitFromTitleScreenPopupPrefab;
	public GameObject overlayPrefab;


	/// <summary>
	/// A static field keeps its value across Application.LoadLevel, so setting it before this scene
	/// loads makes Start open the game screen instead of the title; Start clears it so the next
	/// load defaults to the title again.
	/// </summary>
	public static bool transitionFromLevelScreen = false;
	private void Start()
	{
		this.gameOverScreen.SetActive (false);
		this.gameScreen.SetActive (false);
		this.titleScreen.SetActive (false);

		if (ScreenManager.transitionFromLevelScreen) {
			ScreenManager.transitionFromLevelScreen = false;
			this.displayGameScreen();
		} else {
			this.displayScreen (SCREEN_TYPE.TITLE_SCREEN);
		}
	}

	private void Update()
	{
		// A null currentScreen also takes the game-screen branch, and each press instantiates
		// another popup.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if(this.currentScreen == this.titleScreen)
			{
				this.showExitTitleScreenPopup();
			}
			else
			{
				this.showExitGameScreenPopup();
			}
		}
	
	}

	public  enum SCREEN_TYPE
	{
		TITLE_SCREEN,
		GAME_SCREEN,
		GAME_SCREEN_LIBRARIAN,
		GAME_OVER_SCREEN
	
	}

	public  enum SETTINGS_SCREEN_TYPE
	{
		TITLE_SETTINGS,
		GAME_SETTINGS
	}
	
	public void displayScreen(SCREEN_TYPE screen)
	{
		switch (screen)
		{
		case SCREEN_TYPE.TITLE_SCREEN:
			if(this.currentScreen){this.currentScreen.GetComponent<BaseScreen>().hideScreen();}
			titleScreen.GetComponent<BaseScreen>().showScreen();
			this.currentScreen = this.titleScreen;
			displaySettingsScreen(SETTINGS_SCREEN_TYPE.TITLE_SETTINGS);
			// If the music is already above 0.5, increaseBackgroundVolume skips its loop and sets
			// 0.5 at once.
			StartCoroutine(SoundManager.Instance.increaseBackgroundVolume(0.5f));
			break;
		case SCREEN_TYPE.GAME_SCREEN:
			// The game cases hide the current screen and leave showing the game screen, and
			// setting currentScreen, to a coroutine.
			if(this.currentScreen){this.currentScreen.GetComponent<BaseScreen>().hideScreen();}

			StartCoroutine(this.prepareGameScreenForChallengeMode());

			StartCoroutine(SoundManager.Instance.reduceBackgroundVolume(0.0f));
			break;
		case SCREEN_TYPE.GAME_SCREEN_LIBRARIAN:
			if(this.currentScreen){this.currentScreen.GetComponent<BaseScreen>().hideScreen();}

			StartCoroutine(this.prepareGameScreenForLibrarianMode());

			StartCoroutine(SoundManager.Instance.reduceBackgroundVolume(0.0f));
			break;
		// Shown over the current screen without hiding it. Music heads for 0.9: from 1.0 it steps
		// down ten times, but from 0.0, as the game cases leave it, the loop is skipped and the
		// volume jumps to 0.9.
		case SCREEN_TYPE.GAME_OVER_SCREEN:
			this.gameOverScreen.GetComponent<BaseScreen>().showScreen();
			StartCoroutine(SoundManager.Instance.reduceBackgroundVolume(0.9f));

			break;
		}
	}
	
	public void hideScreen(SCREEN_TYPE screen)
	{
		switch (screen)
		{
		case SCREEN_TYPE.TITLE_SCREEN:
			titleScreen.GetComponent<BaseScreen>().hideScreen();
			break;
		case SCREEN_TYPE.GAME_SCREEN:
			gameScreen.GetComponent<BaseScreen>().hideScreen();
			break;
		case SCREEN_TYPE.GAME_OVER_SCREEN:
			gameOverScreen.GetComponent<BaseScreen>().hideScreen();
			break;
		}
	}

	/// <summary>
	/// GAME_SCREEN_LIBRARIAN has no case here, so it returns null.
	/// </summary>
	public GameObject getScreenFromScreenType(SCREEN_TYPE screenType)
	{
		GameObject screen = null;
		switch (screenType)
		{
		case SCREEN_TYPE.TITLE_SCREEN:
			screen = titleScreen;
			break;
		case SCREEN_TYPE.GAME_SCREEN:
			screen = gameScreen;
			break;
		case SCREEN_TYPE.GAME_OVER_SCREEN:
			screen = gameOverScreen;
			break;
		}
		return screen;
	}
		
	private IEnumerator prepareGameScreenForChallengeMode()
	{
		// Level 1 is always routed to the tutorial path.
		if (GameState.Instance.currentLevelID == 1) {
			StartCoroutine(this.prepareGameScreenForTutorialMode());
			yield break;
		}

		Destroy (this.gameScreen.GetComponent<GameLibrarianScreenScript> ());
		Destroy (this.gameScreen.GetComponent<GameFTUEScreenScript> ());

		this.currentScreen = this.gameScreen;

		displaySettingsScreen(SETTINGS_SCREEN_TYPE.GAME_SETTINGS);

		GameLevelScreenScript script = gameScreen.GetComponent<GameLevelScreenScript>();

		script.showScreen();

		// Initialize runs only after the frame in which showScreen ran has finished.
		yield return new WaitForEndOfFrame ();

		script.Initialize(AllLevelsData.getLevelDataWithID(GameState.Instance.currentLevelID));

		yield return null;
	}
	
	private IEnumerator prepareGameScreenForLibrarianMode()
	{
		// Keeps the level-screen component only when it is a GameLibrarianScreenScript, and
		// destroys the tutorial component.
		if (!(this.gameScreen.GetComponent<GameLevelScreenScript> () is GameLibrarianScreenScript)) {
			Destroy (this.gameScreen.GetComponent<GameLevelScreenScript> ());
		}
		
		Destroy (this.gameScreen.GetComponent<GameFTUEScreenScript> ());
		
		this.currentScreen = this.gameScreen;
		
		displaySettingsScreen(SETTINGS_SCREEN_TYPE.GAME_SETTINGS);
		
		GameLibrarianScreenScript lscript = gameScreen.GetComponent<GameLibrarianScreenScript>();
		
		lscript.showScreen();
		
		yield return new WaitForEndOfFrame ();
		
		lscript.Initialize(AllLevelsData.getLevelDataWithID(GameState.Instance.currentLevelID));

		yield return null;
	}

	private IEnumerator prepareGameScreenForTutorialMode()
	{
		// Mirrors the librarian path, but keeps GameFTUEScreenScript and later loads level 1 data
		// whatever currentLevelID holds.
		if (!(this.gameScreen.GetComponent<GameLevelScreenScript> () is GameFTUEScreenScript)) {
			Destroy (this.gameScreen.GetComponent<GameLevelScreenScript> ());
		}
		
		Destroy (this.gameScreen.GetComponent<GameLibrarianScreenScript>());
		
		this.currentScreen = this.gameScreen;
		
		displaySettingsScreen(SETTINGS_SCREEN_TYPE.GAME_SETTINGS);
		
		GameFTUEScreenScript script = gameScreen.GetComponent<GameFTUEScreenScript>();
		
		script.showScreen();
		
		yield return new WaitForEndOfFrame ();
		
		script.Initialize(AllLevelsData.getLevelDataWithID(1));
		
		yield return null;
	}
	
	private void displaySettingsScreen(SETTINGS_SCREEN_TYPE settingsScreenType)
	{
		// Switching the previous panel off first leaves at most one settings panel active.
		if(currentSettingsScreen != null)
		{
			currentSettingsScreen.SetActive(false);
		}

		switch (settingsScreenType)
		{
		case SETTINGS_SCREEN_TYPE.TITLE_SETTINGS:
			this.currentSettingsScreen = titleSettingsScreen;
			titleSettingsScreen.SetActive(true);
			break;
		case SETTINGS_SCREEN_TYPE.GAME_SETTINGS:
			this.currentSettingsScreen = gameplaySettingsScreen;
			gameplaySettingsScreen.SetActive(true);
			break;
		}
	}

	/// <summary>
	/// Initializes GameOverScreenScript with the result and level data before showing it, over the
	/// current screen, and raises the music toward 0.5.
	/// </summary>
	public void displayGameOverScreen(bool levelCompleted, int levelNo, int starsAchieved)
	{
		LevelObjectiveData objectiveData = AllLevelsData.getLevelDataWithID(levelNo);
	
		this.gameOverScreen.GetComponent<GameOverScreenScript>().Initialize(levelCompleted, levelNo, starsAchieved, objectiveData );
		this.gameOverScreen.GetComponent<GameOverScreenScript>().showScreen();
		StartCoroutine(SoundManager.Instance.increaseBackgroundVolume(0.5f));
	}

	public void displayGameScreen()
	{
		displayScreen(GameState.Instance.isLibrarianMode ? SCREEN_TYPE.GAME_SCREEN_LIBRARIAN : SCREEN_TYPE.GAME_SCREEN);
	}

	public void displayTitleScreen()
	{
		displayScreen(SCREEN_TYPE.TITLE_SCREEN);
	}

	public void hideGameOver()
	{
		this.hideScreen(SCREEN_TYPE.GAME_OVER_SCREEN);
	}

	public void displayGameScreenNextLevel()
	{
		// For example, finishing level 4 in librarian mode loads the map with level 5 current.
		GameState.Instance.currentLevelID++;
        if (GameState.Instance.isLibrarianMode)
        {
            displayLevelScreenLibrarianMode();
        }
        else
        {
            displayLevelScreen();
        }
	}
	
	public void displayLevelScreen()
	{
		StartCoroutine (waitDisplayLevelScreen (false, GameState.Instance.currentLevelID ));
	}

	public void displayLevelScreenLibrarianMode()
	{
		StartCoroutine (waitDisplayLevelScreen (true, GameState.Instance.currentLevelID ));
	}

	private IEnumerator waitDisplayLevelScreen(bool isLibrarianMode, int levelID)
	{
		// The mode and level are written to GameState, and the level state refreshed, before the
		// scene changes, so the map scene can read them.
		GameState.Instance.isLibrarianMode = isLibrarianMode;
		GameState.Instance.currentLevelID = levelID;

		LevelStateManager.instance ().refreshLevelState ();

		DisplayLoadingBanner ();

		
		if (isLibrarianMode) {
			Analytics.SendLibrarianMap();
		}
		else {
			Analytics.SendChallengeMap ();
		}


		// Lets the frame that enabled the loading sprite finish before Application.LoadLevel is
		// called.
		yield return new WaitForEndOfFrame ();
		Application.LoadLevel ("LevelMapScene");
	}

	public void displayAchievementsScreen()
	{
		// Achievements and store load the same scene; this flag is the only value set here that
		// differs between them.
		GameState.Instance.isStoreScreen = false;
		DisplayLoadingBanner ();
        Analytics.SendAchievementScreen();

		Application.LoadLevel ("RewardsScreensScene");
	}

	public void displayStoreScreen()
	{
		GameState.Instance.isStoreScreen = true;
		DisplayLoadingBanner ();
        Analytics.SendStoreScreen();
		Application.LoadLevel ("RewardsScreensScene");
	}

	public void displayBookSummaryScreen()
	{
		DisplayLoadingBanner ();
		Analytics.SendBookShelfScreen ();
		Application.LoadLevel ("BooksSummaryScene");
	}

	public void exitApplication()
	{
        Application.Quit();
	}

	public void showExitGameScreenPopup()
	{
		GameObject exitGamePopup = Instantiate (this.exitFromGameScreenPopupPrefab) as GameObject;
		exitGamePopup.GetComponent<UIExitGamePopup> ().isGameScreen = true;
		// showPopup is deferred one frame so the new popup's Start has run before it is shown.
		StartCoroutine (this.waitNullFunction (exitGamePopup.GetComponent<UIExitGamePopup> ().showPopup));

	}

	public void showExitTitleScreenPopup()
	{
		GameObject exitGamePopup = Instantiate (this.exitFromTitleScreenPopupPrefab) as GameObject;
		exitGamePopup.GetComponent<UIExitGamePopup> ().isGameScreen = false;
		StartCoroutine (this.waitNullFunction (exitGamePopup.GetComponent<UIExitGamePopup> ().showPopup));
		
	}

	private IEnumerator waitNullFunction(System.Action function)
	{
		yield return null;
		function ();
	}

	public void showFloatingMessage(string message)
	{
		GameObject floatMessage = Instantiate (floatMessagePrefab) as GameObject;
		floatMessage.transform.position = new Vector3 (0, 0, -9);
		floatMessage.GetComponent<UIFloatingMessage> ().animateMessage (message);
	}

	public void showOverlay()
	{
		overlayGame.SetActive (true);
	}

	public void hideOverlay()
	{
		overlayGame.SetActive (false);
	}

	public void showOverlayOnTitleScreen()
	{
		overlayTitle.SetActive (true);
	}
	
	public void hideOverlayOnTitleScreen()
	{
		overlayTitle.SetActive (false);
	}

	public GameObject placeOverlayAt(float zIndex, string sortingLayer, int sortingOrder, Transform parent)
	{
		GameObject newOverlay = Instantiate (overlayPrefab) as GameObject;
		// Position is set before parenting; Unity's parent setter keeps world position, so the
		// overlay stays at (0, 0, zIndex).
		newOverlay.transform.position = new Vector3 (0, 0, zIndex);

		newOverlay.renderer.sortingLayerName = sortingLayer;
		newOverlay.renderer.sortingOrder = sortingOrder;

		newOverlay.transform.parent = parent;
		// Copies the parent's layer so the same cameras render it; the caller owns the result and
		// frees it with removeOverlay.
		newOverlay.layer = parent.gameObject.layer;

		newOverlay.SetActive (true);

		return newOverlay;
	}
		
	public void removeOverlay(GameObject overlay)
	{
		Destroy (overlay);
	}

	public GameObject placeOverlayBehind(GameObject obj)
	{
		// Places the overlay just behind obj in the same sorting layer: obj at z 2 with order 5
		// gives (0, 0, 2.1) with order 4. Returns null if obj has no renderer.
		if (obj.renderer != null) {

			GameObject newOverlay = Instantiate (overlayPrefab) as GameObject;
			newOverlay.transform.position = new Vector3 (0, 0, obj.transform.position.z + 0.1f);
			
			newOverlay.renderer.sortingLayerName = obj.renderer.sortingLayerName;
			newOverlay.renderer.sortingOrder = obj.renderer.sortingOrder - 1;
			
			newOverlay.transform.parent = obj.transform.parent;
			newOverlay.layer = obj.layer;

			newOverlay.SetActive (true);
		
			return newOverlay;
		} else {
			return null;
		}
	}

	private void DisplayLoadingBanner()
	{

		// Nothing in this class turns the loader sprite off again.
		Camera.main.transform.FindChild ("Loader").GetComponent<SpriteRenderer> ().enabled = true;
	}
}
