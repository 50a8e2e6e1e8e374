/*
 * Runs the bookshelf browsing scene. Start applies the chosen store background, fills the shelf
 * with all 66 books through a LevelObjectiveData, and subscribes to the static UIBook click event.
 * A click loads that book into the summary popup and shows it. When
 * GameConstants.ShowBookshelfDataGUI is set, OnGUI also draws an info panel through GUICallback
 * until the helper reports Hide. OnDestroy removes the static subscription, so a click after this
 * scene is gone does not reach this instance.
 */
using System;
using UnityEngine;

public class BookSummaryShelfController : MonoBehaviour
{
    public GameObject ShelvesContainer;
    public GameObject BookSummaryPopup;
	public GameObject GameBackground;
	
    private ShelfDynamicBookScript _shelfScript;
    private Action<int, Sprite> GUICallback;
    GUIHelper bookInfoGUI;

    private UIBook _book;
    
	void Awake()
    {
        bookInfoGUI = gameObject.GetComponent<GUIHelper>();
    }

	void Start ()
    {
        _shelfScript =  ShelvesContainer.GetComponent<ShelfDynamicBookScript>();
        BookSummaryPopup.SetActive(true);
        applySelectedBackground();
        UIBook.onBookClickedCallback += onBookSelected;
        BookSummaryPopup.GetComponent<SummaryContentController>().prepareForBookSummaryMode();
        
        // Order in which books go onto the shelf. It holds 66 IDs, and each of 1 to 66 appears
        // once.
        int[] allBooks = {33,38,55,28,1,37,8,9,10,11,42,43,40,44,45,21,46,12,47,13,48,4,56,58,14,49,22,60,59,61,23,15,50,62,51,39,34,24,57,16,52,25,26,17,18,53,5,6,54,27,19,29,64,30,2,41,20,63,3,65,35,36,32,66,31,7};
        LevelObjectiveData lodata = new LevelObjectiveData(0, 0, -1, 13, 66, new StarTargetData[0], new int[0], allBooks, -1f, true, 1, null, -1, null, null);
        _shelfScript.Initialize(lodata, false, false);
        _shelfScript.prepareForBookShelfMode();
	}

    void Update ()
    {  
    }

    protected void applySelectedBackground()
    {
        AllStoreItemsData.BACKGROUND[] arrayOfBackgrounds = (AllStoreItemsData.BACKGROUND[])System.Enum.GetValues(typeof(AllStoreItemsData.BACKGROUND));
		// Background IDs are 1-based. ID 1 maps to the first enum value, and 0 or an ID past the
		// enum count would throw IndexOutOfRangeException.
		AllStoreItemsData.BACKGROUND selectedBackground = arrayOfBackgrounds[StoreState.Instance.GetSelectedBackgroundID()-1];
        Sprite backgroundSprite = GameObject.FindGameObjectWithTag(GameConstants.TAG_RESOURCE_LOADER).GetComponent<ResourceLoader>().getBackgroundSpriteFromType(selectedBackground);
		// If the loader returns no sprite, the scene's default background stays.
		if (backgroundSprite != null)
			GameBackground.GetComponent<SpriteRenderer>().sprite = backgroundSprite;
    }

    private void onBookSelected(GameObject book)
    {
        // Kept so that OnGUI can read the book's ID and sprite on later frames.
        _book = book.GetComponent<UIBook>();
        
        int bookID = book.GetComponent<UIBook>().BookID;
        BookSummaryPopup.GetComponent<SummaryContentController>().bookIdToShow = bookID;
        BookSummaryPopup.GetComponent<SummaryContentController>().setContent();
        BookSummaryPopup.GetComponent<PopupScreensController>().showScreen();
        print("Show book summary for " + book.GetComponent<UIBook>().BookID);

        if (GameConstants.ShowBookshelfDataGUI)
        {
            bookInfoGUI.displayGUIBook();
            // Setting the callback is what makes OnGUI start drawing the panel.
            GUICallback = displayBookInfo;
        }
    }
    void OnGUI()
    {
        if (GUICallback != null)
        {
            // OnGUI can run several times per frame, so the panel is redrawn on every pass while
            // the callback is set.
            GUICallback(_book.BookID, _book.getBookSprite());
        }
    }
    void displayBookInfo(int bookID, Sprite bookSp)
    {
        bool show = bookInfoGUI.GUI_DisplayBookInfo(bookID, bookSp, _shelfScript);
        // The helper returns false once Hide is pressed, and clearing the callback then stops
        // further drawing.
        if (!show) //only make it null if the "Hide" is clicked
            GUICallback = null;
    }

    void OnDestroy()
    {
        UIBook.onBookClickedCallback -= onBookSelected;
    }
}
