/*
 * Plays the click sound for either a UI Button or a collider-based object.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonSoundScript : MonoBehaviour {

	bool isCanvasButton = false;

	// Use this for initialization
	void Start () {
		Button canvasButton = GetComponent<Button> ();
		if (canvasButton) {
			// The flag stops OnMouseUp from playing a second sound for UI buttons.
			isCanvasButton = true;
			canvasButton.onClick.AddListener (delegate
				{
					SoundManager.Instance.playSound(SoundManager.SOUND_TYPE.BUTTON_CLICK);
				});
		}
	}
	
	void OnMouseUp() {
		if (!isCanvasButton) {
			SoundManager.Instance.playSound(SoundManager.SOUND_TYPE.BUTTON_CLICK);
		}
	}
}
