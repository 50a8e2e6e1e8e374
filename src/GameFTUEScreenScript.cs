/*
 * Runs a scripted first-play tutorial on top of the normal level screen. Initialize resets the
 * level state and starts a coroutine that rebuilds the shelf, plays the bookworm entry and shows
 * the objective popup. Each later step shows one slide prefab and waits for one player action.
 * That action is either a static click event on AskQuestionButtonController or
 * CategoryButtonController, or a callback field fired by the overridden selection hooks after
 * their base handling. Each handler unsubscribes itself or clears its field and destroys its slide
 * before showing the next, so the steps can only run in their fixed order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameFTUEScreenScript : GameLevelScreenScript {

    // Prefabs

    public GameObject slide_Welcome_Prefab;
    public GameObject slide_PressAskButton_Prefab;
    public GameObject slide_SelectQuestion_Prefab;
    public GameObject slide_SelectCategory_Prefab;
    public GameObject slide_SelectQuestionTitle_Prefab;
    public GameObject slide_SelectBook_Prefab;
    public GameObject slide_GuessBook_Prefab;     
    
    
    // Member variables

    private GameObject slide_Welcome;
    private GameObject slide_PressAskButton;
    private GameObject slide_SelectQuestion;
    private GameObject slide_SelectCategory;
    private GameObject slide_SelectQuestionTitle;
    private GameObject slide_SelectBook;
    private GameObject slide_GuessBook;      
    
    /// <summary>
    /// Each field holds the handler for the current step and is cleared by that handler; while it
    /// is null, the overridden hooks run only their base behaviour.
    /// </summary>
    private Action onQuestionSelectedCallback;
    private Action onBookSelectedCallback;
    private Action onBookGuessedCallback;

    // Hooks

    void Awake() {
    }
    
    // Use this for initialization
    void Start () {
        // Base-class setup runs here in Start, since Awake is empty.
        onAwake();
        loadAllFontsForSummary();
        applySelectedBackground();
    }
    
    // Update is called once per frame
    void Update () {
    }
    
    // Functions
    
    public override void Initialize(LevelObjectiveData levelObjective)
    {
        // Resets per-level counters so the tutorial starts with no questions asked and no time-up
        // or ended state carried over from a previous level.
        levelData = levelObjective;
        questionsAskedCount = 0;
        timeUp = false;     
        levelEnded = false;
        
        // Resumes the game before any step runs, since later steps hold on
        // GameState.waitOnGamePaused before showing their slides.
        GameState.Instance.ResumeGame();

        // Clears the exhausted flag so the ask button responds to presses for this level.
        askButton.GetComponent<AskQuestionButtonController>().movesExhausted = false;
        //Filter questions as per 'Category' given in LevelData        

        questionPanel.GetComponent<QuestionsPanelController>().filterCategories(levelData.CategoryIDs);
        questionPanel.GetComponent<QuestionsPanelController>().resetAllQuestions();
        
        // Passes the zero set just above, so the moves display starts from a count of none asked.
        setMovesLeftText(questionsAskedCount);
        setLevelText(levelData.ID);
        setTimeLeftText(levelData.TimeLimit);

        AchievementState.Instance.OnGamePlayed(GameState.Instance.GameMode);

        // Only the first part of the tutorial runs in this coroutine; every later step is started
        // by a player event.
        StartCoroutine(startTutorial_Flow1());
    }

    private IEnumerator startTutorial_Flow1()
    {
        // show intro animation

        SettingsController gameSettingsController = gameSettingsMenu.GetComponent<SettingsController>();

        // Only when shelves from an earlier level exist are the ask button, question panel and
        // settings menu reset and the old level destroyed; on a first load this block is skipped.
        if (shelfScript.allShelves.Count > 0)
        {
            askButton.GetComponent<AskQuestionButtonController>().show();
            questionPanel.GetComponent<QuestionsPanelController>().closeCheck();
            gameSettingsController.closeCheck();

            shelfScript.DestroyLastLevel();
        }

        // Waits one frame after the teardown before the new shelf is generated.
        yield return null;

        //attach dialogue to bookworm
        shelfScript.setBookWormBookID(3);
        shelfScript.Initialize(levelData, false, false); //generates shelf
        gameSettingsController.Initialise(levelData);
        // The intro is paced by fixed delays of 0.5 s after setup, 3 s for the bookworm entry and
        // 1 s for the shake, which adds up to 4.5 s before the objective popup appears.
        yield return new UnityEngine.WaitForSeconds(0.5f);

        GameObject bookworm = Instantiate(BookWormHideAnimationPrefab) as GameObject;
        bookworm.transform.position = new Vector3(0, -2, -8);
        SoundManager.Instance.playSound(SoundManager.SOUND_TYPE.BOOKWORM_ENTRY);
        yield return new WaitForSeconds(3f); //wait for bookworm entry to end

        shelfScript.shakeBooks();
        SoundManager.Instance.playSound(SoundManager.SOUND_TYPE.BOOKWORM_HIDE);
        yield return new WaitForSeconds(1f); //wait for books to shake and drop  

        objectivePopup.SetActive(true);
        // The popup is activated and given until the end of the frame before its component is
        // initialised and shown.
        yield return new WaitForEndOfFrame(); //wait for objective popup to load

        objectivePopup.GetComponent<UIObjectivePopup>().Initialize(levelData);
        objectivePopup.GetComponent<UIObjectivePopup>().showPopup();
        // Play on the popup leads into Flow2, which removes this handler so a later Play press
        // cannot restart the chain.
        objectivePopup.GetComponent<UIObjectivePopup>().onPlayCallback += onObjectiveSeen_pressAskQuestion_Flow2;
    }


    private void onObjectiveSeen_pressAskQuestion_Flow2()
    {
        objectivePopup.GetComponent<UIObjectivePopup>().onPlayCallback -= onObjectiveSeen_pressAskQuestion_Flow2;

        // show slide: press ask button 

        slide_PressAskButton = (GameObject)Instantiate(slide_PressAskButton_Prefab);
        slide_PressAskButton.SetActive(true);        

        // OnClickEvent is static, so the subscription stays until the handler removes it; each
        // click handler below unsubscribes first, so it fires once.
        AskQuestionButtonController.OnClickEvent += onSlide1Done_selectQuestion_Flow3;
    }

    private void onSlide1Done_selectQuestion_Flow3()
    {
        // destroy slide: press ask button
        AskQuestionButtonController.OnClickEvent -= onSlide1Done_selectQuestion_Flow3;
        Destroy(slide_PressAskButton);

        // show slide: select question 

        slide_SelectQuestion = (GameObject)Instantiate(slide_SelectQuestion_Prefab);
        slide_SelectQuestion.SetActive(true);
        
        // Arms the hook so the next question selection, seen in onQuestionSelected, advances the
        // tutorial to Flow4.
        this.onQuestionSelectedCallback = onSlide2Done_pressAskQuestion_Flow4;            
    }

    private void onSlide2Done_pressAskQuestion_Flow4()
    {        
        // destroy slide: select question
        this.onQuestionSelectedCallback = null;
        Destroy(slide_SelectQuestion);     


        // show slide: press ask button
        slide_PressAskButton = (GameObject)Instantiate(slide_PressAskButton_Prefab);
        slide_PressAskButton.SetActive(true);        

        AskQuestionButtonController.OnClickEvent += onSlide3Done_Flow5;
    }

    private void onSlide3Done_Flow5()
    {
        // destroy slide: press ask button
        AskQuestionButtonController.OnClickEvent -= onSlide3Done_Flow5;
        Destroy(slide_PressAskButton);

        // A coroutine is needed here because the next slide must wait for the answer animation.
        StartCoroutine(animateAnswer_pressAskQuestion_Flow6());
    }

    private IEnumerator animateAnswer_pressAskQuestion_Flow6()
    {
        // wait for answer animation
        yield return new WaitForSeconds(2.5f);

        // After the fixed 2.5 s for the answer animation, this also holds for as long as the game
        // stays paused.
        yield return StartCoroutine(GameState.waitOnGamePaused());

        // show slide: press ask button
        slide_PressAskButton = (GameObject)Instantiate(slide_PressAskButton_Prefab);
        slide_PressAskButton.SetActive(true);        

        AskQuestionButtonController.OnClickEvent += onSlide4Done_selectCategory_Flow7;        
    }    

    private void onSlide4Done_selectCategory_Flow7()
    {      
        // destroy slide: press ask button
        AskQuestionButtonController.OnClickEvent -= onSlide4Done_selectCategory_Flow7;
        Destroy(slide_PressAskButton); 

        // show slide: select category 

        slide_SelectCategory = (GameObject)Instantiate(slide_SelectCategory_Prefab);
        slide_SelectCategory.SetActive(true);

        // The event passes the clicked button, but the handler ignores it, so any category
        // advances the tutorial.
        CategoryButtonController.OnClickEvent += onSlide5Done_selectQuestion_Flow8;
    }

    private void onSlide5Done_selectQuestion_Flow8(CategoryButtonController c)
    {
        // destroy slide: select category
        CategoryButtonController.OnClickEvent -= onSlide5Done_selectQuestion_Flow8;
        Destroy(slide_SelectCategory);  
        
        // show slide: select question 
        
        slide_SelectQuestionTitle = (GameObject)Instantiate(slide_SelectQuestionTitle_Prefab);
        slide_SelectQuestionTitle.SetActive(true);

        // Reuses the same question hook as the earlier question step, now pointing at Flow9.
        this.onQuestionSelectedCallback = onSlide6Done_pressAskQuestion_Flow9;
    }    

    private void onSlide6Done_pressAskQuestion_Flow9()
    {
        // destroy slide: select question
        this.onQuestionSelectedCallback = null;
        Destroy(slide_SelectQuestionTitle);     
        
        
        // show slide: press ask button
        slide_PressAskButton = (GameObject)Instantiate(slide_PressAskButton_Prefab);
        slide_PressAskButton.SetActive(true);        
        
        // This ask press is followed by the answer wait and then the book step, not by another ask
        // slide.
        AskQuestionButtonController.OnClickEvent += onSlide7Done_Flow10;
    }
    
    private void onSlide7Done_Flow10()
    {
        // destroy slide: press ask button
        AskQuestionButtonController.OnClickEvent -= onSlide7Done_Flow10;
        Destroy(slide_PressAskButton);
        
        StartCoroutine(animateAnswer_pressBook_Flow11());
    }

    private IEnumerator animateAnswer_pressBook_Flow11()
    {
        // Same pattern as the first answer: a 2.5 s animation wait, then a hold while the game is
        // paused.
        yield return new WaitForSeconds(2.5f);

        yield return StartCoroutine(GameState.waitOnGamePaused());

        slide_SelectBook = (GameObject)Instantiate(slide_SelectBook_Prefab);
        slide_SelectBook.SetActive(true);

        // From this point the steps wait on book events rather than on the ask button.
        this.onBookSelectedCallback = onSlide8Done_guessBook_Flow12;
    }
    
    private void onSlide8Done_guessBook_Flow12()
    {
        // destroy slide: select book
        this.onBookSelectedCallback = null;
        Destroy(slide_SelectBook);     
        
        
        // show slide: guess book
        slide_GuessBook = (GameObject)Instantiate(slide_GuessBook_Prefab);
        slide_GuessBook.SetActive(true);        
        
        // The guess step is armed only after a book has been selected.
        this.onBookGuessedCallback = onSlide9Done_bingo_Flow14;        
    }

    /// <summary>
    /// Final step: it only clears the hook and removes the guess slide, and no further slide
    /// follows.
    /// </summary>
    private void onSlide9Done_bingo_Flow14()
    {
        this.onBookGuessedCallback = null;
        Destroy(slide_GuessBook);
    }

    private IEnumerator waitTutorialFinished()
    {
        yield return new WaitForSeconds(GameConstants.DURATION_BINGO_ANIMATION);
        yield return StartCoroutine(GameState.waitOnGamePaused());
        Application.LoadLevel("GameScene");
    }

    // override parent

    override protected sealed void onQuestionSelected(QuestionData question, GameObject cell)
    {
        // Base handling runs first, and then the current step's callback if one is armed; the
        // callback clears this field for itself.
        base.onQuestionSelected(question, cell);        
       
        if (this.onQuestionSelectedCallback != null)
            this.onQuestionSelectedCallback();
    }

    override protected void onBookSelected(GameObject book)
    {
        base.onBookSelected(book);

        // Fires the select-book step only while it is armed; at other times a book selection gets
        // only the base behaviour.
        if (this.onBookSelectedCallback != null)
            this.onBookSelectedCallback();
    }

    override protected void onBookGuessed(int bookId)
    {
        base.onBookGuessed(bookId);
                
        // The guess hook is armed only after the select-book step, so an earlier guess does not
        // end the tutorial.
        if (this.onBookGuessedCallback != null)
            this.onBookGuessedCallback();
    }
}
