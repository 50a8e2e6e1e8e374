/*
 * Level selection map. It subscribes to level icon events in Awake. Once all icons have loaded, it
 * scrolls the map to the last unlocked level. On an icon click, it either shows the paid-version
 * popup or records the level and loads the game scene. Escape leads back through the game scene.
 */
using UnityEngine;

public class LevelMapController : MonoBehaviour {

	public GameObject scrollableArea;
	public GameObject scrollableObject;

	public GameObject librarianModeIcon;
	public GameObject paidVersionPopup;
	public GameObject overlay;
	/// <summary>
	/// The default of 1 is replaced by the last unlocked level in onLoaded.
	/// </summary>
	int level = 1;

	private void Awake(){
		LevelIconController.onAllIconsLoaded += onLoaded;
		LevelIconController.OnLevelIconClicked += OnLevelIconClicked;
	}

	// Use this for initialization
	void Start () {
		StartCoroutine (SoundManager.Instance.increaseBackgroundVolume (0.5f));
		if (GameState.Instance.isLibrarianMode) {
						librarianModeIcon.SetActive (true);		
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
			DisplayTitleScreen();
		}
	}

	void onLoaded(){
		level = GameState.Instance.getLastUnlockedLevel ();
		MoveToLevelNumber (level);
	}

	/// <summary>
	/// Moves the scrollable content so the icon lines up with the scroll area's centre, then clamps
	/// it so the content's edges do not come inside the area's edges. For example, with the area at
	/// y 0 and height 10, content height 30 at y 0, and the icon at y 14: yPos becomes -14. The
	/// content top is then 1, below the area top of 5, so yPos is raised by 4 to -10.
	/// </summary>
	public void MoveToLevelNumber(int number){

		GameObject obj = LevelIconController.GetLevelIconByNumber (number);
		float step = scrollableObject.GetComponent<RectTransform> ().rect.height;
		float tmpYPos = obj.transform.position.y - scrollableArea.transform.position.y;
		float yPos = scrollableObject.transform.position.y - tmpYPos;
		
		// bottom reached
		if(yPos + step / 2 < scrollableArea.transform.position.y + scrollableArea.GetComponent<RectTransform> ().rect.height / 2 ) {
			tmpYPos = scrollableArea.transform.position.y + scrollableArea.GetComponent<RectTransform> ().rect.height / 2 - (yPos + step / 2);
			yPos = yPos + tmpYPos;
		}
		
		//top reached
		else if(yPos - step / 2 > scrollableArea.transform.position.y - scrollableArea.GetComponent<RectTransform> ().rect.height / 2 ) {
			tmpYPos = (yPos - step / 2) - (scrollableArea.transform.position.y - scrollableArea.GetComponent<RectTransform> ().rect.height / 2);
			yPos = yPos - tmpYPos;
			print ("small");
		}

		scrollableObject.transform.position = new Vector3(scrollableObject.transform.position.x, yPos, scrollableObject.transform.position.z);
	}

	public void DisplayTitleScreen() {

		Camera.main.transform.FindChild ("Loader").GetComponent<SpriteRenderer> ().enabled = true;
		Analytics.SendTitleScreen();
		Application.LoadLevel("GameScene");
	}

	public void OnLevelIconClicked(LevelIconController controller) {

		
		// In the free version, only the level exactly one past the free limit for the current mode
		// is intercepted. The overlay is shown only in the non-librarian branch.
		if(!GameConstants.IS_PAID_VERSION && !GameState.Instance.isLibrarianMode && GameConstants.FREE_UNLOCKED_LEVELS_ADV + 1 == controller.levelNumber) {
			paidVersionPopup.GetComponent<UIPaidVersionPopup>().showPopup();
			overlay.SetActive(true);
			return;
		}else if(!GameConstants.IS_PAID_VERSION && GameState.Instance.isLibrarianMode && GameConstants.FREE_UNLOCKED_LEVELS_LIB + 1 == controller.levelNumber) {
			paidVersionPopup.GetComponent<UIPaidVersionPopup>().showPopup();
			return;
		}
		// The transition flag and level id are set before loading, so the game scene can read
		// them.
		ScreenManager.transitionFromLevelScreen = true;
		GameState.Instance.currentLevelID = controller.levelNumber;
		Camera.main.transform.FindChild ("Loader").GetComponent<SpriteRenderer> ().enabled = true;
		if (GameState.Instance.isLibrarianMode) {
			Analytics.SendLibrarianLevel(controller.levelNumber);
		}
		else {
			Analytics.SendChallengeLevel(controller.levelNumber);
		}
		Application.LoadLevel("GameScene");
		
	}

	/// <summary>
	/// Hides both the popup and the overlay shown with it.
	/// </summary>
	public void hidePopup(){
		paidVersionPopup.GetComponent<UIPaidVersionPopup>().hidePopup();
		overlay.SetActive(false);
	}
}
