/*
 * Runs librarian mode. The player hides one or more bookworms in books on the shelf, then an AI
 * asks yes/no questions that the player must answer truthfully about the hidden books. Control
 * moves through chained coroutines: Initialize starts startGameFlow, which builds the shelf and
 * calls hideBookWorm. Book clicks go to onBookSelectedForHidingBookworm until
 * levelData.BookwormCount worms are placed; then startAskingQuestions creates the AI and loops
 * askQuestionsWorkflow and onAnswer. The level is won when only worm books remain on the shelf,
 * and it fails when wrongAnswerCount reaches GameConstants.MAX_ERRORS_ALLOWED. Initialize resets
 * the shared counters and the asked-question list for each level.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameLibrarianScreenScript : GameLevelScreenScript
{
	public GameObject hideBookwormPopupPrefab;
	public GameObject askQuestionPopupPrefab;
	public GameObject wrongAnswerReasonPopupPrefab;
	public GameObject starBar;

	/// <summary>
	/// Created anew by startAskingQuestions once every bookworm is hidden, and null until then.
	/// </summary>
	LibrarianModeAI AI;
	/// <summary>
	/// The question popup on screen, or null. It is cleared when an OK callback destroys the popup
	/// or when onGameEnd hides it.
	/// </summary>
	GameObject questionAskPopup;
	int wrongAnswerCount;
	/// <summary>
	/// IDs of every question asked this level, appended in askQuestionsWorkflow and replaced with a
	/// new list on each Initialize.
	/// </summary>
	List<int> askedQuestionIDs;

	void Awake ()
	{
	}
		
	/// <summary>
	/// Adapts the shared level screen for this mode. The summary popup loses its overlay and gets a
	/// new empty parent, the level text moves onto the time text's row, and the moves counter, ask
	/// button and question panel are removed. Start calls this before loading fonts and the
	/// background.
	/// </summary>
	protected override void onAwake ()
	{
		//Set bookSummaryPopup script to noOverlay mode
		bookSummaryPopup.GetComponent<SummaryContentController> ().prepareForLibrarianMode ();
		bookSummaryPopup.GetComponent<PopupScreensController>().showOverlay = false;

		//Add an empty parent to the book summary screen to avoid overlay
		GameObject bookSummaryParent = new GameObject();
		// Assigning transform.parent keeps world positions, so the popup stays where it was and
		// only gains a parent at z = -8 in the same place in the hierarchy.
		bookSummaryParent.transform.position = new Vector3 (0, 0, -8);
		bookSummaryParent.transform.parent = bookSummaryPopup.transform.parent;
		bookSummaryPopup.transform.parent = bookSummaryParent.transform;

		//Activate star bar
		starBar.SetActive (true);

		//Move currentLevelText to same line as timeLeftText
		Vector3 oldPos = currentLevelText.GetComponent<RectTransform>().localPosition;
		// Only x comes from timeLeftText, so the level text keeps its own height and depth; the
		// sizeDelta copy below then matches that label's size.
		currentLevelText.GetComponent<RectTransform>().localPosition = new Vector3 (timeLeftText.GetComponent<RectTransform>().localPosition.x, oldPos.y, oldPos.z);
		currentLevelText.GetComponent<Text> ().alignment = TextAnchor.MiddleRight;
		currentLevelText.GetComponent<RectTransform> ().sizeDelta = timeLeftText.GetComponent<RectTransform> ().sizeDelta;

		//Deactivate movesLeftText
		movesLeftText.SetActive (false);

		//Release askButton & questionPanel
		GameObject.Destroy (askButton);
		GameObject.Destroy (questionPanel);

		// startGameFlow and every later step use this cached shelf reference.
		shelfScript = shelfContainer.GetComponent<ShelfDynamicBookScript> ();
	}

	// Use this for initialization
	void Start ()
	{	
		onAwake ();
		loadAllFontsForSummary ();
		applySelectedBackground ();
	}

	void FixedUpdate ()
	{
		if (fixedUpdateCallback != null)
			fixedUpdateCallback ();
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
		
	/// <summary>
	/// Can be called again for a new level, because startGameFlow tears down any shelf left from
	/// the previous one.
	/// </summary>
	public override void Initialize (LevelObjectiveData levelObjective)
	{
		levelData = levelObjective;

		GameState.Instance.ResumeGame ();

		questionsAskedCount = 0;
		wrongAnswerCount = 0;
		levelEnded = false;

		askedQuestionIDs = new List<int> ();

		// The override below shows the count as errors, so this displays "Errors: 0" because
		// questionsAskedCount was just set to 0.
		setMovesLeftText (questionsAskedCount);
		setLevelText (levelData.ID);
		// The override ignores the limit and always shows the mode title.
		setTimeLeftText (levelData.TimeLimit);

		AchievementState.Instance.OnGamePlayed (GameState.Instance.GameMode);

		StartCoroutine (startGameFlow ());
	}

	protected override void setMovesLeftText (int wrongAnswers)
	{
		movesLeftText.GetComponent<Text> ().text = String.Format ("Errors: {0}", wrongAnswers);
	}

	protected override void setTimeLeftText (float timeLimit)
	{
		timeLeftText.GetComponent<Text> ().text = "LIBRARIAN MODE";
	}

	/// <summary>
	/// The three ticking overrides are empty, so this mode has no level countdown; per-question
	/// timing lives in the question popup.
	/// </summary>
	public override void startTicking ()
	{
	}

	public override void resumeTicking ()
	{
	}

	public override void pauseTicking ()
	{
	}

	/// <summary>
	/// When a previous level exists, it closes the settings menu, destroys the old shelf and resets
	/// the star bar. It then yields one frame before building the new shelf, since Unity applies
	/// Destroy only at the end of the frame.
	/// </summary>
	IEnumerator startGameFlow ()
	{
		if (shelfScript.allShelves.Count > 0) {
			gameSettingsMenu.GetComponent<SettingsController> ().closeCheck ();
			shelfScript.DestroyLastLevel ();
			starBar.GetComponent<UIStarBar> ().reset ();
		}
		
		yield return null;

		shelfScript.Initialize (levelData,false,true);
		
		yield return new WaitForSeconds (0.5f);

		StartCoroutine (hideBookWorm ());
	}
	
	/// <summary>
	/// Prompts the player to choose a book. With no worm hidden yet it shows the objective popup;
	/// otherwise it shows the hide popup numbered by the next worm, so after one hidden worm the
	/// popup shows 2.
	/// </summary>
	IEnumerator hideBookWorm ()
	{
		//Show objective in first run
		
		if (shelfScript.BookWormBookIDs.Count == 0) {
			objectivePopup.SetActive (true);
			yield return new WaitForEndOfFrame ();
			
			string objectiveStr = levelData.LibrarianObjectiveText;
			UIObjectivePopup objectivePopupScript = objectivePopup.GetComponent<UIObjectivePopup> ();
			objectivePopupScript.Initialize (levelData);
			objectivePopupScript.setObjectiveText (objectiveStr);
			objectivePopupScript.showPopup ();
			
		} else {
			GameObject hideBookwormPopup = (GameObject)Instantiate (hideBookwormPopupPrefab);
			hideBookwormPopup.transform.position = GameConstants.POPUP_START_POSITION;
			hideBookwormPopup.GetComponent<UIHideBookwormPopup> ().Initialize (levelData, shelfScript.BookWormBookIDs.Count + 1);
			
			yield return new WaitForEndOfFrame ();
			
			hideBookwormPopup.GetComponent<UIHideBookwormPopup> ().destroyOnHide = true;
			hideBookwormPopup.GetComponent<UIHideBookwormPopup> ().showPopup ();
		}
		
		// Plain assignment replaces any earlier click handler instead of adding to it.
		UIBook.onBookClickedCallback = onBookSelectedForHidingBookworm;
	}

	void onBookSelectedForHidingBookworm (GameObject book)
	{
		// A book that already holds a worm is ignored and the handler stays registered, so the
		// player must choose another book.
		if (shelfScript.BookWormBookIDs.Contains (book.GetComponent<UIBook> ().BookID))
			return;
			
		// Removed before the animation, so further clicks are not routed here until hideBookWorm
		// assigns it again.
		UIBook.onBookClickedCallback -= onBookSelectedForHidingBookworm;

		StartCoroutine (onBookwormHiddenGameFlow (book));
	}

	/// <summary>
	/// Plays the worm entry and hide sounds with the animation and shakes the books, then records
	/// the worm after about 1 + 3 + 1 = 5 seconds plus any pause time.
	/// </summary>
	IEnumerator onBookwormHiddenGameFlow (GameObject book)
	{
		yield return new WaitForSeconds (1f);

		//Bookworm animation

		GameObject bookworm = (GameObject)Instantiate (BookWormHideAnimationPrefab);
		SoundManager.Instance.playSound (SoundManager.SOUND_TYPE.BOOKWORM_ENTRY);
		bookworm.transform.position = new Vector3 (0f, -2f, -8f);

		yield return new WaitForSeconds (3f);
		
		SoundManager.Instance.playSound (SoundManager.SOUND_TYPE.BOOKWORM_HIDE);
		shelfScript.shakeBooks ();
		
		yield return new WaitForSeconds (1);
		
		yield return StartCoroutine (GameState.waitOnGamePaused ());

		shelfScript.placeBookwormInBook (book);
		
		//Loop until required number of bookworms are hidden
		
		if (shelfScript.BookWormBookIDs.Count < levelData.BookwormCount) {
			StartCoroutine (hideBookWorm ());
			yield break;
		}

		AchievementState.Instance.OnBookwormHide ();
		
		yield return new WaitForSeconds (1f);
		startAskingQuestions ();
	}
	
	void startAskingQuestions ()
	{
		// Removing a handler that was never added does nothing; when it was added, this stops the
		// objective popup's play button from restarting the questions.
		objectivePopup.GetComponent<UIObjectivePopup> ().onPlayCallback -= startAskingQuestions;
		//Initialize AI
		AI = new LibrarianModeAI ();
		AI.Initialize (levelData);
		StartCoroutine (askQuestionsWorkflow ());
	}
	
	/// <summary>
	/// Runs one question round. It waits the AI's delay and any pause, then shows a question chosen
	/// from the books left on the shelf and one random worm book, and wires Yes and No to onAnswer.
	/// </summary>
	IEnumerator askQuestionsWorkflow ()
	{
		yield return new WaitForSeconds (AI.getDelayForNextQuestion ());

		yield return StartCoroutine (GameState.waitOnGamePaused ());

		//Create question popup
		
		questionAskPopup = (GameObject)Instantiate (askQuestionPopupPrefab);
		questionAskPopup.transform.position = GameConstants.POPUP_START_POSITION;

		// Random.Range with int bounds excludes the upper bound, so the index is 0 to Count-1; the
		// list is non-empty once the hiding phase has finished.
		QuestionData question = AI.getNextIntelligentQuestion (shelfScript.getBookIDsLeftOnShelf (), shelfScript.BookWormBookIDs [UnityEngine.Random.Range (0, shelfScript.BookWormBookIDs.Count)]);
		askedQuestionIDs.Add (question.ID);

		UIQuestionAskPopup script = questionAskPopup.GetComponent<UIQuestionAskPopup> ();
		script.Initialize (question, questionsAskedCount + 1,levelData.QuestionTime);
		script.destroyOnHide = true;
		script.onHelpCallback = onBookHelpPressed;
		// Each lambda captures this round's question and script, so a popup always answers its own
		// question.
		script.onYesCallback = () => {
			StartCoroutine (onAnswer (question, true, script)); };
		script.onNoCallback = () => {
			StartCoroutine (onAnswer (question, false, script)); };
		
		yield return new WaitForEndOfFrame ();
		script.showPopup ();

		yield return new WaitForSeconds (1f);

		script.startTicking ();
		
		// When QuestionTime is 0 or less there is no polling, and the round goes on only through
		// the Yes and No callbacks.
		if (levelData.QuestionTime > 0) {
			//Check for time up
			bool timeUp = false;
			while (!script.isAnswered() && !timeUp) {
				
				if (script.isTimeUP()) {
					timeUp = true;

					// A time-up counts as both an error and an asked question. The summary popup
					// is hidden in case help was left open.
					bookSummaryPopup.GetComponent<PopupScreensController>().hideScreen();

					wrongAnswerCount++;
					questionsAskedCount++;
					setMovesLeftText (wrongAnswerCount);
					
					starBar.GetComponent<UIStarBar> ().onError ();
					
					//Show wrong answer popup
					GameObject wrongAnswerReasonPopup = (GameObject)Instantiate (wrongAnswerReasonPopupPrefab);
					Vector3 pos = GameConstants.POPUP_START_POSITION;
					wrongAnswerReasonPopup.transform.position = new Vector3 (pos.x, pos.y, pos.z - 0.3f);
					
					UIAnswerReasonPopup answerPopupScript = wrongAnswerReasonPopup.GetComponent<UIAnswerReasonPopup> ();
					
					
					answerPopupScript.destroyOnHide = true;
					
					// If the limit were 3, the first and second time-ups would start a new round
					// from the OK button and the third would end the level as failed.
					if (wrongAnswerCount < GameConstants.MAX_ERRORS_ALLOWED) {
                        answerPopupScript.Initialize(AnswerUtil.getReasonsForWrongAnswer(question.ID, shelfScript.BookWormBookIDs, shelfScript) + "\n\n" + GameConstants.MESSAGE_ON_TIME_UP);
						answerPopupScript.onOKCallback += () => {
							
							if (questionAskPopup != null) {
								questionAskPopup.GetComponent<UIQuestionAskPopup>().destroySelf ();
								questionAskPopup = null;
							}
							
							StartCoroutine (askQuestionsWorkflow ());
						};
						
					} else {
                        answerPopupScript.Initialize(AnswerUtil.getReasonsForWrongAnswer(question.ID, shelfScript.BookWormBookIDs, shelfScript) + "\n\n" + GameConstants.MESSAGE_ERRORS_EXHAUSTED);
						answerPopupScript.onOKCallback += () => {
							
							if (questionAskPopup != null) {
								questionAskPopup.GetComponent<UIQuestionAskPopup>().destroySelf ();
								questionAskPopup = null;
							}
							
							StartCoroutine (waitGameEnd (2f, false));
						};
					}
					
					yield return new WaitForEndOfFrame ();
					
					answerPopupScript.showPopup ();
					
					
				}
				// Yields every frame; once timeUp is set, the loop exits at the next check.
				yield return null;
			}
		}
		
		
	}
	
	/// <summary>
	/// Compares the player's Yes or No with the true answer for the hidden books. A correct answer
	/// counts the question, removes the eliminated books, and then either wins or starts the next
	/// round. A wrong answer counts an error and shows the reasons.
	/// </summary>
	IEnumerator onAnswer (QuestionData question, bool answer, UIQuestionAskPopup popupScript)
	{	
		if (getAnswerForQuestion (question.ID, shelfScript.BookWormBookIDs) == answer) {
			//Correct answer
			popupScript.hidePopup ();

			questionsAskedCount++;		
			
			yield return new WaitForSeconds (1f);
			
			yield return StartCoroutine (GameState.waitOnGamePaused ());
			
			if (answer)
				answerAnimation.GetComponent<UIAnswer> ().animateYES ();
			else
				answerAnimation.GetComponent<UIAnswer> ().animateNO ();
				
			yield return new WaitForSeconds (0.2f);
			
			// The returned count is compared with the hidden worm count: for example, 2 books left
			// with 2 worms hidden means only worm books remain, which is a win.
			int booksLeftCount = shelfScript.removeBooksOnAnswer (question.ID, answer);

            yield return new WaitForSeconds(2f);

			//Wait for user to resume from pause menu
			yield return StartCoroutine (GameState.waitOnGamePaused ());
			
			if (booksLeftCount == shelfScript.BookWormBookIDs.Count) {
				
				//Victory !!
				GameObject bingo = (GameObject)Instantiate (bingoTextPrefab);
				bingo.transform.position = new Vector3 (0, 0, 0);
				
				StartCoroutine (waitGameEnd (GameConstants.DURATION_BINGO_ANIMATION,true));
			} else {
				StartCoroutine (askQuestionsWorkflow ());
			}
		} else {
			//Wrong answer
			wrongAnswerCount++;
			setMovesLeftText (wrongAnswerCount);
			
			starBar.GetComponent<UIStarBar> ().onError ();
			
			//Show wrong answer popup
			GameObject wrongAnswerReasonPopup = (GameObject)Instantiate (wrongAnswerReasonPopupPrefab);
			Vector3 pos = GameConstants.POPUP_START_POSITION;
			wrongAnswerReasonPopup.transform.position = new Vector3 (pos.x, pos.y, pos.z - 0.3f);
			
			UIAnswerReasonPopup answerPopupScript = wrongAnswerReasonPopup.GetComponent<UIAnswerReasonPopup> ();

			answerPopupScript.destroyOnHide = true;

			// Below the limit only the reasons are shown. At or over the limit, OK closes the
			// question popup and ends the level as failed after 2 seconds.
			if (wrongAnswerCount < GameConstants.MAX_ERRORS_ALLOWED) {
                answerPopupScript.Initialize(AnswerUtil.getReasonsForWrongAnswer(question.ID, shelfScript.BookWormBookIDs, shelfScript));
			} else {
                answerPopupScript.Initialize(AnswerUtil.getReasonsForWrongAnswer(question.ID, shelfScript.BookWormBookIDs, shelfScript) + "\n\n" + GameConstants.MESSAGE_ERRORS_EXHAUSTED);
				answerPopupScript.onOKCallback += () => {
					
					if (questionAskPopup != null) {
						questionAskPopup.GetComponent<UIQuestionAskPopup>().destroySelf ();
						questionAskPopup = null;
					}
					
					StartCoroutine (waitGameEnd (2f, false));
				};
			}

			yield return new WaitForEndOfFrame ();
			
			answerPopupScript.showPopup ();
			
			yield return null;
		}
	}

	/// <summary>
	/// Sets levelEnded at once, so the end is flagged during the wait; onGameEnd runs after the
	/// given seconds and any pause.
	/// </summary>
	IEnumerator waitGameEnd (float seconds, bool levelCompleted)
	{
		if (levelCompleted) {
			
			SoundManager.Instance.playSound (SoundManager.SOUND_TYPE.GAME_WIN);
		} else {
			
			SoundManager.Instance.playSound (SoundManager.SOUND_TYPE.NOMOVES_LEFT);
		}
		
		levelEnded = true;
		yield return new WaitForSeconds (seconds);

		//Wait for user to resume from pause menu
		yield return StartCoroutine (GameState.waitOnGamePaused ());

		onGameEnd (levelCompleted);
	}

	/// <summary>
	/// Besides the base handling, hides any question popup that is still open.
	/// </summary>
	protected override void onGameEnd (bool levelCompleted)
	{
		base.onGameEnd (levelCompleted);

		if (questionAskPopup != null) {
			questionAskPopup.GetComponent<UIQuestionAskPopup>().hidePopup();
			questionAskPopup = null;
		}
	}

	protected override void unlockAchievementOnGameEnd (bool levelCompleted, AllStoreItemsData.BOOKWORM? unlockedAvatar)
	{
		// Reports the result under librarian mode directly rather than reading the current
		// GameState mode.
		AchievementState.Instance.OnGameCompleted (GameState.GAME_MODE.LIBRARIAN, levelCompleted);
		showAchievementsByPriority (unlockedAvatar);
	}
	
	void onBookHelpPressed ()
	{
		// The summary opens on the first worm book and pages through all worm books; the question
		// popup stays open behind it.
		bookSummaryPopup.GetComponent<SummaryContentController>().bookIdToShow = shelfScript.BookWormBookIDs [0];
        bookSummaryPopup.GetComponent<SummaryContentController>().setContentWithBookIds(shelfScript.BookWormBookIDs.ToArray());
		bookSummaryPopup.GetComponent<PopupScreensController>().showScreen();

    }
		
	protected override int calculateStarsAchieved ()
	{		
		// Stars are the unused errors: with a limit of 3 and 1 error this gives 2. Any result
		// below 0 or above 3 becomes 0.
		int starAchieved = GameConstants.MAX_ERRORS_ALLOWED - wrongAnswerCount;
		
		if (starAchieved < 0 || starAchieved > 3)
			starAchieved = 0;
			
		return starAchieved;
	}
}
