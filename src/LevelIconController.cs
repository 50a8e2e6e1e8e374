/*
 * Drives one level icon on the map. On Start it reads the level's info, labels itself with the
 * level number, picks its sprite and registers in a static dictionary shared by all icons. When
 * the dictionary reaches TOTAL_LEVELS entries it raises onAllIconsLoaded, which the bookworm
 * marker listens to. The icon of the last unlocked level pulses in size every frame, and clicks
 * are rebroadcast through OnLevelIconClicked. Destroying any icon clears the shared dictionary and
 * both events.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class LevelIconController : BaseMonoBehavior {

	public Sprite oneStar;
	public Sprite twoStar;
	public Sprite threeStar;
    public Sprite disabled;
	public int levelNumber;
    public static Dictionary<int , GameObject> levelIcons;
    public delegate void LevelIconClicked (LevelIconController controller);
    public delegate void OnAllIconsLoaded();
    public static event OnAllIconsLoaded onAllIconsLoaded; // triggers when all level icons are loaded and available in levelicons dictionart
    public static event LevelIconClicked OnLevelIconClicked;

    private Text txtLevelNumber;

    //For toggling effect of last unlocked level
    const float ENLARGE_ANIM_DURATION = 0.5f;
    bool isEnlarging = false;
    float startTime;

    public Vector3 smallSize = new Vector3(0.9f, 0.9f, 0.0f);
    public Vector3 largeSize = new Vector3(1.0f, 1.0f, 0.0f);


	// Use this for initialization
	void Start () {

        LevelIcon levelInfo = LevelStateManager.instance().GetLevelInfoByNumber(levelNumber);

        txtLevelNumber = gameObject.transform.FindChild("LevelNumber").GetComponent<Text>();
        txtLevelNumber.text = levelNumber.ToString();
        Outline txtShadow =  txtLevelNumber.gameObject.AddComponent<Outline>();
        txtShadow.effectColor = new Color(3f/255,1f/255,5f/255);


        SetIconState(levelInfo.State);

        if (levelIcons == null) {
            levelIcons = new Dictionary<int , GameObject>();
        }
        // Dictionary.Add throws if two icons share the same levelNumber.
        levelIcons.Add (levelNumber, this.gameObject);

        // Fires only from the Start of the icon that brings the count to exactly TOTAL_LEVELS.
        if (levelIcons.Count == GameConstants.TOTAL_LEVELS && onAllIconsLoaded != null) {
            onAllIconsLoaded();
        }
	}

    void Update()
    {
		if (levelNumber == GameState.Instance.getLastUnlockedLevel ()) {
			// Each half-cycle lasts 0.5 s. Example: 0.25 s in, t is 0.5 and the scale sits halfway
			// between smallSize and largeSize. Lerp clamps t above 1, and then the direction flips
			// and the timing restarts.
			float t = (Time.time - startTime) / ENLARGE_ANIM_DURATION;


			if (!isEnlarging) {
				transform.localScale = Vector3.Lerp (largeSize, smallSize, t);
			} else {
				transform.localScale = Vector3.Lerp (smallSize, largeSize, t);
			}
			//When one state reaches then do the reverse the animation state
			if (t > 1) {
				isEnlarging = !isEnlarging;
				startTime = Time.time;
			}
		}
    }

    public void OnClick()
    {
        if (OnLevelIconClicked != null)
        {
            OnLevelIconClicked(this);
        }
    }

    void OnMouseDown() {
        gameObject.GetComponent<RectTransform>().localScale = new Vector3(0.9f, 0.9f, 0.9f);
    }

    void OnMouseUp() {
        gameObject.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
    }

	public void SetIconState (LevelIcon.ICON_STATE  starCount) {

       
        // The collider and Button are re-enabled first, so an icon that was previously DISABLED
        // becomes clickable again when it gets a star state.
        BoxCollider2D collider2D = gameObject.GetComponent<BoxCollider2D>();
        if(collider2D) {
            collider2D.enabled = true; 
        }
        gameObject.GetComponent<Button>().enabled = true;

        switch (starCount)
        {
            case LevelIcon.ICON_STATE.ONE :
			    gameObject.GetComponent<Image>().sprite = oneStar;
			break;
            case LevelIcon.ICON_STATE.TWO :
			    gameObject.GetComponent<Image>().sprite = twoStar;
			break;
            case LevelIcon.ICON_STATE.THREE :
			    gameObject.GetComponent<Image>().sprite = threeStar;
			break;

            // ZERO leaves the current sprite in place.
            case LevelIcon.ICON_STATE.ZERO :
			break;
            case LevelIcon.ICON_STATE.DISABLED :
                gameObject.GetComponent<Image>().sprite = disabled;
                gameObject.GetComponent<Button>().interactable = false;
                gameObject.GetComponent<Button> ().enabled = false;
                // Relies on txtLevelNumber, which Start assigns before its first call to
                // SetIconState.
                txtLevelNumber.color = new Color(232f/255f, 220f/255f, 244f/255f);
                if(collider2D) {
                    collider2D.enabled = false;
                }
            break;
		default:
			break;
		
		}
	}

    public static GameObject GetLevelIconByNumber(int number)
    {
        // Returns null for a number that has no registered icon; levelIcons itself must already
        // exist.
        GameObject icon = null;
        levelIcons.TryGetValue(number, out icon);
        return icon;
    }

    void OnDestroy()
    {
        levelIcons = null;
        onAllIconsLoaded = null;
        OnLevelIconClicked = null;
    }
}
