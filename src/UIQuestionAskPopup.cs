/*
 * Yes/no question popup with an optional countdown. Initialize sets the text and, for a positive
 * timeLimit in seconds, the timer. startTicking must then be called for Update to count down. The
 * countdown holds while the game is paused and stops once an answer is given. When half a second
 * or less remains, the yes and no callbacks are cleared and isTimeUP turns true, so a late press
 * only disables its button.
 */
using UnityEngine;

public class UIQuestionAskPopup: BasePopup {
  public GameObject questionNumberText;
  public GameObject questionText;
  public GameObject timerText;
  public GameObject buttonYes;
  public GameObject buttonNo;
  /// <summary>
  /// -1 means no timer; Update counts down only while this is 0 or more.
  /// </summary>
  private float _timeLeft = -1;
  private bool _timeUp = false;
  private bool _isTicking = false;
  private bool _answered = false;

  public System.Action onYesCallback; //delegates
  public System.Action onNoCallback; //delegates
  public System.Action onHelpCallback; //delegates
  
  public void Initialize (QuestionData data, int questionNumber, int timeLimit = -1) {
    questionNumberText.GetComponent <UnityEngine.UI.Text>().text = "Question No: " + questionNumber;
    questionText.GetComponent<UnityEngine.UI.Text> ().text = data.Text;
    if (timeLimit > 0) {
      _timeLeft = timeLimit;
      // For example, a timeLimit of 95 shows "Time Left: 01:35".
      int timeInMin = timeLimit / 60;
      int timeInSec = timeLimit % 60;
      string text = string.Format ("Time Left: {0:00}:{1:00}", timeInMin, timeInSec);
      timerText.GetComponent <UnityEngine.UI.Text>().text = text;
    } else {
      timerText.GetComponent <UnityEngine.UI.Text>().text = string.Empty;
      // move up text field if no timer
      RectTransform t = questionText.GetComponent<RectTransform> ();
      // Without a timer, the question text box is made 500 units tall to use the freed space.
      t.sizeDelta = new Vector2(t.sizeDelta.x, 500);
    }
  }
  
  public override void showPopup () {
    base.showPopup();
    buttonYes.GetComponent <UnityEngine.UI.Button>().enabled = true;
    buttonNo.GetComponent <UnityEngine.UI.Button>().enabled = true;
  }

  public override void hidePopup () {
    base.hidePopup();
  }

  public void onYesPressed() {
    if (onYesCallback != null) {
      onYesCallback ();
    }
    // Each callback fires at most once, because clearing it makes a repeat press do nothing.
    onYesCallback = null;
    buttonYes.GetComponent <UnityEngine.UI.Button>().interactable = false;
    _answered = true;
  }

  public void onNoPressed() {
    if (onNoCallback != null) {
      onNoCallback ();
    }
    onNoCallback = null;
    buttonNo.GetComponent <UnityEngine.UI.Button>().interactable = false;
    _answered = true;
  }

  public void onHelpPressed() {
    if (onHelpCallback != null) {
      onHelpCallback ();
    }
  }

  void OnDestroy () {
    onYesCallback = null;
    onNoCallback = null;
    onHelpCallback = null;
  }

  //ON TIMER TICKED
  void Update() {
    if(_timeLeft >= 0 && _isTicking && _answered == false) {
		if( GameState.Instance.IsGamePaused ) {
			return;
		}

      _timeLeft -= Time.deltaTime;
      // The cast truncates, so 59.7 seconds left shows 00:59.
      int timeInMin = ((int)_timeLeft) / 60;
      int timeInSec = ((int)_timeLeft) % 60;
      // Once time reaches zero the label is no longer updated and keeps its last value.
      if (_timeLeft > 0) {
        string text = string.Format ("Time Left: {0:00}:{1:00}", timeInMin, timeInSec);
        timerText.GetComponent <UnityEngine.UI.Text>().text = text;
      }
      
      // Time runs out at 0.5 seconds rather than 0; by then the display already reads 00:00, which
      // it shows from below 1 second.
      if (_timeLeft <= 0.5f) {
        _timeUp = true;
        onYesCallback = null;
        onNoCallback = null;
      }
    }
  }

  // Start and Stop Countdown timer
  public void startTicking () {
    // Ticking is refused when no timer was set, so Update never counts down an untimed question.
    if (_timeLeft > 0) {
      _isTicking = true;
    }
  }

  public void stopTicking () {
    _isTicking = false;
  }

  public bool isTimeUP () {
    return _timeUp;
  }

  public bool isAnswered () {
    return _answered;
  }
}
