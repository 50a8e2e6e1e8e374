/*
 * Plays the yes or no feedback: it fires the "start" trigger on the matching object's Animator and
 * plays the matching sound.
 */
using UnityEngine;

public class UIAnswer : MonoBehaviour {

	public GameObject yesObject;
	public GameObject noObject;

	public void animateYES(){
		Animator yesAnim = yesObject.GetComponent<Animator> ();
		yesAnim.SetTrigger("start");
		SoundManager.Instance.playSound (SoundManager.SOUND_TYPE.YES);
	}

	public void animateNO(){
		Animator noAnim = noObject.GetComponent<Animator> ();
		SoundManager.Instance.playSound (SoundManager.SOUND_TYPE.NO);
		noAnim.SetTrigger ("start");
	}
}
