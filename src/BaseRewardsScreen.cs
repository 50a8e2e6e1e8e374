/*
 * Shared base for shelf-based reward screens. It holds the shelf layout settings and prefabs,
 * finds the ResourceLoader by tag, and raises the background volume. It forwards popup requests to
 * the BaseRewardsPopup on detailsPopup, always setting the content before showing it. Subclasses
 * call base.Start so that resourceLoader is set before they use it.
 */
using System;
using UnityEngine;

public abstract class BaseRewardsScreen : MonoBehaviour
{
	public int totalObjectsInOneShelf;
	protected int totalNumberOfShelves;
	public GameObject shelfPrefab;
	public GameObject iconPrefab;
	public GameObject detailsPopup;
	public GameObject shelfParent;
	protected ResourceLoader resourceLoader;
	
	public void Start() {
		resourceLoader = GameObject.FindGameObjectWithTag(GameConstants.TAG_RESOURCE_LOADER).GetComponent<ResourceLoader>();
		StartCoroutine (SoundManager.Instance.increaseBackgroundVolume (0.5f));
	}
	
	/// <summary>
	/// Passing itemType lets setPopupContent apply the image offset used for background items.
	/// </summary>
	public virtual void showPopupWithContent(String heading, Sprite image, String description, StoreItemData.ITEM_TYPE itemType){
		detailsPopup.GetComponent <BaseRewardsPopup> ().setPopupContent (heading, image, description, itemType);
		detailsPopup.GetComponent <BaseRewardsPopup> ().showPopup ();
	}
	
	public virtual void showPopupWithContent(String heading, Sprite image, String description){
		detailsPopup.GetComponent <BaseRewardsPopup> ().setPopupContent (heading, image, description);
		detailsPopup.GetComponent <BaseRewardsPopup> ().showPopup ();
	}
}
