/*
 * Details popup for reward items. It starts hidden, is filled by setPopupContent and is shown by
 * showPopup. Calling prepareForUnlockMode before showing switches it to an unlock presentation,
 * which adds a particle effect, two sounds, and a button that loads the rewards scene with the
 * store or achievement screen flagged in GameState. When the hide animation ends, the effect and
 * overlay are destroyed and the popup is reset, including its image's horizontal offset.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class BaseRewardsPopup : BasePopup {

	public GameObject overlayPrefab;
	public GameObject headingText;
	public GameObject rewardImage;
	public GameObject rewardDescription;
	public GameObject storeButton;
	public GameObject achievementButton;

	public GameObject bingoParticleEffectPrefab;
	private GameObject particleEffect;
	
	/// <summary>
	/// Set only by prepareForUnlockMode and cleared in Start; it decides whether showPopup adds the
	/// effect and sounds.
	/// </summary>
	private bool isShowingForUnlockMode = false;
	
	void Start () {		
		base.Start();
		gameObject.SetActive (false);
		storeButton.SetActive (false);
		storeButton.GetComponent<Button> ().onClick.RemoveAllListeners ();
		achievementButton.SetActive (false);
		achievementButton.GetComponent<Button> ().onClick.RemoveAllListeners ();
		isShowingForUnlockMode = false;
	}
	
	/// <summary>
	/// Only objects with a Renderer get an overlay; otherwise null is returned. The overlay sits
	/// 0.1 further along z and one sortingOrder lower in the same sorting layer, so it draws
	/// beneath obj.
	/// </summary>
	public GameObject placeOverlayBehind(GameObject obj)
	{
		if (obj.GetComponent<Renderer>() != null) {
			GameObject overlay = Instantiate(overlayPrefab) as GameObject;
			overlay.transform.position = new Vector3(0, 0, obj.transform.position.z + 0.1f);
			
			overlay.GetComponent<Renderer>().sortingLayerName = obj.GetComponent<Renderer>().sortingLayerName;
			overlay.GetComponent<Renderer>().sortingOrder = obj.GetComponent<Renderer>().sortingOrder - 1;
			
			overlay.transform.parent = obj.transform.parent;
			overlay.SetActive(true);
			return overlay;
		}
		return null;
	}
	
	public override void showPopup() {
		
		gameObject.SetActive (true);
		// The overlay kept in _overlay is destroyed again in onHideAnimationEnd.
		if (placeOverlay) {
						_overlay = placeOverlayBehind (gameObject);				
				}
		triggerAnimByTag (gameObject, ANIM_TAG_FADE_IN);
		
		foreach (GameObject obj in allChildren) {
						triggerAnimByTag (obj, ANIM_TAG_FADE_IN);					
				}
		
		// The particle object is kept in particleEffect so onHideAnimationEnd can destroy it.
		if (isShowingForUnlockMode) {
			particleEffect = (GameObject)Instantiate (bingoParticleEffectPrefab);
			particleEffect.transform.position = rewardImage.transform.position;
			rewardImage.GetComponent <CanvasObjectBasicAnim> ().repeatAnimation();
			SoundManager.Instance.playSound(SoundManager.SOUND_TYPE.WHOOSH);
			SoundManager.Instance.playSound(SoundManager.SOUND_TYPE.CHIMES);
		}
	}
	
	/// <summary>
	/// Runs as a coroutine, so it must be started with StartCoroutine; it waits the given seconds
	/// and then shows the popup.
	/// </summary>
	public IEnumerator showPopupAfterTime (float seconds)
	{
		yield return new WaitForSeconds(seconds);
		showPopup();
	}
	
	/// <summary>
	/// GameState.isStoreScreen is set now, not on click, so that the rewards scene opened by the
	/// button sees the matching flag.
	/// </summary>
	public void prepareForUnlockMode (BaseRewardsIcon.ICON_TYPE iconType)
	{
		isShowingForUnlockMode = true;
		switch (iconType) {
		case BaseRewardsIcon.ICON_TYPE.ACHIEVEMENT_ICON:
			achievementButton.SetActive (true);
			GameState.Instance.isStoreScreen = false;
			achievementButton.GetComponent<Button> ().onClick.AddListener (delegate {				
				Application.LoadLevel ("RewardsScreensScene");
			});
			break;
		case BaseRewardsIcon.ICON_TYPE.STORE_ICON:
			storeButton.SetActive (true);
			GameState.Instance.isStoreScreen = true;
			storeButton.GetComponent<Button> ().onClick.AddListener (delegate {				
				Application.LoadLevel ("RewardsScreensScene");
			});
			break;
		}		
	}
	
	public void setPopupContent (String heading, Sprite image, String description, StoreItemData.ITEM_TYPE itemType)
	{
		headingText.GetComponent <Text> ().text = heading;
		rewardImage.GetComponent <Image> ().sprite = image;
		
		// Background items are shifted right by 37. For example, an anchored x of 0 becomes 37,
		// and onHideAnimationEnd sets x back to 0.
		if (itemType == StoreItemData.ITEM_TYPE.BACKGROUND) {
			Vector2 pos = rewardImage.GetComponent <RectTransform> ().anchoredPosition;
			rewardImage.GetComponent <RectTransform> ().anchoredPosition = new Vector2 (pos.x + 37f, pos.y);
		}
		rewardDescription.GetComponent <Text> ().text = description;
	}
	
	public void setPopupContent (String heading, Sprite image, String description)
	{
		headingText.GetComponent <Text> ().text = heading;
		rewardImage.GetComponent <Image> ().sprite = image;
		rewardDescription.GetComponent <Text> ().text = description;
	}
	
	protected override void onHideAnimationEnd()
	{
		if (particleEffect) {
			Destroy(particleEffect);
		}
		
		if (placeOverlay && _overlay != null) {
			Destroy(_overlay);
		}
		
		// Unity's Destroy takes effect after the current frame, so the reset steps below still run
		// on this object.
		if (destroyOnHide) {
			Destroy(gameObject);
		}
		gameObject.SetActive (false);
		// The popup is parked at y -30, keeping its z.
		transform.position = new Vector3(0f, -30f, transform.position.z);
		Vector2 pos = rewardImage.GetComponent <RectTransform> ().anchoredPosition;
		rewardImage.GetComponent <RectTransform> ().anchoredPosition = new Vector2 (0f, pos.y);
	}
}
