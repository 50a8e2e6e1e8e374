/*
 * Slides a settings panel open and closed and routes its button clicks. Awake installs this panel
 * as the only handler of the static menu and settings button events. The menu button toggles the
 * panel and pauses or resumes the game. Settings buttons open help or credits screens, switch
 * music or sound effects, or close the panel for exit popups. updateScreen animates the slide and
 * adds or removes the overlay that blocks input behind the open panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsController : BaseMonoBehavior {
		
	public GameObject container;
	public bool isGameScreen;
	
	private bool isOpen;
	
	private GameObject overlay;
	
	private Vector3 closedPosition;
	
	public GameObject objectiveText;
	
	void Awake () {
		
		// Plain assignment replaces any earlier handler, so the most recently awakened panel
		// receives all clicks.
		MenuButton.MenuButtonClickEvent = MenuButton_OnClick;	
		SettingButtonContoller.ClickEvent = settingButtons_OnClick;
		
		isOpen = false;
		closedPosition = transform.position;
	}
	
	void MenuButton_OnClick (GameObject clickedObject) {
		
		isOpen = !isOpen;
		updateScreen ();
		
		if (isOpen) {
			// pause the game
			GameState.Instance.PauseGame ();
		}
		else {
			// resume the game
			GameState.Instance.ResumeGame ();
		}
	}
	
	void settingButtons_OnClick (SettingButtonContoller clickedButton) {
				
		// Screen buttons with no target screen do nothing here.
		if (clickedButton.buttonType == SettingButtonContoller.BUTTON_TYPE.SHOWS_SCREEN && clickedButton.screenToShow != null) {
			
			isOpen = false;
			updateScreen ();
			
			HelpScreenController helpController = clickedButton.screenToShow.GetComponent <HelpScreenController> ();
			CreditsController creditController = clickedButton.screenToShow.GetComponent <CreditsController> ();
			if (helpController != null) {
				// Help and credits screens are initialised before the popup is shown; other
				// screens are shown as they are.
				helpController.Initialise ();
			}
			else if (creditController != null) {
				creditController.Initialise ();
			}
			clickedButton.screenToShow.GetComponent <PopupScreensController> ().showScreen ();
				
		} else if (clickedButton.buttonType == SettingButtonContoller.BUTTON_TYPE.HANDLES_MUSIC) {
			// music ON/OFF
			if (SoundManager.MusicState == SoundManager.SOUND_STATE.PLAYING)
				SoundManager.MusicState = SoundManager.SOUND_STATE.STOPPED;
			else 
				SoundManager.MusicState = SoundManager.SOUND_STATE.PLAYING;
			
			if (SoundManager.MusicState == SoundManager.SOUND_STATE.PLAYING) {
				SoundManager.Instance.playSound (SoundManager.SOUND_TYPE.BACKGROUND);
			}
			else {
				SoundManager.Instance.stopSound (SoundManager.SOUND_TYPE.BACKGROUND);
			}
			
			// Sound toggles leave the panel open and do not call updateScreen.
			isOpen = true;
			
		} else if (clickedButton.buttonType == SettingButtonContoller.BUTTON_TYPE.EXIT_FROM_GAME_SCREEN || 
				   clickedButton.buttonType == SettingButtonContoller.BUTTON_TYPE.EXIT_FROM_TITLE_SCREEN) {
			isOpen = false;
			updateScreen ();
			
		} else if (clickedButton.buttonType == SettingButtonContoller.BUTTON_TYPE.HANDLES_SFX) {
			
			if (SoundManager.SfxState == SoundManager.SOUND_STATE.PLAYING) {
				SoundManager.Instance.disableSFX ();
			}
			else {
				SoundManager.Instance.enableSFX ();
			}
			
			isOpen = true;
		}
	}
	
	public void Initialise (LevelObjectiveData data) {
		objectiveText.GetComponent <Text> ().text = data.Objective;
	}
	
	public void updateScreen () {
		
		// shows/hides this popup screen
		GameObjectBasicAnim screenAnimScript = gameObject.GetComponent <GameObjectBasicAnim> ();
		// Slides from the current position to the container height below the closed position when
		// opening, and back to the closed position when closing.
		screenAnimScript.start_position = transform.position;
		
		// The panel moves down by the container's height. For example, with closedPosition.y 10
		// and container height 4, opening ends at y 6 and closing at y 10. The animation starts
		// from the current position, so a reversal mid-slide stays smooth.
		float screenSizeToSlide = container.renderer.bounds.size.y;
		screenAnimScript.end_position = new Vector3 (transform.position.x, 
		                                             isOpen ? 
		                                             closedPosition.y - screenSizeToSlide : 
		                                             closedPosition.y, 			                                             
		                                             transform.position.z);	
		
		screenAnimScript.repeatAnimation ();
		
		// places this popup screen above an overlay that will bock any screen input
		if (isOpen) {
			// The overlay returned here is kept so that closing can remove the same object.
			overlay = Camera.main.GetComponent <ScreenManager> ().placeOverlayBehind (gameObject);
		}
		else if (overlay != null) {
			Camera.main.GetComponent <ScreenManager> ().removeOverlay (overlay);
		}
	}
	
	public void closeCheck () {
		// Closes the panel through the normal toggle path, which also resumes the game. Null is
		// passed because the clicked object is not used.
		if (isOpen)
			MenuButton_OnClick (null);
	}
}
