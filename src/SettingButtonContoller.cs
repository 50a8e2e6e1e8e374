/*
 * Drives a sprite button in the settings menu. Start sets up behaviour by button type, and mouse
 * presses swap sprites. On release the button raises a static click event and, for the exit types,
 * calls a ScreenManager popup method directly.
 */
using UnityEngine;

public class SettingButtonContoller : BaseMonoBehavior {
	
	public enum BUTTON_TYPE {SHOWS_SCREEN,HANDLES_MUSIC,HANDLES_SFX,EXIT_FROM_TITLE_SCREEN,EXIT_FROM_GAME_SCREEN};
	public Sprite swapSprite;
	
	public BUTTON_TYPE buttonType;
	public GameObject screenToShow;
	
	private bool remainOnPressedState;
	
	private ScreenManager screenManager;
	
	public delegate void OnButtonClicked (SettingButtonContoller clickedButton);
	public static OnButtonClicked ClickEvent;
	
	private delegate void onClickDelegate ();
	private onClickDelegate internalOnclickHandler;
	
	void Start () {
		
		screenManager = Camera.main.GetComponent<ScreenManager> ();
		
		switch (buttonType) {
			
			case BUTTON_TYPE.SHOWS_SCREEN:
				remainOnPressedState = false;
				break;
			
			case BUTTON_TYPE.HANDLES_MUSIC:
				
				// Music and sfx buttons act as toggles. If the sound is not playing, the sprite is
				// swapped once at start so the button shows the off state.
				if (SoundManager.MusicState != SoundManager.SOUND_STATE.PLAYING)
					toggleImage ();
				
				remainOnPressedState = true;
			
				screenToShow = null;
				break;
			
			case BUTTON_TYPE.HANDLES_SFX:
				
				if (SoundManager.SfxState != SoundManager.SOUND_STATE.PLAYING)
					toggleImage ();
				
				remainOnPressedState = true;
			
				screenToShow = null;
				break;	
		
			case BUTTON_TYPE.EXIT_FROM_TITLE_SCREEN:
				internalOnclickHandler = screenManager.showExitTitleScreenPopup;
				break;
			
			case BUTTON_TYPE.EXIT_FROM_GAME_SCREEN:		
				internalOnclickHandler = screenManager.showExitGameScreenPopup;
				break;
		}
	}
	
	public virtual void OnMouseDown () {
		toggleImage ();
	}
	
	public virtual void OnMouseUp () {
		
		// Push buttons swap back on release, while toggle buttons keep the swapped sprite until
		// the next press.
		if (remainOnPressedState == false)
			toggleImage ();
		
		if (ClickEvent != null) {
			ClickEvent (this);
		}
		
		if (internalOnclickHandler != null) {
			internalOnclickHandler();
		}
	}
	
	/// <summary>
	/// Exchanges the current sprite with swapSprite, so two calls restore the original.
	/// </summary>
	public virtual void toggleImage () {
		Sprite temp = gameObject.GetComponent<SpriteRenderer> ().sprite;
		gameObject.GetComponent<SpriteRenderer> ().sprite = this.swapSprite;
		swapSprite = temp;
	}
	
	void OnDestroy () {
		// ClickEvent is static, so destroying any one button clears it for every button.
		ClickEvent = null;
	}
}
