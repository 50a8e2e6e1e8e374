/*
 * Shows only the first visibleShelfCount shelves and their backgrounds, then sets the scroll
 * limits of the sibling ShelfSliderScript to fit them.
 */
using UnityEngine;

public class ShelfCountScript : BaseMonoBehavior {

	public GameObject[] shelfBackgrounds;
	public GameObject[] shelfs;
	
	public float scrollerMinY = 7.4f;
	public float defaultVisibleShelfHeight = 15.0f;
	public int visibleShelfCount = 5;

	private ShelfSliderScript sliderScript;
	
	void Awake () {
		sliderScript = GetComponent <ShelfSliderScript> ();
	}
	
	// Use this for initialization
	void Start () {
		handleShelfCount (visibleShelfCount);
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void handleShelfCount (int count) {
		
		int shelfsCount = shelfs.Length;

		// The new count is used and the shelves are toggled only while the current visible count
		// is below the total. Either way, the scroll limits are still recomputed.
		if (visibleShelfCount < shelfsCount) {
			visibleShelfCount = count;

			for (int i = 0; i < shelfsCount; i ++) {
				if (i < visibleShelfCount) {
					shelfBackgrounds [i].SetActive (true);
					shelfs [i].SetActive (true);
				}
				else {
					shelfBackgrounds [i].SetActive (false);
					shelfs [i].SetActive (false);
				}
			}			
		}

		float shelfBGHeight = shelfBackgrounds [0].renderer.bounds.size.y;
		float shelfHeight = shelfs [0].renderer.bounds.size.y;
		// Reads shelfBackgrounds[1], so at least two backgrounds are required, and the loop needs
		// as many backgrounds as shelves.
		float shelfBGGap = shelfBackgrounds [1].renderer.bounds.size.y;

		// Example: scrollerMinY 7.4, count 5, background height 3, gap 3, shelf height 1, default
		// 15 gives 7.4 + 12 + 3 + 5 − 15 = 12.4.
		float maxShelfY = scrollerMinY + (visibleShelfCount - 1) * shelfBGGap + shelfBGHeight + visibleShelfCount * shelfHeight - defaultVisibleShelfHeight;
		
		sliderScript.scrollerMinY = scrollerMinY;
		sliderScript.scrollerMaxY = maxShelfY;
	}
	
	public int getVisibleShelfCount () {
		return this.visibleShelfCount;
	}
	
	public int getTotalShelfCount () {
		return this.shelfs.Length;
	}
}
