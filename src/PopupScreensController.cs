/*
 * Shows and hides a popup screen through Animator triggers, optionally with an input-blocking
 * overlay behind it. Showing tries to place a dedicated overlay. If none is returned, it falls
 * back to the game or title screen's shared overlay, and hiding undoes whichever was used.
 * Optional callbacks run after each change.
 */
using UnityEngine;

public class PopupScreensController : MonoBehaviour {
	
	private ScreenManager screenManager;
	private GameObject overlay;
	public System.Action onShowScreen;
	public System.Action onHideScreen;
	public bool showOverlay = true;
	
	public void showScreen () {
		gameObject.SetActive (true);
		GetComponent<Animator> ().SetTrigger ("Show");
		
		screenManager = Camera.main.GetComponent <ScreenManager>();
		
		if (this.showOverlay) {
			// A null result means no dedicated overlay. If the current screen is neither the game
			// nor the title screen, no overlay is shown.
			overlay = screenManager.placeOverlayBehind (gameObject);
			if (overlay == null) {
				if (screenManager.currentScreen == screenManager.gameScreen) {
					screenManager.showOverlay ();
				}
				else if (screenManager.currentScreen == screenManager.titleScreen) {
					screenManager.showOverlayOnTitleScreen ();
				}
			}
		}
		// handles optional callback to perform any specific task if required
		if (this.onShowScreen != null) {
			this.onShowScreen();
		}
	}
	
	public void hideScreen () {
		
		// screenManager is only set in showScreen, so showScreen must run before hideScreen
		// whenever showOverlay is true.
		GetComponent<Animator> ().SetTrigger ("Hide");
		
		if (this.showOverlay) {
			if (overlay != null) {
				screenManager.removeOverlay (overlay);
			}
			else {
				if (screenManager.currentScreen == screenManager.gameScreen) {
					screenManager.hideOverlay ();
				}
				else if (screenManager.currentScreen == screenManager.titleScreen) {
					screenManager.hideOverlayOnTitleScreen ();
				}
			}
		}
		
		// handles optional callback to perform any specific task if required
		if (this.onHideScreen != null) {
			this.onHideScreen();
		}
	}
	
	void OnDestroy () {
		this.onShowScreen = null;
		this.onHideScreen = null;
	}
}
