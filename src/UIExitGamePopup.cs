/*
 * Confirmation popup that pauses the game while it is shown. Yes either moves the game screen on
 * to the next level or exits the app, depending on isGameScreen.
 */
using UnityEngine;

public class UIExitGamePopup: BasePopup {
  public bool isGameScreen = false;
  /// <summary>
  /// Static, so all instances share it: while one popup is showing, another cannot open or pause
  /// the game again.
  /// </summary>
  private static bool isShowing = false;

  public void onYes() {
    if (isGameScreen) {
      // Call Game Screen with the next level
      Camera.main.GetComponent<ScreenManager>().displayGameScreenNextLevel();
    } else {
      Camera.main.GetComponent<ScreenManager>().exitApplication();
    }
    hidePopup();
  }
  public void onNo() {
    hidePopup();
  }

  public override void showPopup () {
    if (!isShowing) {
      base.showPopup();
      GameState.Instance.PauseGame();
      isShowing = true;
    }
  }

  public override void hidePopup () {
    base.hidePopup();
    GameState.Instance.ResumeGame();
    isShowing = false;
  }
}
