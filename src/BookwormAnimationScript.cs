/*
 * Moves a marker sprite on the level map from the previous level's icon to the last unlocked one,
 * flipping between a big and a small sprite as it goes. Awake subscribes to the icons-loaded
 * event, so nothing moves until every level icon has registered. moveBookworm then picks the two
 * icons and the sprite pair for the selected store type, and starts a repeating toggle. Update
 * lerps the position each frame and cancels the toggle on arrival. Clicks on the marker are
 * forwarded to the target icon's controller.
 */
using UnityEngine;
using UnityEngine.UI;

public class BookwormAnimationScript : MonoBehaviour {

    AllStoreItemsData.BOOKWORM bookwormType;
    float startTime;
    /// <summary>
    /// Seconds the slide from fromIcon to toIcon takes; Update divides elapsed time by it to get
    /// the lerp progress.
    /// </summary>
    float bookwormAnimationTime = 2f;
    bool isAnimating = false;


    /// <summary>
    /// Starts false, so the first toggle shows the small sprite and sets this to true.
    /// </summary>
    bool isStateSmall;

    GameObject fromIcon;
    GameObject toIcon;


    //  bookworm specific
    Image displayedImage;
    Button buttomComp;
    Sprite bigState;
    Sprite smallState;

    // bookworm sprite list

    public Sprite bookwormBig;
    public Sprite bookwormSmall;

    // Invisible
    public Sprite invisibleBig;
    public Sprite invisibleSmall;

    // Frankenstein
    public Sprite frankensteinBig;
    public Sprite frankensteinSmall;

    // Dracula
    public Sprite draculaBig;
    public Sprite draculaSmall;

    // Pirate
    public Sprite pirateBig;
    public Sprite pirateSmall;

    // Merlin
    public Sprite merlinBig;
    public Sprite merlinSmall;

    // mermaid
    public Sprite mermaidBig;
    public Sprite mermaidSmall;

    // Red Riding Hood
    public Sprite redRidingHoodBig;
    public Sprite redRidingHoodSmall;

    // Rapunzel
    public Sprite repunzelBig;
    public Sprite repunzelSmall;


    void Awake() {
        LevelIconController.onAllIconsLoaded += moveBookworm;
        buttomComp = gameObject.AddComponent<Button>();
        buttomComp.onClick.AddListener(SendClickEvent); //sends click events to level icon script for handling click navigations
        displayedImage = gameObject.GetComponent<Image>();

    }



	/// <summary>
	/// Example: with last unlocked level 5 the marker slides from icon 4 to icon 5; level 1, or any
	/// value outside 2..TOTAL_LEVELS, keeps prevLevel at 1.
	/// </summary>
	void moveBookworm () {
        //get last unlocked level
        int currLevel = GameState.Instance.getLastUnlockedLevel();
        int prevLevel = 1;
        isAnimating = true;
        if (currLevel > 1 && currLevel <= GameConstants.TOTAL_LEVELS)
        {
            prevLevel = currLevel - 1;
        }

        fromIcon = LevelIconController.GetLevelIconByNumber(prevLevel);
        toIcon = LevelIconController.GetLevelIconByNumber(currLevel);
        // Jumps straight to the target; the first Update then restarts the slide from fromIcon.
        gameObject.transform.position = toIcon.transform.position;
        startTime = Time.time;

        bookwormType = StoreState.Instance.GetSelectedBookwormType();
        setBookwormSprites();
        // Flips the sprite every 0.1 s, starting immediately, until Update calls CancelInvoke on
        // arrival.
        InvokeRepeating("toggleSprite", 0.0f, 0.1f );
	}

    /// <summary>
    /// Prefers the destination icon and falls back to the origin; if neither is set yet, the click
    /// does nothing.
    /// </summary>
    void SendClickEvent ()
    {
        if(toIcon) {
            toIcon.GetComponent<LevelIconController>().OnClick();
        } else if (fromIcon) {
            fromIcon.GetComponent<LevelIconController>().OnClick();
        }

    }

    void toggleSprite() {
        if (isStateSmall) {
            displayedImage.sprite = bigState;
        } else {
            displayedImage.sprite = smallState;
        }
        isStateSmall = !isStateSmall;
        // Resizes the Image to the new sprite, because the big and small sprites can differ in
        // size.
        displayedImage.SetNativeSize();
    }

    /// <summary>
    /// A type with no case leaves bigState and smallState as they were, which is null before any
    /// assignment.
    /// </summary>
    private void setBookwormSprites() {
        switch (bookwormType) {
            case AllStoreItemsData.BOOKWORM.BOOKWORM:
                bigState = bookwormBig;
                smallState = bookwormSmall;
                break;
            case AllStoreItemsData.BOOKWORM.DRACULA:
                bigState = draculaBig;
                smallState = draculaSmall;
                break;
            case AllStoreItemsData.BOOKWORM.FRANKENSTEIN:
                bigState = frankensteinBig;
                smallState = frankensteinSmall;
                break;
            case AllStoreItemsData.BOOKWORM.INVISIBLE:
                bigState = invisibleBig;
                smallState = invisibleSmall;
                break;
            case AllStoreItemsData.BOOKWORM.MERLIN:
                bigState = merlinBig;
                smallState = merlinSmall;
                break;
            case AllStoreItemsData.BOOKWORM.MERMAID:
                bigState = mermaidBig;
                smallState = mermaidSmall;
                break;
            case AllStoreItemsData.BOOKWORM.PIRATE:
                bigState = pirateBig;
                smallState = pirateSmall;
                break;
            case AllStoreItemsData.BOOKWORM.RED_RIDING_HOOD:
                bigState = redRidingHoodBig;
                smallState = redRidingHoodSmall;
                break;
            case AllStoreItemsData.BOOKWORM.RAPUNZEL:
                bigState = repunzelBig;
                smallState = repunzelSmall;
                break;
            
        }
    }

	// Update is called once per frame
	void Update () {
	
        if (isAnimating) {
            // Example: 1 s into the 2 s slide, progress is 0.5 and the marker sits halfway;
            // Vector3.Lerp clamps progress above 1 to the target.
            float progress = (Time.time - startTime) / bookwormAnimationTime;
            gameObject.transform.position = Vector3.Lerp(fromIcon.transform.position, toIcon.transform.position, progress);
            // starting animation doesnt happen with the == operator, hence the following code
            if ((int)gameObject.transform.position.x == (int)toIcon.transform.position.x) {
                if ((int)gameObject.transform.position.y == (int)toIcon.transform.position.y) {
                    // Stops the sprite toggle; CancelInvoke with no argument cancels every pending
                    // Invoke on this behaviour.
                    CancelInvoke();
                    isAnimating = false;
                }
            }
        }
	}
}
