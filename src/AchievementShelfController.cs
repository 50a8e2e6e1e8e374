/*
 * Holds a shelf's background image and the panel that receives its icons.
 */
using UnityEngine;

public class AchievementShelfController : MonoBehaviour {

	public GameObject shelfImage;
	public GameObject iconsPanel;
}
