/*
 * Title screen that enables the Librarian Mode button according to the game's lock state. It
 * spawns the paid-version popup on request and replays its children's entry animations whenever
 * the screen is shown.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class TitleScreenScript : BaseScreen {

	public GameObject[] allChildren;
	public GameObject librarianModeIcon;
	
	public GameObject paidVersionPopupPrefab;
	
	// Use this for initialization
	void Start () {
		if (GameState.Instance.isLibrarianModeLocked) {
			// lock the Librarian Mode
			librarianModeIcon.GetComponent<Button> ().interactable = false;
		} else {
			// unlock the Librarian Mode
			librarianModeIcon.GetComponent<Button> ().interactable = true;
		}
	}
	
	public void showPaidVersionPopup() {
		StartCoroutine (showPaidVersionPopupAsync ());
	}

	IEnumerator showPaidVersionPopupAsync () {
		GameObject paidVersionPopup = Instantiate (paidVersionPopupPrefab) as GameObject;
		paidVersionPopup.transform.localScale = Vector3.one;
		
		// Waiting for the end of the frame lets the new popup initialise before its script is
		// configured and shown.
		yield return new WaitForEndOfFrame ();
		
		UIPaidVersionPopup popupScript = paidVersionPopup.GetComponent <UIPaidVersionPopup> ();
		popupScript.placeOverlay = true;
		popupScript.showPopup ();
	}
		
	public override void showScreen () {
		base.showScreen ();
		
		animate ();
	}
	
	public override void hideScreen () {
		base.hideScreen ();
	}
	
	void animate () {
		// to make all children animate on screen loading
		foreach (GameObject child in allChildren) {
			CanvasObjectBasicAnim childAnimScript = child.GetComponent <CanvasObjectBasicAnim>();
			// Children without a CanvasObjectBasicAnim are skipped, so allChildren may hold static
			// objects.
			if (childAnimScript) {
				childAnimScript.repeatAnimation ();
			}
		}
	}
}
