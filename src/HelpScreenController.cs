/*
 * Pages through a list of help panels inside a popup using next and previous buttons. Showing or
 * hiding the popup pauses or resumes the game through GameState. Initialise must run before any
 * paging: it puts the first panel in view and the others one width to the right. Each page turn
 * slides the outgoing and incoming panels with coroutines. After the animation time, it snaps both
 * panels to exact positions and refreshes the buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class HelpScreenController : MonoBehaviour {

    public List<GameObject> helpscreens;
    private const float ANIM_DURATION = 0.5f;
    private const int SHOW_VALUE_X = 0;
    /// <summary>
    /// Horizontal offsets in local units that a panel slides by when leaving left or right; the
    /// snap after each turn also uses them as resting positions.
    /// </summary>
    private const int LEFT_VALUE_X = -657;
    private const int RIGHT_VALUE_X = 657;
    public GameObject nextButton;
    public GameObject previousButton;
    public GameObject screensContainer;

    private int currentIndex ;

    void Awake() {
        gameObject.GetComponent<PopupScreensController>().onShowScreen = GameState.Instance.PauseGame;
        gameObject.GetComponent<PopupScreensController>().onHideScreen = GameState.Instance.ResumeGame;
    }
    void Start () {
	
	}



    // initialise help screens positions 
    public void Initialise () {
        for (int i = 0 ; i < helpscreens.Count; i ++) {
            RectTransform rectTrans = helpscreens[i].GetComponent<RectTransform>();
            rectTrans.anchoredPosition = new Vector2(0, 0);
        } 
        // Each later panel sits one of its own widths right of the view, not stacked further out,
        // because all panels were just reset to zero.
        for (int i = 1 ; i < helpscreens.Count; i ++) {
            RectTransform rectTrans = helpscreens[i].GetComponent<RectTransform>();
            rectTrans.anchoredPosition = new Vector3(rectTrans.anchoredPosition.x + rectTrans.rect.width, rectTrans.anchoredPosition.y, 0);
        }

        currentIndex = 0;
        updateButtons();
    }

    /// <summary>
    /// Slides the current panel out to the left and the next one in, then increments currentIndex.
    /// On the last panel updateButtons has already disabled next, so currentIndex stays inside the
    /// list for disableNextButton.
    /// </summary>
    public void moveToNextScreen() {


         StartCoroutine(moveScreen(Direction.LEFT, currentIndex, ANIM_DURATION));
         currentIndex++;
        if (currentIndex < helpscreens.Count) {
            StartCoroutine(moveScreen(Direction.LEFT, currentIndex, ANIM_DURATION));
        }

      StartCoroutine(disableNextButton());
    }

    public void moveToPreviousScreen() {

        StartCoroutine(moveScreen(Direction.RIGHT, currentIndex, ANIM_DURATION));
        currentIndex--;
        if (currentIndex >= 0) {
            StartCoroutine(moveScreen(Direction.RIGHT, currentIndex, ANIM_DURATION));
        }

        StartCoroutine(disablePreviousButton());
    }

    private enum Direction {LEFT, RIGHT}






    // Animate screens
    IEnumerator moveScreen (Direction direction, int screenIndex, float time) {
        float elapsedTime = 0;
        
        RectTransform rectTransform = helpscreens[screenIndex].GetComponent<RectTransform>();
        Vector3 startPosition = rectTransform.position;
        // endPosition is replaced in both branches below. TransformPoint turns the offset into a
        // world point relative to the panel's own position, so each slide moves one offset from
        // wherever the panel currently is.
        Vector3 endPosition = rectTransform.transform.TransformPoint(new Vector3(rectTransform.position.x + rectTransform.rect.width, 0, 0));
        Vector3 velocity = new Vector3(0.01f, 0,0);
        
        if (direction == Direction.LEFT) {
            endPosition = rectTransform.transform.TransformPoint(new Vector3(LEFT_VALUE_X, 0, 0));
        }
        else if(direction == Direction.RIGHT) {
            endPosition = rectTransform.transform.TransformPoint(new Vector3(RIGHT_VALUE_X, 0, 0));
        }
        // The loop ends once elapsed time reaches the duration without placing the panel exactly
        // at endPosition; the snap in the button coroutines completes the move.
        while (elapsedTime < time) {

         
              helpscreens[screenIndex].transform.position = Vector3.Lerp(startPosition, endPosition, (elapsedTime / time));
              elapsedTime += Time.deltaTime;
              yield return new WaitForEndOfFrame();
        }
    }


    // buttons enabling,disbaling 
    private void updateButtons()  {


        if (currentIndex == 0) {
            previousButton.GetComponent<Button>().interactable = false;
        } else {
            previousButton.GetComponent<Button>().interactable = true;
        }

        if (currentIndex < helpscreens.Count - 1) {
              nextButton.GetComponent<Button>().interactable = true;
        } else {
            nextButton.GetComponent<Button>().interactable = false;
        }

    }

    // disables buttons till the screens finish animation
	IEnumerator disableNextButton() {
        // Blocks a second click until the slide ends. It then parks the previous panel to the left
        // and the current one in view, and updateButtons disables next again on the last panel.
        nextButton.GetComponent<Button>().interactable = false;
		yield return new WaitForSeconds(ANIM_DURATION);
        nextButton.GetComponent<Button>().interactable = true;
        if (currentIndex != 0)
        {
            helpscreens[currentIndex - 1].GetComponent<RectTransform>().localPosition = new Vector2(LEFT_VALUE_X, SHOW_VALUE_X);
        }
        helpscreens[currentIndex].GetComponent<RectTransform>().localPosition = new Vector2(SHOW_VALUE_X, SHOW_VALUE_X);
        updateButtons();  
	} 

    //disables buttons till the screens finish animation
    IEnumerator disablePreviousButton() {
        previousButton.GetComponent<Button>().interactable = false;
		yield return new WaitForSeconds(ANIM_DURATION);
        previousButton.GetComponent<Button>().interactable = true;
        // Mirrors disableNextButton: the panel just left is parked to the right unless the current
        // one is the last.
        if (currentIndex != helpscreens.Count - 1)
        {
            helpscreens[currentIndex + 1].GetComponent<RectTransform>().localPosition = new Vector2(RIGHT_VALUE_X, SHOW_VALUE_X);
        }
        helpscreens[currentIndex].GetComponent<RectTransform>().localPosition = new Vector2(SHOW_VALUE_X, SHOW_VALUE_X);
        updateButtons();
	} 





}
