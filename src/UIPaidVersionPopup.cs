/*
 * Popup promoting the paid version. It deactivates itself at Start, reactivates on showPopup and
 * fades in itself and its children. After the hide animation it destroys its overlay, destroys
 * itself if destroyOnHide is set, and deactivates.
 */
using UnityEngine;

public class UIPaidVersionPopup: BasePopup {
  public GameObject buyButton;
  public GameObject overlayPrefab;

  void Start () {
    base.Start ();

    // Hide on start
    gameObject.SetActive(false);
  }

  public GameObject placeOverlayBehind(GameObject obj) {
    // Returns null and places no overlay when the object has no renderer.
    if (obj.renderer != null) {
      GameObject overlay = Instantiate(overlayPrefab) as GameObject;
      // The overlay sits 0.1 further along z than the popup and shares its sorting layer with
      // order 1, so it is drawn behind the popup.
      overlay.transform.position = new Vector3(0, 0, obj.transform.position.z + 0.1f);
      overlay.renderer.sortingLayerName = obj.renderer.sortingLayerName;
      overlay.renderer.sortingOrder = 1;
      overlay.transform.parent = obj.transform.parent;
      overlay.SetActive(true);
      return overlay;
    }

    return null;
  }

  public override void showPopup () {
    gameObject.SetActive(true);

    if( placeOverlay ) {
			_overlay = placeOverlayBehind(gameObject);
		}
    
    triggerAnimByTag (gameObject, ANIM_TAG_FADE_IN);
    foreach (GameObject obj in allChildren) {
      triggerAnimByTag (obj, ANIM_TAG_FADE_IN);
    }
  }

	protected override void onHideAnimationEnd() {
		if( placeOverlay && _overlay != null ) {
			Destroy(_overlay);
		}
		if( this.destroyOnHide == true ) {
			Destroy(gameObject);
		}
    gameObject.SetActive(false);
	}

  public void openFullVersionUrl() {
    Application.OpenURL("http://www.fullversion.example");
  }
}
