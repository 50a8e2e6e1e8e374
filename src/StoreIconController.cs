/*
 * Store item icon holding its StoreItemData plus image and text objects.
 */
using UnityEngine;

public class StoreIconController : BaseRewardsIcon {

	public StoreItemData data;
	public GameObject imageObject;
	public GameObject textObject;

}
