/*
 * Runs one level of the bookworm hunt. Initialize stores the level's data, resets the counters and
 * labels, and starts a coroutine that rebuilds the shelf, plays one hide animation per bookworm,
 * and then shows the objective popup, whose play callback starts the countdown. Static callbacks
 * from the books, the summary popup, the question list and the ask button send player actions
 * here. An asked question is answered against the hidden bookworm books, uses a move, and removes
 * or shakes books, while a guess either narrows the remaining bookworms or ends the level. Every
 * ending passes through waitGameEnd and onGameEnd, which record stars and level state, unlock
 * avatars, save, and show at most one reward popup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class GameLevelScreenScript : BaseScreen
{
    //prefabs
    public GameObject timeUpTextPrefab;
    public GameObject noMoreMovesTextPrefab;
    public GameObject bingoTextPrefab;
    public GameObject wrongAnswerTextPrefab;
    public GameObject oneMoreToGoTextPrefab;
    public GameObject achievmentPopupPrefab;
    /// <summary>
    /// The hide animation prefabs are picked by BookWormHideAnimationPrefab from the bookworm type
    /// selected in the store, with bookWormHideAnimPrefab as the fallback.
    /// </summary>
    public GameObject bookWormHideAnimPrefab;
    public GameObject draculaWormHideAnimPrefab;
    public GameObject invisibleWormHideAnimPrefab;
    public GameObject frankWormHideAnimPrefab;
    public GameObject merlinWormHideAnimPrefab;
    public GameObject pirateWormHideAnimPrefab;
    public GameObject mermaidWormHideAnimPrefab;
    public GameObject redHoodWormHideAnimPrefab;
    public GameObject repunzelHoodWormHideAnimPrefab;

    //serialized fields
    public GameObject objectivePopup;
    public GameObject shelfContainer;
    public GameObject movesLeftText;
    public GameObject timeLeftText;
    public GameObject currentLevelText;
    public GameObject askButton;
    public GameObject questionPanel;
    public GameObject bookSummaryPopup;
    public GameObject gameSettingsMenu;
    public GameObject answerAnimation;
    public GameObject gameBackground;

    //script access variables
    protected ShelfDynamicBookScript shelfScript;

    //extracted variables
    protected float timeElapsed;
    /// <summary>
    /// Set once the countdown reaches zero in onTimeUp.
    /// </summary>
    protected bool timeUp;
    /// <summary>
    /// Set by waitGameEnd; the summary popup's show and hide handlers check it so that closing a
    /// summary after the level ended doesn't bring the ask button back.
    /// </summary>
    protected bool levelEnded;
    
    protected LevelObjectiveData levelData;
    /// <summary>
    /// The question last picked in the list; onQuestionAsked clears it after use, so each ask needs
    /// a fresh selection.
    /// </summary>
    protected QuestionData questionData;
    /// <summary>
    /// Moves used so far; compared with MoveCount to flag exhaustion and with each star target's
    /// MovesUsed when scoring.
    /// </summary>
    protected int questionsAskedCount;

    /// <summary>
    /// Delegates and events
    /// </summary>
    protected delegate void OnFixedUpdate();
    /// <summary>
    /// Null while no countdown runs; set to onTimerTick by startTicking and resumeTicking, and
    /// cleared by pausing, time up, game end and destroy.
    /// </summary>
    protected OnFixedUpdate fixedUpdateCallback;

    /// <summary>
    /// Setup runs from Start through onAwake rather than here.
    /// </summary>
    private void Awake()
    {
    }

    /// <summary>
    /// Is called before start
    /// </summary>
    protected virtual void onAwake()
    {
        //subscribe events
        UIBook.onBookClickedCallback = onBookSelected;
        // The first three callbacks are assigned with =, replacing any earlier handler, while the
        // ask button event is added with +=; OnDestroy removes all four.
        SummaryContentController.onBookGuessedCallback = onBookGuessed;
        QuestionsScrollController.onQuestionSelectedCallback = onQuestionSelected;
        AskQuestionButtonController.OnClickEvent += onQuestionAsked;
        
        //pop up screen settings
        bookSummaryPopup.GetComponent<PopupScreensController>().onShowScreen = () =>
        {
            // Opening a book summary hides the ask button, and closing it shows the button again,
            // but only while the level is still running.
            if (!levelEnded)
            {
                hideAskQuestionButton();
            }
        };

        bookSummaryPopup.GetComponent<PopupScreensController>().onHideScreen = () =>
        {
            if (!levelEnded)
            {
                showAskQuestionButton();
            }
        };

        // The summary popup opens without its overlay.
        bookSummaryPopup.GetComponent<PopupScreensController>().showOverlay = false;

        // This handler is invoked by the ask button controller when moves are exhausted; it spawns
        // the blinking no-moves text at the origin and plays the matching sound.
        askButton.GetComponent<AskQuestionButtonController>().onMovesExhausted = () =>
        {
            GameObject noMoreMovesTextBlinkingObj = Instantiate(noMoreMovesTextPrefab) as GameObject;
            noMoreMovesTextBlinkingObj.transform.position = new Vector3(0.0f, 0.0f, 0.0f);

            SoundManager.Instance.playSound(SoundManager.SOUND_TYPE.NOMOVES_LEFT);
        };

        // Cached here for startGameFlow and the answer and guess handlers, so Start must have run
        // before Initialize's coroutine reaches the shelf.
        shelfScript = shelfContainer.GetComponent<ShelfDynamicBookScript>();
        
        questionPanel.SetActive(true);
        bookSummaryPopup.SetActive(true);
        objectivePopup.SetActive(true);
    }

    /// <summary>
    /// Called before FixedUpdate() for the first time.
    /// </summary>
    private void Start()
    {
        // Because onAwake is called from Start, the event hookups and the shelf lookup happen just
        // before the first frame, and the background is applied afterwards.
        onAwake();
        applySelectedBackground();
    }

    /// <summary>
    /// FixedUpdate is called every physics update tick.
    /// </summary>
    private void FixedUpdate()
    {
        // The null check keeps FixedUpdate idle on untimed levels, while the timer is paused, and
        // after the level ends.
        if (fixedUpdateCallback != null)
        {
            fixedUpdateCallback();
        }
    }

    /// <summary>
    /// Initialize with level data
    /// </summary>
    /// <param name="levelObjective">Level objective</param>
    public virtual void Initialize(LevelObjectiveData  levelObjective)
    {
        // Initialize can be called again on the same screen for a new level: every per-level field
        // is reset here, and startGameFlow tears down the previous shelf.
        levelData = levelObjective;

        questionsAskedCount = 0;
        timeUp = false;
        levelEnded = false;

        // Resumes the game so that the waitOnGamePaused waits in this class's coroutines don't
        // hold up the new level.
        GameState.Instance.ResumeGame();

        // Clears the exhausted flag that onQuestionAsked may have set on the previous level.
        askButton.GetComponent<AskQuestionButtonController>().movesExhausted = false;
        questionPanel.GetComponent<QuestionsPanelController>().filterCategoriesAndQuestions(levelData.CategoryIDs, levelData.QuestionIDs);
        // With zero questions asked, the label shows the full MoveCount.
        setMovesLeftText(questionsAskedCount);
        setLevelText(levelData.ID);
        // For a timed level this also hooks startTicking to the objective popup's play callback,
        // so the clock starts only when the player presses play.
        setTimeLeftText(levelData.TimeLimit);

        AchievementState.Instance.OnGamePlayed(GameState.Instance.GameMode);
        
        StartCoroutine(startGameFlow());
    }


    private IEnumerator startGameFlow()
    {
        var gameSettingsController = gameSettingsMenu.GetComponent<SettingsController>();

        // A non-empty allShelves means an earlier level's shelf is still built, so the question
        // panel and settings are closed and that level is destroyed before rebuilding.
        if (shelfScript.allShelves.Count > 0)
        {
            showAskQuestionButton();
            questionPanel.GetComponent<QuestionsPanelController>().closeCheck();
            gameSettingsController.closeCheck();

            shelfScript.DestroyLastLevel();
        }
        
        // Yields one frame between the teardown and the new shelf being built.
        yield return null;

        shelfScript.Initialize(levelData, true, true);
 
        gameSettingsController.Initialise(levelData);

        yield return new WaitForSeconds(0.5f);
        
        // Each worm enters 2.5 seconds after the previous one, and its shake is scheduled 3
        // seconds after its entry by an independent coroutine. With two worms, entries fall near
        // 0.5 s and 3.0 s, shakes near 3.5 s and 6.0 s, and the objective popup near 7.0 s.
        for (int i = 0; i < levelData.BookwormCount; i++)
        {
            var bookworm = Instantiate(BookWormHideAnimationPrefab) as GameObject;
            bookworm.transform.position = new Vector3(0.0f, -2.0f, -8.0f);
            SoundManager.Instance.playSound(SoundManager.SOUND_TYPE.BOOKWORM_ENTRY);
            StartCoroutine(waitShakeBooks());
            yield return new WaitForSeconds(2.5f);
        }

        yield return new WaitForSeconds(1.5f);

        objectivePopup.SetActive(true);
        // The popup is activated, then left until the end of the frame before it is initialised
        // and shown.
        yield return new WaitForEndOfFrame();
        objectivePopup.GetComponent<UIObjectivePopup>().Initialize(levelData);
        objectivePopup.GetComponent<UIObjectivePopup>().showPopup();
    }

    private IEnumerator waitShakeBooks()
    {
        // The delay lines the shake and hide sound up after the worm's entry animation.
        yield return new WaitForSeconds(3.0f);

        SoundManager.Instance.playSound(SoundManager.SOUND_TYPE.BOOKWORM_HIDE);
        shelfScript.shakeBooks();
    }

    protected virtual void setMovesLeftText(int questionsAskedCount)
    {
        // MoveCount minus the moves used; for example, 10 moves with 3 asked reads "Moves Left:7".
        movesLeftText.GetComponent<Text>().text = string.Format("Moves Left:{0}", (levelData.MoveCount - questionsAskedCount));
    }

    protected virtual void setLevelText(int level)
    {
        currentLevelText.GetComponent<Text>().text = "Level " + level;
    }

    protected virtual void setTimeLeftText(float timeLimit)
    {
        // A positive limit is split into whole minutes and seconds, so 125 reads "Time Left:
        // 02:05". Zero or below leaves the label blank and never hooks the timer.
        if (timeLimit > 0)
        {
            var minutes = ((int)timeLimit / 60);
            var seconds = ((int)timeLimit % 60);

            var text = string.Format("Time Left: {0:00}:{1:00}", minutes, seconds);

            timeLeftText.GetComponent<Text>().text = text;

            objectivePopup.GetComponent<UIObjectivePopup>().onPlayCallback += startTicking;
        }
        else
        {
            timeLeftText.GetComponent<Text>().text = string.Empty;
        }
    }

    private void hideAskQuestionButton()
    {
        // Both button helpers do nothing when askButton is unset.
        if (askButton != null)
        {
            askButton.GetComponent<AskQuestionButtonController>().hide();
        }
    }

    public void showAskQuestionButton()
    {
        if (askButton != null)
        {
            askButton.GetComponent<AskQuestionButtonController>().show();
        }
    }

    /// <summary>
    /// These three methods return early on an untimed level, a TimeLimit of zero or below, as
    /// setTimeLeftText reads it.
    /// </summary>
    public virtual void startTicking()
    {
        if(levelData.TimeLimit <= 0)
        {
            return;
        }

        // timeElapsed holds the time remaining rather than the time elapsed: it starts at the full
        // TimeLimit and onTimerTick subtracts from it.
        timeElapsed = levelData.TimeLimit;

        fixedUpdateCallback = onTimerTick;
    }

    public virtual void pauseTicking()
    {
        if (levelData.TimeLimit <= 0)
        {
            return;
        }

        // Pausing only detaches the tick, so timeElapsed keeps its value, and resumeTicking
        // carries on from where it stopped.
        fixedUpdateCallback = null;
    }

    public virtual void resumeTicking()
    {
        if (levelData.TimeLimit <= 0)
        {
            return;
        }

        fixedUpdateCallback = onTimerTick;
    }

    protected virtual void onQuestionSelected(QuestionData question, GameObject cell)
    {
        // Only records the selection; nothing is asked until the ask button fires onQuestionAsked.
        questionData = question;
    }

    /// <summary>
    /// call back when ask button is clicked
    /// </summary>
    private void onQuestionAsked()
    {
        // A click with no selection, or with the question panel closed, is ignored and uses no
        // move.
        if (questionData != null && questionPanel.GetComponent<QuestionsPanelController>().IsOpen)
        {
            // The answer is yes if any remaining bookworm book satisfies the question.
            var answer = getAnswerForQuestion(questionData.ID, shelfScript.BookWormBookIDs);

            print("----- the ANSWER to question: " + questionData.Text + " is; Answer: " + answer);

            StartCoroutine(animateAnswer(questionData.ID, answer));
            questionData = null;
                        
            //increase moves count
            questionsAskedCount++;
            setMovesLeftText(questionsAskedCount);

            // The count rises by one per ask, so on a five-move level the button is flagged
            // exhausted after the fifth ask.
            if (questionsAskedCount == levelData.MoveCount)
            {
				askButton.GetComponent<AskQuestionButtonController>().movesExhausted = true;
            }

            //let the question panel know that we have asked the question
            QuestionsScrollController.onQuesionAsked();
            AchievementState.Instance.OnQuestionAsked();
        }
    }

    private IEnumerator animateAnswer(int questionId, bool answer)
    {
        //close the question panel
        questionPanel.GetComponent<QuestionsPanelController>().hidePanel(true);
        // Yields one frame so that isClosing reflects the close just started; the loop then waits
        // until the panel has finished closing before the answer plays.
        yield return null;
        while (questionPanel.GetComponent<QuestionsPanelController>().isClosing())
        {
            yield return null;
        }
		        
        if (answer)
        {
            answerAnimation.GetComponent<UIAnswer>().animateYES();
        }
        else
        {
            answerAnimation.GetComponent<UIAnswer>().animateNO();
        }

        //wait some secs for answer animation before starting the removal animation and destroying books if required
        yield return new WaitForSeconds(0.5f);

		// RemoveBooks chooses between removing non-matching books and only shaking them; either
		// call returns the number of books left. When that number equals the bookworm count, only
		// bookworm books remain and the level is won.
		int booksLeftCount = levelData.RemoveBooks ? 
            shelfScript.removeBooksOnAnswer(questionId, answer) : shelfScript.shakeBooksOnAnswer(questionId, answer);

		// The ask button is hidden and the timer paused right away, so no further question can be
		// asked and time can't run out during the 2 second removal wait and the bingo.
		if (booksLeftCount == shelfScript.BookWormBookIDs.Count)
        {
            pauseTicking();
            hideAskQuestionButton();
        }

        yield return new WaitForSeconds(2.0f);//wait time for removal animation of books to run

        // If the game is paused after the removal wait, the bingo waits until it resumes.
        yield return StartCoroutine(GameState.waitOnGamePaused());

        if (booksLeftCount == shelfScript.BookWormBookIDs.Count)
        {
            GameObject bingoText = Instantiate(bingoTextPrefab) as GameObject;
            bingoText.transform.position = new Vector3(0.0f, 0.0f, 0.0f);
            //we have found all the books
            StartCoroutine(waitGameEnd(GameConstants.DURATION_BINGO_ANIMATION, true));
        }
    }

    protected virtual void onBookSelected(GameObject book)
    {
        // Points the summary popup at the clicked book, fills in its content and opens it; the
        // popup's show handler then hides the ask button.
        var currentlyOpenBook = book.GetComponent<UIBook>().BookID;

        bookSummaryPopup.GetComponent<SummaryContentController>().bookIdToShow = currentlyOpenBook;
        bookSummaryPopup.GetComponent<SummaryContentController>().setContent();
        bookSummaryPopup.GetComponent<PopupScreensController>().showScreen();
    }

	protected virtual void onBookGuessed(int bookId)
	{
        var isBookWorm = shelfScript.BookWormBookIDs.Contains (bookId);

        // The clock is paused while the guess is handled. A correct guess with bookworms still
        // hidden resumes it; a win or a loss leaves it stopped.
        pauseTicking();

        if (isBookWorm) {
            shelfScript.onBookwormGuessed (bookId);
            // The count is read after onBookwormGuessed, so it sees the list as that call leaves
            // it.
            if (shelfScript.BookWormBookIDs.Count > 0) { //we still have some
                resumeTicking();

				GameObject oneMoreText = Instantiate(oneMoreToGoTextPrefab) as GameObject;
                oneMoreText.transform.position = new Vector3(0.0f, 0.0f, 0.0f);
            } 
            else 
            {
                GameObject bingoText = Instantiate(bingoTextPrefab) as GameObject;
                bingoText.transform.position = new Vector3(0.0f, 0.0f, 0.0f);
                //level completed
                StartCoroutine(waitGameEnd(GameConstants.DURATION_BINGO_ANIMATION, true));
            }
		} 
        else 
        {
            GameObject wrongAnswerText = Instantiate(wrongAnswerTextPrefab) as GameObject;
            wrongAnswerText.transform.position = new Vector3(0.0f, 0.0f, 0.0f);

            // A wrong guess loses the level at once, using the time-up animation length and the
            // no-moves sound in waitGameEnd.
            StartCoroutine(waitGameEnd(GameConstants.DURATION_TIME_UP_ANIMATION, false));
		}
	}

    protected virtual void onGameEnd(bool levelCompleted)
    {
        // Stars are scored only on a win; a loss records zero.
        int starsAchieved = levelCompleted ? calculateStarsAchieved() : 0;

        GameState.Instance.setLevelState(levelData.ID, levelCompleted, starsAchieved);

        // The next level is unlocked only when it exists and is still locked, so stars or
        // completion already recorded there are not overwritten. For example, winning the last
        // level skips this block.
        if (levelCompleted && levelData.ID + 1 <= GameConstants.TOTAL_LEVELS)
        {
            var nextLevelState = GameState.Instance.getLevelState(levelData.ID + 1);

            if (nextLevelState == GameConstants.LEVEL_STATE_LOCKED)
            {
                GameState.Instance.setLevelState(levelData.ID + 1, false, 0);
            }
        }

        Camera.main.GetComponent<ScreenManager>().displayGameOverScreen(levelCompleted, levelData.ID, starsAchieved);
        
        //do unsubscribe
        fixedUpdateCallback = null;

        // Saving is deferred to the end of the frame by saveLevelData.
        StartCoroutine(saveLevelData());

        var unlockedBookworms = new List<AllStoreItemsData.BOOKWORM>();
        AllStoreItemsData.BOOKWORM? unlockedBookworm = null;

        // Every bookworm book of the level is checked, and each eligible avatar is enabled, but
        // only the last one unlocked is passed on for the popup.
        foreach (var bookwormBookID in shelfScript.AllBookWormBookIDs)
        {
            unlockedBookworm = unlockAvatar(bookwormBookID);

            if (unlockedBookworm.HasValue)
            {
                unlockedBookworms.Add(unlockedBookworm.Value);
            }
        }

        if (unlockedBookworms.Count > 0)
        {
            unlockedBookworm = unlockedBookworms[unlockedBookworms.Count - 1];
        }

        unlockAchievementOnGameEnd(levelCompleted, unlockedBookworm);
    }

    private void onTimerTick()
    {
        // While the game is paused no time is subtracted, even though the tick stays attached.
        if(GameState.Instance.IsGamePaused)
        {
            return;
        }

        // Inside FixedUpdate, Time.deltaTime gives the fixed step, so the clock counts down by one
        // physics step per tick.
        timeElapsed -= Time.deltaTime;

        // Casting to int truncates, so 65.7 seconds left reads 01:05. The label is only rewritten
        // while time is above zero.
        var minutes = ((int)timeElapsed / 60);
        var seconds = ((int)timeElapsed % 60);

        if (timeElapsed > 0)
        {
            var text = string.Format("Time Left: {0:00}:{1:00}", minutes, seconds);
            timeLeftText.GetComponent<Text>().text = text;
        }

        if (timeElapsed <= 0)
        {
            // onTimeUp clears the tick callback, so it fires once.
            onTimeUp();
        }
    }

    private void onTimeUp()
    {
        GameObject timeUpTextBlinkingObj = Instantiate(timeUpTextPrefab) as GameObject;
        timeUpTextBlinkingObj.transform.position = new Vector3(0.0f, 0.0f, 0.0f);

        timeUp = true;

        // Closes the summary popup and the question panel so that no action can follow the
        // time-up.
        bookSummaryPopup.GetComponent<PopupScreensController>().hideScreen();
        questionPanel.GetComponent<QuestionsPanelController>().hidePanel(false);

        if (askButton.GetComponent<AskQuestionButtonController>().IsShowing)
        {
            askButton.GetComponent<AskQuestionButtonController>().hide();
        }

        StartCoroutine(waitGameEnd(GameConstants.DURATION_TIME_UP_ANIMATION, false));

        fixedUpdateCallback = null;
    }

    private void OnDestroy()
    {
        //unsubscribe events
        SummaryContentController.onBookGuessedCallback -= onBookGuessed;
        // Removing handlers that were assigned with = leaves those static callbacks empty once
        // this screen is destroyed.
        UIBook.onBookClickedCallback -= onBookSelected;
        QuestionsScrollController.onQuestionSelectedCallback -= onQuestionSelected;
        AskQuestionButtonController.OnClickEvent -= onQuestionAsked;
        fixedUpdateCallback = null;
    }

    private IEnumerator saveLevelData()
    {
        // Waits until the end of the frame before the game state is saved.
        yield return new WaitForEndOfFrame();
        GameState.Instance.SaveData();
    }

    private IEnumerator waitGameEnd(float seconds, bool levelCompleted)
    {
        // Set before the wait so that no popup handler can show the ask button during the ending
        // animation.
        levelEnded = true;

        if (levelCompleted)
        {
            SoundManager.Instance.playSound(SoundManager.SOUND_TYPE.GAME_WIN);
        }
        else
        {
            SoundManager.Instance.playSound(SoundManager.SOUND_TYPE.NOMOVES_LEFT);
        }

        hideAskQuestionButton();
        yield return new WaitForSeconds(seconds);

        // The end screen waits while the game is paused.
        yield return StartCoroutine(GameState.waitOnGamePaused());

        onGameEnd(levelCompleted);
    }

    protected bool getAnswerForQuestion(int questionID, List<int> bookwormBookIDs)
    {
        // Stops at the first bookworm book that gives a yes; an empty list answers no.
        bool answer = false;

        foreach (var bookwormBookID in bookwormBookIDs)
        {
            if (AnswerUtil.getCorrectAnswer(questionID, bookwormBookID, shelfScript))
            {
                answer = true;
                break;
            }
        }

        return answer;
    }

    protected virtual int calculateStarsAchieved()
    {
        // The result is the highest qualifying StarCount, or 1 if none qualifies. A target
        // qualifies when the moves used are at most its MovesUsed and, on a timed level, the time
        // used is at most its positive TimeUsed. Untimed example: targets of 2 stars within 8
        // moves and 3 stars within 5 moves, with 6 moves asked, give 2. Timed example: a
        // 120-second limit with 50 left means 70 used, which passes a TimeUsed of 90.
        int starsEarned = 1;

        foreach (var starTarget in levelData.StarTargets)
        {
            //im only interested if the new star count is greater than existing
            if (starsEarned < starTarget.StarCount && questionsAskedCount <= starTarget.MovesUsed)
            {

                if (levelData.TimeLimit > 0)
                {
                    // On a timed level, a target with a TimeUsed of zero or below never awards its
                    // stars.
                    if(starTarget.TimeUsed > 0.0f)
                    {
                        var timeUsed = levelData.TimeLimit - timeElapsed;

                        if (timeUsed <= starTarget.TimeUsed)
                        {
                            starsEarned = starTarget.StarCount;
                        }
                    }
                }
                else
                {
                    starsEarned = starTarget.StarCount;
                }
            }
        }

        return starsEarned;
    }

    protected virtual void unlockAchievementOnGameEnd(bool levelCompleted, AllStoreItemsData.BOOKWORM? unlockedAvatar)
    {
        //achievement check and ui
        AchievementState.Instance.OnGameCompleted(GameState.GAME_MODE.ADVENTURE, levelCompleted);

        // The bookworm-found achievement counts only wins, and it is passed the number of moves
        // used.
        if (levelCompleted)
        {
            AchievementState.Instance.OnBookwormFound(questionsAskedCount);
        }

        showAchievementsByPriority(unlockedAvatar);
    }

    protected virtual void showAchievementsByPriority(AllStoreItemsData.BOOKWORM? unlockedAvatar)
    {
        // At most one popup is shown, chosen in this priority order: the librarian achievement,
        // then an unlocked avatar, then the first new background, then the first other new
        // achievement.
        var resourceLoader = GameObject.FindGameObjectWithTag(GameConstants.TAG_RESOURCE_LOADER).GetComponent<ResourceLoader>();

        var achievements = AchievementState.Instance.CheckForNewAchievements();
        if (achievements.Contains(AllAchievementsData.ACHIEVEMENT.LIBRARIAN_MODE))
        {
            var icon = resourceLoader.getEnabledAchievementIconById(6);
            StartCoroutine(showUnlockPopupWithContent("Achievement",
                icon,
                AllAchievementsData.ACHIEVEMENT.LIBRARIAN_MODE.GetEnumDescription()
                + "\n" + "Librarian Mode Unlocked!", BaseRewardsIcon.ICON_TYPE.ACHIEVEMENT_ICON, false));
            //Achievement is unlocked instead
            GameState.Instance.isLibrarianModeLocked = false;
            return;
        }

        if (unlockedAvatar != null)
        {
            var unlockedAvatarIcon = resourceLoader.getEnabledStoreItemIconById((int)unlockedAvatar.Value, StoreItemData.ITEM_TYPE.BOOKWORM);
            StartCoroutine(showUnlockPopupWithContent("Avatar",
                unlockedAvatarIcon,
                unlockedAvatar.Value.GetEnumDescription()
                + "\n" + "Avatar Unlocked!", BaseRewardsIcon.ICON_TYPE.STORE_ICON, false));
            return;
        }

        var checkNewBackground = StoreState.Instance.CheckForNewBackgrounds();
        if (checkNewBackground.Count > 0)
        {
            // Only the first newly available background gets a popup.
            var icon = resourceLoader.getEnabledStoreItemIconById((int)checkNewBackground[0], StoreItemData.ITEM_TYPE.BACKGROUND);
            StartCoroutine(showUnlockPopupWithContent("Background", icon,
                checkNewBackground[0].GetEnumDescription()
                + "\n" + "Background Unlocked!",
                BaseRewardsIcon.ICON_TYPE.STORE_ICON, true));
            return;
        }

        if (achievements.Count > 0)
        {
            var icon = resourceLoader.getEnabledAchievementIconById((int)achievements[0]);
            StartCoroutine(showUnlockPopupWithContent("Achievement", icon,
                achievements[0].GetEnumDescription()
                + "\n" + "Achievement Unlocked!", BaseRewardsIcon.ICON_TYPE.ACHIEVEMENT_ICON, false));
            return;
        }
    }

    //loads the fonts used by the summaries of all the books
    protected void loadAllFontsForSummary()
    {
        // Sets and fills the summary content for each book in turn; afterwards bookIdToShow is
        // left on the last book in the list.
        var allBooks = AllBooksData.allBooks;
        var summaryContentController = bookSummaryPopup.GetComponent<SummaryContentController>();
        foreach (var book in allBooks)
        {
            summaryContentController.bookIdToShow = book.ID;
            summaryContentController.setContent();
        }
    }

    protected void applySelectedBackground()
    {
        AllStoreItemsData.BACKGROUND[] backgrounds = (AllStoreItemsData.BACKGROUND[])Enum.GetValues(typeof(AllStoreItemsData.BACKGROUND));
        // The selected background ID is one-based and indexes the array from Enum.GetValues, which
        // is ordered by underlying value, so ID 1 maps to the first value.
        AllStoreItemsData.BACKGROUND backgroundType = backgrounds[StoreState.Instance.GetSelectedBackgroundID() - 1];
        var newsprite = GameObject.FindGameObjectWithTag(GameConstants.TAG_RESOURCE_LOADER).GetComponent<ResourceLoader>().getBackgroundSpriteFromType(backgroundType);
        // If no sprite is found for the type, the scene's current background sprite is kept.
        if (newsprite != null)
        {
            gameBackground.GetComponent<SpriteRenderer>().sprite = newsprite;
        }
    }

    public GameObject BookWormHideAnimationPrefab
    {
        get
        {
            var bookType = StoreState.Instance.GetSelectedBookwormType();
            // A type not matched by any case falls back to the plain bookworm prefab.
            GameObject ret = bookWormHideAnimPrefab;
            switch (bookType)
            {
                case AllStoreItemsData.BOOKWORM.BOOKWORM:
                    ret = bookWormHideAnimPrefab;
                    break;
                case AllStoreItemsData.BOOKWORM.DRACULA:
                    ret = draculaWormHideAnimPrefab;
                    break;
                case AllStoreItemsData.BOOKWORM.FRANKENSTEIN:
                    ret = frankWormHideAnimPrefab;
                    break;
                case AllStoreItemsData.BOOKWORM.INVISIBLE:
                    ret = invisibleWormHideAnimPrefab;
                    break;
                case AllStoreItemsData.BOOKWORM.MERLIN:
                    ret = merlinWormHideAnimPrefab;
                    break;
                case AllStoreItemsData.BOOKWORM.MERMAID:
                    ret = mermaidWormHideAnimPrefab;
                    break;
                case AllStoreItemsData.BOOKWORM.PIRATE:
                    ret = pirateWormHideAnimPrefab;
                    break;
                case AllStoreItemsData.BOOKWORM.RED_RIDING_HOOD:
                    ret = redHoodWormHideAnimPrefab;
                    break;
                case AllStoreItemsData.BOOKWORM.RAPUNZEL:
                    ret = repunzelHoodWormHideAnimPrefab;
                    break;

            }
            return ret;
        }
    }

    private AllStoreItemsData.BOOKWORM? unlockAvatar(int bookwormbookID)
    {
        // Librarian mode never unlocks avatars.
        if (GameState.Instance.isLibrarianMode)
        {
            return null;
        }

        AllStoreItemsData.BOOKWORM? ret = null;

        // Only these book IDs unlock an avatar; the switch below maps each one to its bookworm.
        int[] bookIDs = new int[] {18,46,7,44,15,23,58,16};

        if (Array.IndexOf(bookIDs, bookwormbookID) >= 0)
        {
            switch (bookwormbookID)
            {
                case 18:
                    ret = AllStoreItemsData.BOOKWORM.RAPUNZEL;
                    break;
                case 46:
                    ret = AllStoreItemsData.BOOKWORM.FRANKENSTEIN;
                    break;
                case 7:
                    ret = AllStoreItemsData.BOOKWORM.MERLIN;
                    break;
                case 44:
                    ret = AllStoreItemsData.BOOKWORM.DRACULA;
                    break;
                case 15:
                    ret = AllStoreItemsData.BOOKWORM.RED_RIDING_HOOD;
                    break;
                case 23:
                    ret = AllStoreItemsData.BOOKWORM.MERMAID;
                    break;
                case 58:
                    ret = AllStoreItemsData.BOOKWORM.INVISIBLE;
                    break;
                case 16:
                    ret = AllStoreItemsData.BOOKWORM.PIRATE;
                    break;
            }

            if (ret != null)
            {
                var itemState = StoreState.Instance.GetItemState(ret.Value);
                // Only a DISABLED avatar is enabled and returned; one that is already enabled
                // returns null, so it gets no second popup.
                if (itemState == StoreItemData.STATE.DISABLED)
                {
                    StoreState.Instance.SetItemState(ret.Value, StoreItemData.STATE.ENABLED);
                    return ret;
                }
            }
        }

        return null;
    }

    private IEnumerator showUnlockPopupWithContent(string heading, Sprite icon, string description, BaseRewardsIcon.ICON_TYPE iconType, bool isBackground)
    {
        GameObject popupObject;
        BaseRewardsPopup popupScript;

        // The popup is created and activated, then left for one update tick before it is set up.
        popupObject = (GameObject)Instantiate(achievmentPopupPrefab);
        popupObject.SetActive(true);

        //wait for an update tick
        yield return 0;

        popupScript = popupObject.GetComponent<BaseRewardsPopup>();
        popupScript.prepareForUnlockMode(iconType);

        if(isBackground == true)
        {
            popupScript.setPopupContent(heading, icon, description, StoreItemData.ITEM_TYPE.BACKGROUND);
        }
        else
        { 
            popupScript.setPopupContent(heading, icon, description);
        }

        // Set to be destroyed when hidden, then shown after a 0.7-second delay.
        popupScript.destroyOnHide = true;
        StartCoroutine(popupScript.showPopupAfterTime(0.7f));
    }
}
