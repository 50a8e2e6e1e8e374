/*
 * One question row. It shows its QuestionData text and raises onQuestionSelectedCallback with its
 * data and its own GameObject when clicked. It recolors its text for the normal, selected and
 * disabled states. data must be assigned before Start runs, as QuestionsScrollController does
 * right after instantiating the cell.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuestionCellController : BaseMonoBehavior
{
	public delegate void OnQuestionSelected(QuestionData question, GameObject cell);
	public event OnQuestionSelected onQuestionSelectedCallback;

	private static Color origColor = new Color (80f / 255f, 40f / 255f, 15f / 255f, 1.0f);
	private static Color selectedColor = new Color (1f, 0f, 0f, 1.0f);
	private static Color disabledColor = new Color (210f / 255f, 185f / 255f, 170f / 255f, 1.0f);

	public QuestionData data;

	// Use this for initialization
	void Start ()
	{
		transform.GetComponent<Text> ().text = data.Text;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void OnClick ()
	{
		Debug.Log ("CLICK FROM QUESTION CELL CONTROLLER: ON QUESTION: " + data.Text);
		if(onQuestionSelectedCallback!= null) {
			onQuestionSelectedCallback(data, this.gameObject);
		}

	}

	/// <summary>
	/// Disabling the Button component stops clicks, while the text color shows the state.
	/// </summary>
	public void disableQuestion(){
		GetComponent<Button> ().enabled = false;
		GetComponent<Text> ().color = disabledColor;
	}

	public void enableQuestion(){
		GetComponent<Button> ().enabled = true;
		GetComponent<Text> ().color = origColor;
	}

	public void onCellSelected() {
		GetComponent<Text> ().color = selectedColor;
	}

	public void onCellUnSelected() {
		GetComponent<Text> ().color = origColor;
	}

	/// <summary>
	/// Drops every handler added by QuestionsScrollController.
	/// </summary>
	void OnDestroy(){
		onQuestionSelectedCallback = null;
	}
}
