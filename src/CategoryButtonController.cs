/*
 * Button for one question category. It maps its CATEGORY value to a fixed entry in
 * AllCategoriesData.allCategories and raises a static click event that QuestionsPanelController
 * listens to. It swaps among active, inactive and disabled sprites. Because the event is static,
 * it is shared by every instance, and destroying any one button clears all of its subscribers.
 */
using UnityEngine;
using UnityEngine.UI;

public class CategoryButtonController : BaseMonoBehavior {

	public Sprite activeImage, inactiveImage, disabledImage;
	public GameObject panelToShow;
	public GameConstants.CATEGORY type;

	private CategoryData categoryData;

	public delegate void ButtonClickHandler(CategoryButtonController clickedButton);
	
	public static event ButtonClickHandler OnClickEvent;

	void Awake(){
		assignCategoryData ();
	}
	
	/// <summary>
	/// The index mapping is COLOR 0, FACTS 1, LOCATION 2, PLOT 3 and TITLE 4; any other value
	/// leaves categoryData unset.
	/// </summary>
	private void assignCategoryData(){
		print ("assign category data");
		switch (type) {
		case GameConstants.CATEGORY.COLOR:
			categoryData = AllCategoriesData.allCategories[0];
			break;
		case GameConstants.CATEGORY.FACTS:
			categoryData = AllCategoriesData.allCategories[1];
			break;
		case GameConstants.CATEGORY.LOCATION:
			categoryData = AllCategoriesData.allCategories[2];
			break;
		case GameConstants.CATEGORY.PLOT:
			categoryData = AllCategoriesData.allCategories[3];
			break;
		case GameConstants.CATEGORY.TITLE:
			categoryData = AllCategoriesData.allCategories[4];
			break;
		}
		print ("assign category data");
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	} 

	/// <summary>
	/// The event fires before this button takes the active sprite; the panel's handler calls
	/// LostFocus on the previously active button.
	/// </summary>
	public void OnClick () {
		if(OnClickEvent != null) {
			OnClickEvent(this);
		}
		GetComponent<Image>().sprite = activeImage;
	}

	/// <summary>
	/// A disabled button keeps its disabled sprite instead of turning inactive.
	/// </summary>
	public void LostFocus () {
		if (GetComponent<Image>().sprite != disabledImage)
			GetComponent<Image>().sprite = inactiveImage;
	}

	/// <summary>
	/// Assigns the data on demand if this is called before Awake has run.
	/// </summary>
	public int getCategoryID(){
		if (categoryData == null) {
			assignCategoryData();
		}
		return categoryData.ID;
	}

	public CategoryData getCategoryData(){
		return categoryData;
	}

	public void disableCategory(){
		GetComponent<Button> ().enabled = false;
		GetComponent<Image> ().sprite = disabledImage;
	}

	public void enableCategory(){
		GetComponent<Button> ().enabled = true;
		GetComponent<Image> ().sprite = inactiveImage;
	}

	/// <summary>
	/// Setting the event to null drops every subscriber, not only this button's.
	/// </summary>
	void OnDestroy(){
		OnClickEvent = null;
	}
}
