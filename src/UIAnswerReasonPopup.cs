/*
 * Popup that shows a reason text and reports its OK press once to whoever subscribed. The OK
 * button is enabled only while the popup is shown. The callback is cleared after it fires and when
 * the popup is destroyed, so each showing needs a fresh subscription.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIAnswerReasonPopup : BasePopup {

	public delegate void OnOKPressed();
	public event OnOKPressed onOKCallback;

	public GameObject buttonOK;
	public GameObject reasonText;
	
	public void Initialize(string reason){
		reasonText.GetComponent<Text> ().text = reason;
	}

	public override void showPopup ()
	{
		base.showPopup ();
		buttonOK.GetComponent<Button> ().enabled = true;
	}

	public override void hidePopup ()
	{
		// Disabled before the base hide runs, so a press cannot get through while the popup is
		// hiding.
		buttonOK.GetComponent<Button> ().enabled = false;
		base.hidePopup ();
	}

	public void onOKpressed(){
		// Hides first and then notifies, so the callback runs with the popup already hidden.
		this.hidePopup ();
		if (onOKCallback != null) {
			onOKCallback ();
		}
		onOKCallback = null;
	}

	void OnDestroy(){
		onOKCallback = null;
	}
}
