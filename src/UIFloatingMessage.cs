using UnityEngine;
using System.Collections;

/// <summary>
/// Shows a message once through the "start" animator trigger, then destroys itself after
/// DURATION_FLOATING_MESSAGE.
/// </summary>
public class UIFloatingMessage: MonoBehaviour {
  public GameObject textField;
  private Animator animator;

  public void animateMessage(string message) {
    textField.GetComponent <UnityEngine.UI.Text>().text = message;
    animator = gameObject.GetComponent<Animator> ();
    // The object is activated first, since an inactive Animator drops its triggers and coroutines
    // need an active object.
    gameObject.SetActive (true);
    animator.SetTrigger("start");
    StartCoroutine( onAnimationComplete(GameConstants.DURATION_FLOATING_MESSAGE) );
  }

  IEnumerator onAnimationComplete (float seconds) {
    yield return new WaitForSeconds(seconds);
    Destroy(gameObject);
  }
}
