/*
 * Popup showing the level number and objective before play. Pressing Play hides it, then calls
 * onPlayCallback once and clears it, so a later showing needs a new handler.
 */
using UnityEngine;

public class UIObjectivePopup: BasePopup {
  public GameObject levelText;
  public GameObject objectiveText;
  public GameObject buttonPlay;
  private float time;

  public delegate void OnPlayPressed();
  public event OnPlayPressed onPlayCallback;
  
  public void Initialize (LevelObjectiveData data) {
    levelText.GetComponent <UnityEngine.UI.Text>().text = "Level " + data.ID;
    objectiveText.GetComponent<UnityEngine.UI.Text> ().text = data.Objective;
  }

  public override void showPopup () {
    time = Time.time;
    print("show objective popup: " + time);
    base.showPopup();
    buttonPlay.GetComponent <UnityEngine.UI.Button>().enabled = true;
  }

  public override void hidePopup () {
    // Turns the start time saved in showPopup into the seconds the popup stayed open; this value
    // is only printed to the log.
    time = Time.time - time;
    print("hide objective popup:" + time);
    buttonPlay.GetComponent <UnityEngine.UI.Button>().enabled = false;
    base.hidePopup();
  }

  public void onPlayPressed() {
    // Exit this popup and start the level
    hidePopup();
    if (onPlayCallback != null) {
      onPlayCallback();
    }
    onPlayCallback = null;
  }

  void OnDestroy () {
    onPlayCallback = null;
  }

  public void setObjectiveText(string objective) {
    objectiveText.GetComponent <UnityEngine.UI.Text>().text = objective;
  }
}
