/*
 * Popup telling the player to hide a bookworm, naming which one when the level has more than one.
 * The OK button is enabled only while the popup is shown. Pressing it hides the popup, then calls
 * onOKCallback once and clears it.
 */
using UnityEngine;

public class UIHideBookwormPopup: BasePopup {
  public GameObject buttonOK;
  public GameObject hideMessageText;

  public delegate void OnOKPressed();
  public event OnOKPressed onOKCallback;
  
  public void Initialize (LevelObjectiveData data, int whichBookworm) {
    string key = string.Empty;
    switch (whichBookworm) {
      case 1:
      key = "first";
      break;
      case 2:
      key = "second";
      break;
      case 3:
      key = "third";
      break;
      case 4:
      key = "fourth";
      break;
      case 5:
      key = "fifth";
      break;
    }
    // A whichBookworm outside 1 to 5 leaves key empty, which would give "Hide  bookworm in book"
    // when more than one bookworm is set.
    if (data.BookwormCount > 1) {
      hideMessageText.GetComponent<UnityEngine.UI.Text>().text = string.Format("Hide {0} bookworm in book", key);
    } else {
      hideMessageText.GetComponent<UnityEngine.UI.Text>().text = "Hide bookworm in book";
    }
  }

  public override void showPopup () {
    base.showPopup();
    buttonOK.GetComponent <UnityEngine.UI.Button>().enabled = true;
  }

  public override void hidePopup () {
    buttonOK.GetComponent <UnityEngine.UI.Button>().enabled = false;
    base.hidePopup();
  }

  public void onOKpressed() {
    // Exit this popup and start the level
    hidePopup();
    if (onOKCallback != null) {
      onOKCallback();
    }
    onOKCallback = null;
  }

  void OnDestroy () {
    onOKCallback = null;
  }
}
