/*
 * Fills the book summary popup. setContent shows the single book in bookIdToShow.
 * setContentWithBookIds does the same for one ID, but for more than one it switches to the
 * multiple canvas, destroys earlier entries and instantiates one prefab entry per book. The two
 * prepare methods set the popup up for librarian mode or bookshelf mode. Guess clicks are reported
 * through the static onBookGuessedCallback, which OnDestroy clears.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;

using UnityEngine.SceneManagement;

public class SummaryContentController : MonoBehaviour {

    /// <summary>
    /// Static, so a listener can subscribe without holding this popup. OnDestroy sets it to null,
    /// so listeners must subscribe again once a new popup exists.
    /// </summary>
    public delegate void OnBookGuessed( int bookId );
    public static OnBookGuessed onBookGuessedCallback;

	public int bookIdToShow;
	public Text titleTextBox;
	public Text summaryTextBox;
	public Text authorTextBox;
	public Text publishedYearTextBox;
	public Text GenreTextBox;
	public Image symbolImage;
	public Image typeImage;
	public GameObject dummyFontObject;
    public GameObject guessButton;
    public GameObject questionTextBox;
    public Canvas singleBookSummaryCanvas;
    public GameObject singleContentContainer;
    public Canvas multipleBookSummaryCanvas;
    public GameObject multipleContentContainer;
    public GameObject summaryContentPrefab;
    public GameObject scrollRect;
    public GameObject buyButton;

    /// <summary>
    /// Entries created by setContentWithBookIds, kept so the next multi-book call can destroy them
    /// before building new ones.
    /// </summary>
    public ArrayList instantiatedContent;

	void Awake()
	{
		print ("awake from librarian");
	}

	void Start()
	{
    }

    public void setContent()
    {
        // Checked because multipleBookSummaryCanvas may be unassigned. The single canvas has no
        // such check and must always be set.
        if(multipleBookSummaryCanvas)
            multipleBookSummaryCanvas.gameObject.SetActive(false);

        singleBookSummaryCanvas.gameObject.SetActive(true);

        int bookId = bookIdToShow;

        SummaryContent summaryContent = new SummaryContent(bookId);

		titleTextBox.text = summaryContent.Title;
		titleTextBox.GetComponent<Text>().font = summaryContent.FontName;
		// Font sizes are stored per book, 1-based like the IDs.
		titleTextBox.GetComponent<Text>().fontSize = AllSummaryData.allFontSizes[bookId-1];
		summaryTextBox.text = summaryContent.Summary;
		authorTextBox.text = summaryContent.Author;
		symbolImage.sprite = summaryContent.Symbol;
		typeImage.sprite = summaryContent.Type;
		publishedYearTextBox.text = summaryContent.PublishedYear;
		GenreTextBox.text = summaryContent.Genre;

        // Resets the scroll content to its anchored origin, so each newly shown book starts at the
        // top.
        singleContentContainer.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 0f);
    }

    public void setContentWithBookIds( int[] bookIds )
    {
        // Only a length of exactly one goes to the single view. An empty array takes the other
        // branch, which clears the old entries and shows an empty multiple canvas.
        if (bookIds.Length == 1)
        {
            bookIdToShow = bookIds[0];
            setContent();
        }
        else
        {
            multipleContentContainer.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 0f);

            multipleBookSummaryCanvas.gameObject.SetActive(true);
            singleBookSummaryCanvas.gameObject.SetActive(false);

            if (instantiatedContent == null)
                instantiatedContent = new ArrayList();
            
            // Only the GameObjects are destroyed here.
            foreach (GameObject obj in instantiatedContent ) {
                Destroy(obj);
            }

            // Entries are added to the container in the same order as bookIds.
            foreach (int bookId in bookIds)
            {
                SummaryContent summaryContent = new SummaryContent(bookId);

                GameObject newObj = (GameObject)GameObject.Instantiate(summaryContentPrefab);
                //0.01 is meant for the ui scale
                newObj.GetComponent<RectTransform>().localScale = new Vector3( 0.01f, 0.01f, 0.01f );
                SummaryContentObjectController controller = newObj.GetComponent<SummaryContentObjectController>();
                controller.title.text = summaryContent.Title;
                controller.title.font = summaryContent.FontName;
                controller.title.fontSize = AllSummaryData.allFontSizes[bookId-1];
                controller.symbol.sprite = summaryContent.Symbol;
                controller.summary.text = summaryContent.Summary;
                controller.author.text = summaryContent.Author;
                controller.type.sprite = summaryContent.Type;
                controller.publishedYear.text = summaryContent.PublishedYear;
                controller.genre.text = summaryContent.Genre;

                newObj.transform.parent = multipleContentContainer.transform;
                
                instantiatedContent.Add( newObj );
           }
        }
    }

    /// <summary>
    /// Reports the book currently shown before hiding. The PopupScreensController on this same
    /// object does the hiding.
    /// </summary>
    public void onGuessButtonClicked()
    {
        if (onBookGuessedCallback != null)
        {
            onBookGuessedCallback(bookIdToShow);
        }

        gameObject.GetComponent<PopupScreensController>().hideScreen();
    }

	/// <summary>
	/// Librarian mode hides the guess button and the question, and moves the sprite and both
	/// canvases to the default sorting layer. It gives the multiple canvas sorting order 1, and
	/// makes the scroll area 1000 units tall.
	/// </summary>
	public void prepareForLibrarianMode()
	{
		guessButton.SetActive (false);
        questionTextBox.SetActive(false);

        gameObject.GetComponent<SpriteRenderer>().sortingLayerName = GameConstants.SORTING_LAYER_DEFAULT;
		singleBookSummaryCanvas.sortingLayerName = GameConstants.SORTING_LAYER_DEFAULT;
		multipleBookSummaryCanvas.sortingLayerName = GameConstants.SORTING_LAYER_DEFAULT;
		multipleBookSummaryCanvas.sortingOrder = 1;
		
		RectTransform scrollRectTransform = scrollRect.GetComponent<RectTransform>();
		scrollRectTransform.sizeDelta = new Vector2( scrollRectTransform.sizeDelta.x, 1000f );
	}

    /// <summary>
    /// Bookshelf mode. The buy button's listeners are removed first, so calling this again does not
    /// stack duplicate handlers.
    /// </summary>
    public void prepareForBookSummaryMode()
    {
        guessButton.SetActive(false);
        buyButton.SetActive(true);
        questionTextBox.GetComponent<Text>().text = "Do you want to buy the book?";
        Button.ButtonClickedEvent theEventVariable = buyButton.GetComponent<Button>().onClick;
        theEventVariable.RemoveAllListeners();
        // The lambda reads bookIdToShow when the button is clicked, so the store page that opens
        // is for whichever book is shown at that moment.
        theEventVariable.AddListener(() => 
        {
            Application.OpenURL("http://bookstore.example/digital/books.php?bookid="+bookIdToShow);
        });
    }

    /// <summary>
    /// Clears the static callback so that it holds no listeners after this popup is gone.
    /// </summary>
    void OnDestroy()
    {
        onBookGuessedCallback = null;
    }
}
