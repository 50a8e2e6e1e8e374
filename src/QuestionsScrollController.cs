/*
 * Builds the question list for one category. On Start, it finds the category whose Title equals
 * categoryTitle, creates one cell per question with that category's ID, and wires each cell to the
 * shared static callback and to its own selection handler. The selected cell is stored in a static
 * field shared by all lists, so selecting a cell in one category unselects the one in another. The
 * enable and disable methods act only on cells built in Start.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;
using UnityEngine.UI;

public class QuestionsScrollController : BaseMonoBehavior
{

	/// <summary>
	/// Cells pick this up only if it is set before this component's Start runs; cells built earlier
	/// never receive it.
	/// </summary>
	public static QuestionCellController.OnQuestionSelected onQuestionSelectedCallback = null;


	public string categoryTitle;
	private CategoryData _categoryTitle;
	public GameObject cellPrefab;
	public VerticalLayoutGroup verticalList;
	private static GameObject lastSelectedCell;
	private List<GameObject> allCells = new List<GameObject>();


	// Use this for initialization
	void Start ()
	{

		CategoryData categoryData = Array.Find (AllCategoriesData.allCategories, 
		                                        delegate(CategoryData category) {
			return category.Title == categoryTitle;
		});
		IEnumerable<QuestionData> categoryQuestions = AllQuestionsData.allQuestions.Where (question => question.CategoryID == categoryData.ID);

		foreach (QuestionData question in categoryQuestions) {
			GameObject cell = (GameObject) Instantiate(cellPrefab);
			cell.GetComponent<QuestionCellController>().data = question;
			cell.transform.SetParent(verticalList.transform);
			cell.transform.localScale = Vector3.one;
			if(onQuestionSelectedCallback != null) {
				cell.GetComponent<QuestionCellController>().onQuestionSelectedCallback += onQuestionSelectedCallback;
			}
			// Delegates run in the order they were added, so the shared callback runs before
			// onCellSelected.
			cell.GetComponent<QuestionCellController>().onQuestionSelectedCallback += onCellSelected;
			allCells.Add(cell);
		}
	}

	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// Selecting the already selected cell does nothing. Otherwise the new cell turns red and the
	/// previous one goes back to the normal color.
	/// </summary>
	void onCellSelected(QuestionData data, GameObject cell) {
		if (lastSelectedCell == cell) return;

		cell.GetComponent<QuestionCellController> ().onCellSelected ();
		if (lastSelectedCell != null)
			lastSelectedCell.GetComponent<QuestionCellController> ().onCellUnSelected ();

		lastSelectedCell = cell;
	}

	public static void unselectCellOnPanelClosed(){
		if (lastSelectedCell != null) {
			lastSelectedCell.GetComponent<QuestionCellController>().onCellUnSelected();
			lastSelectedCell = null;
		}
	}

	public void enableAllQuestions () {
		foreach (GameObject cell in allCells){
			cell.GetComponent<QuestionCellController>().enableQuestion();
		}
	}

	/// <summary>
	/// Cells whose ID is not in questionIDs are disabled.
	/// </summary>
	public void enableQuestions (int[] questionIDs) {
		foreach (GameObject cell in allCells){
			int iD = cell.GetComponent<QuestionCellController>().data.ID;
			if (questionIDs.Contains(iD)) {
				cell.GetComponent<QuestionCellController>().enableQuestion();
			} else {
				cell.GetComponent<QuestionCellController>().disableQuestion();
			}
		}
	}

	/// <summary>
	/// The asked question is disabled and the selection cleared, so a later unselect cannot reset
	/// its color back to the normal one.
	/// </summary>
	public static void onQuesionAsked(){
		if (lastSelectedCell != null) {
			lastSelectedCell.GetComponent<QuestionCellController>().disableQuestion();
		}
		lastSelectedCell = null;
	}

}
