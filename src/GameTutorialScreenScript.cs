/*
 * Runs a scripted tutorial level on top of the base level screen by chaining one step to the next.
 * After a floating message, Initialize resets the level state. It then starts a coroutine that
 * prepares the shelf and bookworm and shows the objective popup. From there each step shows one
 * slide and hooks the handler for the next step, either to a static click event or to one of the
 * three private callback fields. The overridden selection handlers call those fields after the
 * base logic runs. The last step waits for the bingo animation and loads the main game scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameTutorialScreenScript : GameLevelScreenScript {
	
	/// <summary>
	/// Slides are hint overlays that are turned on and off with SetActive; slide_PressAskButton is
	/// reused for four separate prompts.
	/// </summary>
	public GameObject slide_PressAskButton;
	public GameObject slide_SelectQuestion;
	public GameObject slide_SelectCategory;
	public GameObject slide_SelectQuestionTitle;
	public GameObject slide_SelectBook;
	public GameObject slide_GuessBook;

	/// <summary>
	/// Each field holds the next tutorial step for its kind of selection. When a field is null, the
	/// matching override below adds nothing to the base behaviour.
	/// </summary>
	private System.Action onQuestionSelectedCallback;
	private System.Action onBookSelectedCallback;
	private System.Action onBookGuessedCallback;
	
	// Define the data for the tutorial level here
	private LevelObjectiveData level = new LevelObjectiveData (0, 5, 120, 2, 12,
	                                                           new StarTargetData [] {
		new StarTargetData (2, 2, 30.0f),
		new StarTargetData (3, 2, 120.0f)
	},
	                                                           new int [] {1,2,3,4,5}, new int [] {1,2,3,4,5,6,7,8,9,10,11,12}, -1f);
	
	void Awake () {
		
	}
	// Use this for initialization
	void Start () {
		onAwake ();
		
		loadAllFontsForSummary ();
		
		applySelectedBackground ();
		
		// The tutorial starts only after the base setup, font loading and background have run.
		StartCoroutine (LetsStartTutorial ());
	}
	
	IEnumerator LetsStartTutorial () {
		// Yielding null resumes next frame, so the camera's TutorialScreenSceneManager is reached
		// only after this frame's Start calls have run.
		yield return null;
		Camera.main.GetComponent<TutorialScreenSceneManager> ().showFloatingMessage ("Tutorial is about to begin!");
		yield return new WaitForSeconds (GameConstants.DURATION_FLOATING_MESSAGE);
		
		// The level begins only once the floating message has been shown for its full duration.
		Initialize (level);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Resets counters and end flags, resumes play and re-enables the ask button, so the tutorial
	/// always begins from a clean state. It then hands control to the first flow coroutine.
	/// </summary>
	public override void Initialize (LevelObjectiveData levelObjective) {
		
		levelData = levelObjective;
		questionsAskedCount = 0;
		timeUp = false;
		levelEnded = false;
		
		GameState.Instance.ResumeGame ();
		askButton.GetComponent<AskQuestionButtonController> ().movesExhausted = false;
		questionPanel.GetComponent<QuestionsPanelController> ().filterCategories (levelData.CategoryIDs);
		questionPanel.GetComponent<QuestionsPanelController> ().resetAllQuestions ();
		
		setMovesLeftText (questionsAskedCount);
		setLevelText (levelData.ID);
		setTimeLeftText (levelData.TimeLimit);
		
		StartCoroutine (startTutorial_Flow1 ());
	}
	
	IEnumerator startTutorial_Flow1 () {
		
		// Setup the book to worm into
		shelfScript.setBookWormBookID (3);
		shelfScript.Initialize (levelData, false, false);
		
		yield return new WaitForSeconds (0.5f);
		GameObject bookworm = Instantiate (BookWormHideAnimationPrefab) as GameObject;
		bookworm.transform.position = new Vector3 (0.0f, -2.0f, -8.0f); // hide it behind the books
		
		yield return new WaitForSeconds (3.0f);
		shelfScript.shakeBooks ();
		
		// show the objectives popup
		yield return new WaitForSeconds (1.0f);
		objectivePopup.SetActive (true);
		
		//wait for a frame to let UIObjectivePopup executes its awake methods and gather the references to components
		yield return new WaitForEndOfFrame ();
		objectivePopup.GetComponent<UIObjectivePopup> ().Initialize (levelData);	
		objectivePopup.GetComponent<UIObjectivePopup> ().showPopup ();
		
		// The flow pauses here until the player presses play on the objective popup.
		objectivePopup.GetComponent<UIObjectivePopup> ().onPlayCallback += onObjectiveSeen_pressAskQuestion_Flow2;
	}
	
	void onObjectiveSeen_pressAskQuestion_Flow2 () {
		// Each step unsubscribes itself first, so it runs once even if the event fires again.
		objectivePopup.GetComponent<UIObjectivePopup> ().onPlayCallback -= onObjectiveSeen_pressAskQuestion_Flow2;
		
		slide_PressAskButton.SetActive (true);
		// OnClickEvent is static and shared by every ask button. Steps always remove their own
		// handler before adding the next one, so only one tutorial step listens at a time.
		AskQuestionButtonController.OnClickEvent += onSlide1Done_selectQuestion_Flow3;
	}
	
	void onSlide1Done_selectQuestion_Flow3 () {
		AskQuestionButtonController.OnClickEvent -= onSlide1Done_selectQuestion_Flow3;
		slide_PressAskButton.SetActive (false);
		
		slide_SelectQuestion.SetActive (true);
		// This step advances when the onQuestionSelected override below invokes the callback.
		this.onQuestionSelectedCallback = onSlide2Done_pressAskQuestion_Flow4;
	}
	
	void onSlide2Done_pressAskQuestion_Flow4 () {
		this.onQuestionSelectedCallback = null;
		slide_SelectQuestion.SetActive (false);
		
		slide_PressAskButton.SetActive (true);
		AskQuestionButtonController.OnClickEvent += onSlide3Done_Flow5;
	}
	
	void onSlide3Done_Flow5 () {
		AskQuestionButtonController.OnClickEvent -= onSlide3Done_Flow5;
		slide_PressAskButton.SetActive (false);
		
		StartCoroutine (animateAnswer_pressAskQuestion_Flow6 ());
	}
	
	IEnumerator animateAnswer_pressAskQuestion_Flow6 () {
		// The 2.5 second pause lets the answer to the first question play out before the next
		// prompt.
		yield return new WaitForSeconds (2.5f);
		
		slide_PressAskButton.SetActive (true);
		AskQuestionButtonController.OnClickEvent += onSlide4Done_selectCategory_Flow7;
	}
	
	void onSlide4Done_selectCategory_Flow7 () {		
		AskQuestionButtonController.OnClickEvent -= onSlide4Done_selectCategory_Flow7;
		slide_PressAskButton.SetActive (false);
		
		slide_SelectCategory.SetActive (true);
		// The handler receives the clicked category but ignores it, so any category advances the
		// tutorial.
		CategoryButtonController.OnClickEvent += onSlide5Done_selectQuestion_Flow8;
	}
	
	void onSlide5Done_selectQuestion_Flow8 (CategoryButtonController c) {
		CategoryButtonController.OnClickEvent -= onSlide5Done_selectQuestion_Flow8;
		slide_SelectCategory.SetActive (false);
		
		slide_SelectQuestionTitle.SetActive (true);
		// The same question callback field is reused for the second question, this time chosen
		// through a category.
		this.onQuestionSelectedCallback = onSlide6Done_pressAskQuestion_Flow9;
	}
	
	void onSlide6Done_pressAskQuestion_Flow9 () {
		this.onQuestionSelectedCallback = null;
		slide_SelectQuestionTitle.SetActive (false);
		
		slide_PressAskButton.SetActive (true);
		AskQuestionButtonController.OnClickEvent += onSlide7Done_Flow10;
	}
	
	void onSlide7Done_Flow10 () {
		AskQuestionButtonController.OnClickEvent -= onSlide7Done_Flow10;
		slide_PressAskButton.SetActive (false);
		
		StartCoroutine (animateAnswer_pressBook_Flow11 ());
	}
	
	IEnumerator animateAnswer_pressBook_Flow11 () {
		yield return new WaitForSeconds (2.5f);
		
		slide_SelectBook.SetActive (true);
		// The onBookSelected override fires this step when the player picks a book.
		this.onBookSelectedCallback = onSlide8Done_guessBook_Flow12;
	}
	
	void onSlide8Done_guessBook_Flow12 () {
		this.onBookSelectedCallback = null;
		slide_SelectBook.SetActive (false);
		
		slide_GuessBook.SetActive (true);
		// The onBookGuessed override fires the final step when the player guesses.
		this.onBookGuessedCallback = onSlide9Done_bingo_Flow14;
	}
	
	void onSlide9Done_bingo_Flow14 () {
		this.onBookGuessedCallback = null;
		slide_GuessBook.SetActive (false);
		
		StartCoroutine (waitTutorialFinished ());
	}
	
	IEnumerator waitTutorialFinished () {
		yield return new WaitForSeconds (GameConstants.DURATION_BINGO_ANIMATION);
		// The tutorial ends by leaving the scene once the bingo animation has had its full
		// duration.
		Application.LoadLevel ("GameScene");
	}

	/// <summary>
	/// Sealed, so subclasses cannot override this again. The base selection logic always runs
	/// before the tutorial step it may trigger.
	/// </summary>
	protected sealed override void onQuestionSelected (QuestionData question, GameObject cell) {
		
		base.onQuestionSelected (question, cell);
			
		if (this.onQuestionSelectedCallback != null) {
			this.onQuestionSelectedCallback();
		}	
	}
		
	protected override void onBookSelected (GameObject book) {
		base.onBookSelected (book);

		if (this.onBookSelectedCallback != null) {
			this.onBookSelectedCallback();
		}	
	}
	
	/// <summary>
	/// As above: the guess is handled normally first, then the pending tutorial step, if any, runs.
	/// </summary>
	protected override void onBookGuessed (int bookId) {
		base.onBookGuessed (bookId);
		
		if (this.onBookGuessedCallback != null) {
			this.onBookGuessedCallback();
		}	
	}
}
