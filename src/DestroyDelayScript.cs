using UnityEngine;
using System.Collections;

/// <summary>
/// Destroys its object delayInSeconds after Start; 0 waits one frame.
/// </summary>
public class DestroyDelayScript : MonoBehaviour {
  public float delayInSeconds = 0;
	// Use this for initialization
	void Start () {
    StartCoroutine(waitDestroy(delayInSeconds));
	}
  
  // Update is called once per frame
  void Update () {
  }

  IEnumerator waitDestroy (float seconds) {
    yield return new WaitForSeconds(seconds);
    Destroy (gameObject);
  }
}
