/*
 * Keeps level progress for two game modes, challenge and librarian, as lists of per-level state
 * values, and persists them to PlayerPrefs as comma-separated strings. A single instance survives
 * scene loads; Awake keeps the first and destroys later copies. Start loads the saved lists,
 * builds fresh ones when nothing was saved, can unlock everything, pads the lists after a
 * build-version increase, and decides from challenge progress whether librarian mode is locked.
 * Queries and updates go to whichever list isLibrarianMode selects through
 * CurrentGameModeLevelStates.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class GameState : MonoBehaviour
{


    private static readonly string FILE_SAVED_STATE = "BookWorm.data";
    public int currentLevelID = 1;


    /// <summary>
    /// One entry per level at index level number minus 1, holding a LEVEL_STATE value;
    /// setLevelState compares these values directly with star counts, and values at or above
    /// LEVEL_STATE_ONE_STAR count as completed.
    /// </summary>
    private List<int> levelStatesChallengeMode;
	private List<int> levelStatesLibrarianMode;
    public bool isStoreScreen;
    public bool isLibrarianMode;
	public bool isLibrarianModeLocked;
    private bool isGamePaused;
    private bool isFirstRun;
    private bool isVersionUpdated;
    private static GameState _instance;

    public static GameState Instance
    {
        get
        {
            return _instance;
        }
    }

    /// <summary>
    /// Only the first GameState to wake becomes Instance and is kept across scenes; any other
    /// object carrying this component is destroyed.
    /// </summary>
    void Awake()
    {
        if (_instance == null)
        {
            DontDestroyOnLoad(this.gameObject);
            _instance = this;
            //note: unity does not allow passing arguments to Awake() methods
            if (GameConstants.ClearLevelData)
            {
                // This runs in Awake, before LoadLevelData in Start, so no saved lists are found
                // and fresh ones are built; the stored build version is cleared too, so the run
                // counts as a first run.
                PlayerPrefs.DeleteAll();
            }

        }
        else if (_instance != this)
        {

            Destroy(this.gameObject);
        }
    }


    /**
     * Enum Defines the GameModes--> ADVENTURE is CHALLEGE MODE and LIBRARIAN is LIBRARIAN MODE
     **/
    public enum GAME_MODE
    {
        ADVENTURE, LIBRARIAN
    }

    ;



    void OnDestroy()
    { }

    /// <summary>
    /// Order matters: InitLevelDataIfNull must follow LoadLevelData so both lists exist before
    /// HandleVersionUpdate reads their counts and before the librarian check indexes them.
    /// </summary>
    void Start()
    {

        LoadLevelData();
        InitLevelDataIfNull();

        if (GameConstants.UnlockAllLevels)
        {
            UnlockAllLevels();
        }

        CheckForVersionUpdate();
        if (isVersionUpdated)
        {
            HandleVersionUpdate();
        }

		// Librarian mode unlocks once the challenge level numbered UNLOCK_LIBRARIAN_MODE_ON is no
		// longer locked; the index is that number minus 1.
		if (levelStatesChallengeMode [GameConstants.UNLOCK_LIBRARIAN_MODE_ON - 1] != GameConstants.LEVEL_STATE_LOCKED) {
			isLibrarianModeLocked = false;
		} else {
			isLibrarianModeLocked = true;
		}
    }

    /// <summary>
    /// Only fills a mode whose list is still null after loading: every level is locked except level
    /// 1, which is unlocked with zero stars.
    /// </summary>
    private void InitLevelDataIfNull()
    {
        if (levelStatesChallengeMode == null) // initialize level state for challenge mode
        {
            levelStatesChallengeMode = new List<int>();
            for (int i = 0; i < GameConstants.TOTAL_LEVELS; i++)
            {
                levelStatesChallengeMode.Add(GameConstants.LEVEL_STATE_LOCKED);
            }
            levelStatesChallengeMode[0] = GameConstants.LEVEL_STATE_ZERO_STARS;
        }

        if (levelStatesLibrarianMode == null) // initialize level state for librarian mode
        {
            levelStatesLibrarianMode = new List<int>();
            for (int i = 0; i < GameConstants.TOTAL_LEVELS; i++)
            {
                levelStatesLibrarianMode.Add(GameConstants.LEVEL_STATE_LOCKED);
            }
            levelStatesLibrarianMode[0] = GameConstants.LEVEL_STATE_ZERO_STARS;
        }
    }

    /// <summary>
    /// Replaces both lists whatever the saved progress: every level gets one star except the last,
    /// which is left unlocked at zero stars and so becomes the last unlocked level.
    /// </summary>
    private void UnlockAllLevels()
    {
        levelStatesChallengeMode = null;
        levelStatesLibrarianMode = null;

        levelStatesChallengeMode = new List<int>();
        for (int i = 0; i < GameConstants.TOTAL_LEVELS; i++)
        {
            levelStatesChallengeMode.Add(GameConstants.LEVEL_STATE_ONE_STAR);
        }
        levelStatesChallengeMode[GameConstants.TOTAL_LEVELS - 1] = GameConstants.LEVEL_STATE_ZERO_STARS;


        levelStatesLibrarianMode = new List<int>();
        for (int i = 0; i < GameConstants.TOTAL_LEVELS; i++)
        {
            levelStatesLibrarianMode.Add(GameConstants.LEVEL_STATE_ONE_STAR);
        }
        levelStatesLibrarianMode[GameConstants.TOTAL_LEVELS - 1] = GameConstants.LEVEL_STATE_ZERO_STARS;
    }

    /// <summary>
    /// Pads lists saved by a build with fewer levels by appending locked entries, then saves once
    /// if either list grew. Lists already at or above TOTAL_LEVELS are left unchanged. Example: 20
    /// saved entries and 25 levels gives 5 appended locked entries.
    /// </summary>
    public void HandleVersionUpdate()
    {
        bool isSaveNeeded = false;
        if (levelStatesChallengeMode.Count < GameConstants.TOTAL_LEVELS)
        {//the level count has been updated. so expand the level sates in aleardy saved data
            int extraLevels = GameConstants.TOTAL_LEVELS - levelStatesChallengeMode.Count;
            for (int i = 0; i < extraLevels; i++)
            {
                levelStatesChallengeMode.Add(GameConstants.LEVEL_STATE_LOCKED);
            }
            isSaveNeeded = true;
        }
        if (levelStatesLibrarianMode.Count < GameConstants.TOTAL_LEVELS)
        {//the level count has been updated. so expand the level sates in aleardy saved data
            int extraLevels = GameConstants.TOTAL_LEVELS - levelStatesLibrarianMode.Count;
            for (int i = 0; i < extraLevels; i++)
            {
                levelStatesLibrarianMode.Add(GameConstants.LEVEL_STATE_LOCKED);
            }
            isSaveNeeded = true;
        }

        if (isSaveNeeded)
        {
            SaveLevelData();
        }

    }

    /// <summary>
    /// A stored value of -1 means no build number was saved, which marks a first run; a smaller
    /// stored number marks an update. In both cases the current BUILD_VERSION is stored. An equal
    /// or larger stored number changes nothing.
    /// </summary>
    public void CheckForVersionUpdate()
    {
        int previousBuildVersion = PlayerPrefs.GetInt(GameConstants.PREF_BUILD_VERSION, -1);
        if (previousBuildVersion == -1)
        {
            isFirstRun = true;
            PlayerPrefs.SetInt(GameConstants.PREF_BUILD_VERSION, GameConstants.BUILD_VERSION);
        }
        else if (previousBuildVersion < GameConstants.BUILD_VERSION)
        {
            isVersionUpdated = true;
            PlayerPrefs.SetInt(GameConstants.PREF_BUILD_VERSION, GameConstants.BUILD_VERSION);
        }
    }

    /// <summary>
    /// Null or empty lists are skipped, so whatever string was stored earlier stays in place.
    /// </summary>
    public void SaveLevelData()
    {

        if (levelStatesChallengeMode != null && levelStatesChallengeMode.Count > 0)
        {
            string compressedLevelStates = "";
            foreach (int val in levelStatesChallengeMode)
            { // have level state separted by ","
                compressedLevelStates += val + ",";
            }
            // Drops the trailing comma: a list 3,1,0 builds "3,1,0," and is saved as "3,1,0".
            compressedLevelStates = compressedLevelStates.Substring(0, compressedLevelStates.Length - 1);
            PlayerPrefs.SetString(GameConstants.PREF_LEVEL_STATES_CHALLENGE, compressedLevelStates); // Save level state to player prefs
        }

        if (levelStatesLibrarianMode != null && levelStatesLibrarianMode.Count > 0)
        {
            string compressedLevelStates = "";
            foreach (int val in levelStatesLibrarianMode)
            { // have level state separted by ","
                compressedLevelStates += val + ",";
            }
            compressedLevelStates = compressedLevelStates.Substring(0, compressedLevelStates.Length - 1);
            PlayerPrefs.SetString(GameConstants.PREF_LEVEL_STATES_LIBRARIAN, compressedLevelStates); // Save level state to player prefs
        }
    }

    public void LoadLevelData()
    {
        // A missing or empty key leaves the list untouched, which is null on a first start, so
        // InitLevelDataIfNull can fill it; a non-numeric element makes int.Parse throw.
        string loadedLevelStateChallengeMode = PlayerPrefs.GetString(GameConstants.PREF_LEVEL_STATES_CHALLENGE, null);
        if (loadedLevelStateChallengeMode != null && !loadedLevelStateChallengeMode.Equals(string.Empty))
        {
            string[] levelStates = loadedLevelStateChallengeMode.Split(',');
            levelStatesChallengeMode = new List<int>();
            foreach (string loadedState in levelStates)
            {
                levelStatesChallengeMode.Add(int.Parse(loadedState));
            }

        }

        string loadedLevelStateLibrarianMode = PlayerPrefs.GetString(GameConstants.PREF_LEVEL_STATES_LIBRARIAN, null);
        if (loadedLevelStateLibrarianMode != null && !loadedLevelStateLibrarianMode.Equals(string.Empty))
        {
            string[] levelStates = loadedLevelStateLibrarianMode.Split(',');
            levelStatesLibrarianMode = new List<int>();
            foreach (string loadedState in levelStates)
            {
                levelStatesLibrarianMode.Add(int.Parse(loadedState));
            }

        }
    }

    //saves entire game progress
    public void SaveData()
    {
        SaveLevelData();
    }

    //saves entire game progress
    public void LoadData()
    {
        LoadLevelData();
    }

    public void PauseGame()
    {
        if (isGamePaused == false)
        {
            isGamePaused = true;
        }
    }

    public void ResumeGame()
    {
        if (isGamePaused == true)
        {
            isGamePaused = false;
        }
    }

    public bool IsGamePaused {

        get {
            return isGamePaused;
        }
    }

    // checks whether the game is paused or not
    public static IEnumerator waitOnGamePaused () {
        // Yields false once per frame while the game is paused, then yields true; a coroutine that
        // yields on this enumerator waits until the game resumes.
        while (Instance.isGamePaused) {
            yield return false;
        }
        yield return true;
    }


    public List<int> CurrentGameModeLevelStates
    {
        get
        {
            if (isLibrarianMode)
            {
                return levelStatesLibrarianMode;
            }
            else
            {
                return levelStatesChallengeMode;
            }
        }
    }

    public GAME_MODE GameMode
    {
        get
        {
            if (isLibrarianMode)
            {
                return GAME_MODE.LIBRARIAN;
            }
            return GAME_MODE.ADVENTURE;
        }
    }


    /// <summary>
    /// Example: a completed level stored at two stars and replayed for three becomes three, while a
    /// replay for one star keeps two. A level below one star takes starsAchieved when completed,
    /// and otherwise is set to zero stars, which unlocks it. IDs outside 1..TOTAL_LEVELS are
    /// ignored, and nothing is saved here.
    /// </summary>
    public void setLevelState(int levelID, bool levelCompleted, int starsAchieved)
    {
        if (levelID > 0 && levelID <= GameConstants.TOTAL_LEVELS)
        {
            List<int> currentStateList = this.CurrentGameModeLevelStates;
            int state = currentStateList[levelID - 1];
            if (state >= GameConstants.LEVEL_STATE_ONE_STAR)
            {// update new level state only if it is better than old score or old level was locked
                if (starsAchieved > state && levelCompleted)
                {
                    currentStateList[levelID - 1] = starsAchieved;
                }
            }
            else if (levelCompleted)
            {//level was not completed earlier
                currentStateList[levelID - 1] = starsAchieved;
            }
            else
            {//unlock level only if prev level was completed
                currentStateList[levelID - 1] = GameConstants.LEVEL_STATE_ZERO_STARS;
            }
        }
    }

    /// <summary>
    /// Out-of-range IDs report the level as locked instead of indexing the list.
    /// </summary>
    public int getLevelState(int levelID)
    {
        if (levelID > 0 && levelID <= GameConstants.TOTAL_LEVELS)
        {
            return CurrentGameModeLevelStates[levelID - 1];
        }
        return GameConstants.LEVEL_STATE_LOCKED;
    }


	//returns the level that is mostly recently unlocked but not completed
	public int getLastUnlockedLevel ()
	{ //returns curently unlocked level to play
		// 0 means no level is available because librarian mode is locked.
		if (isLibrarianMode && isLibrarianModeLocked) {
			return 0;
		}
        // Once the last level is unlocked, TOTAL_LEVELS is returned even if an earlier level still
        // has zero stars.
        if (CurrentGameModeLevelStates[GameConstants.TOTAL_LEVELS - 1] != GameConstants.LEVEL_STATE_LOCKED)
        {//hanling for all levels completed
            return (GameConstants.TOTAL_LEVELS);
        }
		// Otherwise the first zero-star entry is the playable level; if there is none, IndexOf
		// gives -1 and the result is 0.
		return CurrentGameModeLevelStates.IndexOf (GameConstants.LEVEL_STATE_ZERO_STARS) + 1;
	}

	//returns the level that is mostly recently unlocked but not completed
	public int getLastUnlockedLevel (GAME_MODE gameMode)
	{ //returns curently unlocked level to play
		int currLevel = 1;
		switch (gameMode) {
		case GAME_MODE.ADVENTURE:
			currLevel = levelStatesChallengeMode.IndexOf (GameConstants.LEVEL_STATE_ZERO_STARS) + 1;
			break;
		case GAME_MODE.LIBRARIAN:
			if (isLibrarianModeLocked) {
				currLevel = 0;
			} else {
				currLevel = levelStatesLibrarianMode.IndexOf (GameConstants.LEVEL_STATE_ZERO_STARS) + 1;
			}
			break;
		}

		return currLevel;
	}

    private string getSavedStatePath()
    {
        return Application.persistentDataPath + "/" + FILE_SAVED_STATE;
    }

}
