/*
 * Slide-in panel listing questions by category. Category button clicks swap the visible category
 * panel, the title and the active button. Ask-question clicks open the panel through an Animator
 * trigger. isShowing tracks the requested state, while isOpening and isClosing read the animator's
 * current state so a request is ignored while that animation is playing. Filtering enables only
 * the given categories and questions.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class QuestionsPanelController : BaseMonoBehavior
{

	public GameObject currentPanelToShow, currentActiveButton;
	public GameObject titleToShow;
	bool isShowing;
	public GameObject[] categories;

	// Use this for initialization
	void Awake ()
	{
		CategoryButtonController.OnClickEvent += updatePanel;
		AskQuestionButtonController.OnClickEvent += showPanel;
	}

	void Start ()
	{
		isShowing = false;
	}

	// Update is called once per frame
	void Update ()
	{
	
	}

	public bool IsOpen {
		get { 
			return isShowing; 
		}
	}

	/// <summary>
	/// True while the animator is in the hide state; hidePanel refuses to run then.
	/// </summary>
	public bool isOpening ()
	{
		
		return GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName (GameConstants.ANIMATION_PANEL_HIDE);
	}
	
	/// <summary>
	/// True while the animator is in the show state; showPanel refuses to run then.
	/// </summary>
	public bool isClosing ()
	{
		return GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName (GameConstants.ANIMATION_PANEL_SHOW);
	}

	/// <summary>
	/// Does nothing when the clicked button's panel is already shown. currentPanelToShow and
	/// currentActiveButton must already be set before the first click. The new list is scrolled
	/// back to the top by setting y to 0.
	/// </summary>
	private void updatePanel (CategoryButtonController clickedButton)
	{
		if (currentPanelToShow != clickedButton.panelToShow) {

			clickedButton.panelToShow.SetActive (true);
			currentPanelToShow.SetActive (false);
			currentPanelToShow = clickedButton.panelToShow;

			currentActiveButton.GetComponent<CategoryButtonController> ().LostFocus (); 
			currentActiveButton = clickedButton.gameObject;

			QuestionsScrollController scrollController = clickedButton.panelToShow.GetComponent<QuestionsScrollController> ();
			titleToShow.GetComponent<Text>().text = scrollController.categoryTitle + " Questions";
			Vector3 scrollPos = scrollController.verticalList.GetComponent<RectTransform> ().anchoredPosition;
			scrollController.verticalList.GetComponent<RectTransform> ().anchoredPosition = new Vector3 (scrollPos.x, 0f, scrollPos.z);
		}
	}

	public void showPanel ()
	{
		// Each time the panel opens, the current list is reset to the top.
		if (!isShowing && !isClosing ()) {
			isShowing = true;
			gameObject.SetActive (true);
			gameObject.GetComponent<Animator> ().SetTrigger ("Show");


			QuestionsScrollController scrollController = currentPanelToShow.GetComponent<QuestionsScrollController> ();
			Vector3 scrollPos = scrollController.verticalList.GetComponent<RectTransform> ().anchoredPosition;
			scrollController.verticalList.GetComponent<RectTransform> ().anchoredPosition = new Vector3 (scrollPos.x, 0f, scrollPos.z);
	
		}
	}

	/// <summary>
	/// When isQuestionAsked is true, the selected cell stays selected; otherwise the shared
	/// selection is cleared.
	/// </summary>
	public void hidePanel (bool isQuestionAsked = false)
	{
		if (isShowing && !isOpening ()) {
			isShowing = false;
			gameObject.GetComponent<Animator> ().SetTrigger ("Hide");
			if (!isQuestionAsked) {
				QuestionsScrollController.unselectCellOnPanelClosed();
			}
		}
	}

	/// <summary>
	/// Categories whose ID is in categoryIDs are enabled and the rest disabled. The first enabled
	/// one, in the order of categories, is clicked so that it becomes the active panel. If none
	/// match, nothing is clicked.
	/// </summary>
	public void filterCategories (int[] categoryIDs)
	{
		GameObject firstEnabledCategory = null;
		foreach (GameObject category in categories)
		{ 
			int categoryID = category.GetComponent<CategoryButtonController> ().getCategoryID ();
			if (System.Array.IndexOf (categoryIDs, categoryID) >= 0) {
				category.GetComponent<CategoryButtonController> ().enableCategory ();
				if (firstEnabledCategory == null) {
					firstEnabledCategory = category;
				}
			} else {
				category.GetComponent<CategoryButtonController> ().disableCategory ();
			}
		}		
		if (firstEnabledCategory != null) {
			firstEnabledCategory.GetComponent<CategoryButtonController> ().OnClick();
		}
	}

	public void resetAllQuestions () {
		foreach (GameObject category in categories)
		{ 
			category.GetComponent<CategoryButtonController> ().panelToShow.GetComponent<QuestionsScrollController> ().enableAllQuestions();
		}
	}

	public void setEnabledQuestions (int[] questionIDs){
		foreach (GameObject category in categories)
		{ 
			category.GetComponent<CategoryButtonController> ().panelToShow.GetComponent<QuestionsScrollController> ().enableQuestions(questionIDs);
		}
	}

	public void filterCategoriesAndQuestions (int[] categoryIDs, int[] questionIDs)
	{
		StartCoroutine (filterCategoriesAndQuestions_(categoryIDs, questionIDs));
	}

	/// <summary>
	/// Clicking each category activates its panel and waits a frame, so each
	/// QuestionsScrollController runs Start and builds its cells before the questions are filtered
	/// below.
	/// </summary>
	IEnumerator filterCategoriesAndQuestions_ (int[] categoryIDs, int[] questionIDs) {

		foreach (GameObject category in categories) {
			category.GetComponent<CategoryButtonController> ().OnClick ();
			yield return null;
		}
		filterCategories (categoryIDs);
		// A null questionIDs enables every question; otherwise only the listed IDs stay enabled.
		if (questionIDs == null) {
			resetAllQuestions ();
		} else {
			setEnabledQuestions (questionIDs);
		}
	}

	/// <summary>
	/// Unsubscribes from both static events so they do not keep calling a destroyed panel.
	/// </summary>
	void OnDestroy(){
		CategoryButtonController.OnClickEvent -= updatePanel;
		AskQuestionButtonController.OnClickEvent -= showPanel;
	}

	/// <summary>
	/// Clears the flag without playing any animation.
	/// </summary>
	public void closeCheck(){
		if (isShowing) {
			isShowing = false;
		}
	}
}
