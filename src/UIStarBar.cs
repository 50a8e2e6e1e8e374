using UnityEngine;

/// <summary>
/// Star rating: each error hides one star, starting from the right.
/// </summary>
public class UIStarBar : MonoBehaviour {

  public GameObject[] stars;

	// Use this for initialization
	void Awake () {}
  void Start () {}
	
	// Update is called once per frame
	void Update () {}

  // Shows that an error has occurred by cancelling one of the stars
  public void onError() {
    // Hides the last active star only; when none are left, nothing changes.
    for (int i = stars.Length - 1; i >= 0; i--) {
      GameObject star = stars [i];
      if (star.activeSelf) {
        star.SetActive(false);
        break;
      }
    }
  }

  public void reset() {
    for (int i = stars.Length - 1; i >= 0; i--) {
      GameObject star = stars [i];
      star.SetActive(true);
    }
  }
}
