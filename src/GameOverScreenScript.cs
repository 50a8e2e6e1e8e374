/*
 * Drives the end-of-level screen. Initialize sets the titles and the Next button, and showScreen
 * plays the show animation, then after 1.1 seconds reveals and animates the children and the
 * earned stars. hideScreen plays the hide animation, then deactivates the children. Each time the
 * screen is enabled, it recreates the player's selected bookworm avatar under the bookworm object,
 * picking the prefab from the store selection. Each of show and hide cancels the other's pending
 * Invoke, so quick toggling does not run a stale step.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class GameOverScreenScript : BaseScreen {

	LevelObjectiveData levelData;

	public GameObject[] allChildrenToAnimate;
	
	public GameObject[] allStars;
	public GameObject bookwormFoundText;
	public GameObject levelClearedText;
	public GameObject bookworm;
	public GameObject nextButton;
	
    public GameObject bookWormPrefab;
    public GameObject draculaWormPrefab;
    public GameObject invisibleWormPrefab;
    public GameObject frankWormPrefab;
    public GameObject merlinWormPrefab;
    public GameObject pirateWormPrefab;
    public GameObject mermaidWormPrefab;
    public GameObject redHoodWormPrefab;
    public GameObject repunzelWormPrefab;
	
	/// <summary>
	/// Pool reused by showBookWorms; any worm beyond the requested count is destroyed.
	/// </summary>
	List<GameObject> allBookworms = new List<GameObject>();

	readonly string TEXT_LEVEL_COMPLETED = "Level {0} Completed";
	readonly string TEXT_LEVEL_FAILED = "Level {0} Failed";
	readonly string TEXT_BOOKWORM_FOUND = "Bookworm Found";
	readonly string TEXT_BOOKWORM_NOT_FOUND = string.Empty;
	
	/// <summary>
	/// Star count from Initialize, read when the stars are revealed.
	/// </summary>
	int _starAchieved;
	GameObject overlay;
	/// <summary>
	/// The avatar made on the last enable, destroyed before the next one is made.
	/// </summary>
	GameObject worm;

	// Use this for initialization
	void Awake ()
	{
		bookworm.GetComponent<SpriteRenderer> ().sprite = null;
	}
	
	void Start ()
	{
	}
	
	void OnEnable ()
	{
		print ("---OnEnable");
		
		StartCoroutine (showAvatarBookworm ());
	}
	
	/// <summary>
	/// The old avatar is destroyed at once and the new one is created 0.6 seconds later, so no worm
	/// shows for that moment.
	/// </summary>
	IEnumerator showAvatarBookworm ()
	{		
		if (worm != null) {
			Destroy (worm);
		}		
		
		yield return new WaitForSeconds (0.6f);

		worm = createBookworm ();
		yield return null;
	}
	
    /// <summary>
    /// Places count worms in a row one gap apart and uses pooled worms before creating new ones;
    /// with count 3 they land at x = -1, 0 and 1.
    /// </summary>
    IEnumerator showBookWorms(int count)
	{
		yield return new WaitForSeconds (0.5f);
		print ("---ShowBookworms");
		
		List <GameObject> tempWorms = new List<GameObject> ();
		float gap = 1.0f;
		// Half the row's width, so for 4 worms the offset is (3/2)*1 = 1.5 and the row is centred.
		float offset = ((count - 1) / 2f) * gap;
		GameObject lastWorm = null;
		
		for (int i=0; i<count; i++) {
			GameObject worm = null;
			if (allBookworms.Count > 0) {
				worm = allBookworms [0];
				allBookworms.RemoveAt (0);
			} else {
				worm = createBookworm ();
			}
			
			Vector3 pos = worm.transform.position;
			if (lastWorm == null) {
				worm.transform.position = new Vector3 (-offset, pos.y, pos.z);
			} else {
				worm.transform.position = new Vector3 (lastWorm.transform.position.x + gap, pos.y, pos.z);
			}
			
			tempWorms.Add (worm);			
			lastWorm = worm;
		}
		
		// Unused pooled worms are destroyed, and the pool becomes exactly this row.
		foreach (GameObject w in allBookworms)
			Destroy (w);
		allBookworms = tempWorms;

		lastWorm = null;
    }
	
	/// <summary>
	/// Creates the selected prefab at half size at world (0, 5.6, 0) and parents it to bookworm,
	/// which keeps that world position. The first SpriteRenderer on the worm or its children is
	/// moved to the game-over sorting layer.
	/// </summary>
	GameObject createBookworm ()
	{		
		GameObject worm = (GameObject)Instantiate (BookWormPrefab);
		worm.transform.localScale = new Vector3(0.5f,0.5f,1);
		worm.transform.position = new Vector3 (0, 5.6f, 0);
		worm.transform.parent = bookworm.transform;
		
		SpriteRenderer renderer = worm.transform.GetComponentInChildren<SpriteRenderer> ();
		renderer.sortingLayerName = GameConstants.SORTING_LAYER_GAMEOVERSCREEN;
		renderer.sortingOrder = 1;
		
		return worm;
	}
	
	/// <summary>
	/// On failure, Next is disabled only when the failed level is the last unlocked one; otherwise
	/// Next keeps its current state.
	/// </summary>
	public void Initialize (bool levelCompleted, int levelNo,int starAchieved,LevelObjectiveData lvlData)
	{
		levelData = lvlData;
		_starAchieved = starAchieved;
		
		if (levelCompleted) {
			
            bookwormFoundText.GetComponent<Text>().text = TEXT_BOOKWORM_FOUND;

            levelClearedText.GetComponent<Text>().text = string.Format(TEXT_LEVEL_COMPLETED, levelNo);

			//Unlock next level screen
            nextButton.GetComponent<Button>().interactable = true;
		} else {
			bookwormFoundText.GetComponent<Text> ().text = TEXT_BOOKWORM_NOT_FOUND;

			levelClearedText.GetComponent<Text> ().text = string.Format (TEXT_LEVEL_FAILED, levelNo);

			if (GameState.Instance.getLastUnlockedLevel () == levelNo) {
                nextButton.GetComponent<Button>().interactable = false;
			}
		}
	}
	
	/// <summary>
	/// A pending hideSelf and the hide animation are cancelled first, so reopening the screen
	/// during a hide does not deactivate it.
	/// </summary>
	public override void showScreen ()
	{
        CancelInvoke ("hideSelf");

        getScriptByTag ("hide").cancelAnimation ();

		overlay = Camera.main.GetComponent<ScreenManager> ().placeOverlayBehind (gameObject);		
		base.showScreen ();

        getScriptByTag ("show").repeatAnimation ();
		Invoke ("animate", 1.1f);
	}
	
	/// <summary>
	/// hideSelf runs after hideAnim.duration, and only then are the children deactivated and the
	/// base hide called.
	/// </summary>
	public override void hideScreen ()
	{
		CancelInvoke ("animate");

        getScriptByTag ("show").cancelAnimation ();
		stopAnimations ();

		Camera.main.GetComponent<ScreenManager> ().removeOverlay (overlay);

        GameObjectBasicAnim2 hideAnim = getScriptByTag ("hide");
		hideAnim.repeatAnimation ();

        Invoke("hideSelf",hideAnim.duration);
	}

    /// <summary>
    /// Returns the first GameObjectBasicAnim2 on this object whose tag equals the given string, or
    /// null when none does.
    /// </summary>
    GameObjectBasicAnim2 getScriptByTag (string tag)
    {
        GameObjectBasicAnim2 [] allAnims = gameObject.GetComponents<GameObjectBasicAnim2> ();
        foreach (GameObjectBasicAnim2 anim in allAnims) {

            if (anim.tag.Equals (tag))
                return anim;
        }

        return null;
    }
	
	
	void hideSelf ()
	{
		deactivateObjects ();
		base.hideScreen ();
	}

	/// <summary>
	/// Stars turn on in order, and each star's sound starts 0.5 seconds after the previous one, so
	/// 3 stars sound at 0, 0.5 and 1 second. If _starAchieved exceeds the number of stars, no star
	/// changes.
	/// </summary>
	void activateStarsAchieved ()
	{	
		if (_starAchieved <= allStars.Length) {
			
			int i = 0;
			float waitSeconds = 0;
			foreach (GameObject star in allStars) {
				if (i++ < _starAchieved) {
					star.SetActive (true);
					StartCoroutine (waitStarSound (waitSeconds));
					waitSeconds += 0.5f;
				} else {
					star.SetActive (false);
				}
			}
		}
	}
	
	IEnumerator waitStarSound (float seconds)
	{
		yield return new WaitForSeconds (seconds);
		SoundManager.Instance.playSound (SoundManager.SOUND_TYPE.STAR);
	}

	/// <summary>
	/// The activeSelf check skips anything activateStarsAchieved just turned off, such as unearned
	/// stars if they are among these children.
	/// </summary>
	void animate ()
	{
		activateObjects ();
		activateStarsAchieved ();		
		
		foreach (GameObject child in allChildrenToAnimate) {
			if (child.activeSelf) {
				CanvasObjectBasicAnim canvasScript = child.GetComponent<CanvasObjectBasicAnim> ();
				GameObjectBasicAnim gameObjectScript = child.GetComponent<GameObjectBasicAnim> ();
				
				if (canvasScript) {
					canvasScript.repeatAnimation ();
				}
				if (gameObjectScript) {
					gameObjectScript.repeatAnimation ();
				}
			}
		}
        
	}
	
	void stopAnimations ()
	{
		foreach (GameObject child in allChildrenToAnimate) {
			CanvasObjectBasicAnim canvasScript = child.GetComponent<CanvasObjectBasicAnim> ();
            GameObjectBasicAnim gameObjectScript = child.GetComponent<GameObjectBasicAnim> ();

			if (canvasScript) {
				canvasScript.cancelAnimation ();
			}
			if (gameObjectScript) {
				gameObjectScript.cancelAnimation ();
			}
		}
	}	
	
	void deactivateObjects ()
	{
		foreach (GameObject child in allChildrenToAnimate) {
			child.SetActive (false);
		}
	}
	
	void activateObjects ()
	{
		foreach (GameObject child in allChildrenToAnimate) {
			child.SetActive (true);
		}
	}
	
	void activateButtons ()
	{
		// Toggles only the Button component and leaves each object active.
		foreach (GameObject child in allChildrenToAnimate) {
			if (child.GetComponent<Button> () != null)
				child.GetComponent<Button> ().enabled = true;
		}
	}
	
	void deactivateButtons ()
	{
		foreach (GameObject child in allChildrenToAnimate) {
			if (child.GetComponent<Button> () != null)
				child.GetComponent<Button> ().enabled = false;
		}
	}
	
    public Sprite BookWormSprite
    {
	    get {
	        int item_id = StoreState.Instance.GetSelectedBookwormID();

            // Fetches the icon for the selected bookworm from the ResourceLoader on the object
            // with the resource-loader tag.
            return GameObject.FindGameObjectWithTag(GameConstants.TAG_RESOURCE_LOADER).GetComponent<ResourceLoader>().getEnabledStoreItemIconById(item_id,StoreItemData.ITEM_TYPE.BOOKWORM);
	   	}
    }

    public GameObject BookWormPrefab
    {
        get{

            // Maps the store ID to a BOOKWORM value by comparing integer values; an ID that
            // matches no value falls back to BOOKWORM and bookWormPrefab.
            int item_id = StoreState.Instance.GetSelectedBookwormID();
            AllStoreItemsData.BOOKWORM[] bookworms = (AllStoreItemsData.BOOKWORM[])System.Enum.GetValues(typeof(AllStoreItemsData.BOOKWORM));
            AllStoreItemsData.BOOKWORM selectedBookworm = AllStoreItemsData.BOOKWORM.BOOKWORM;
            foreach (AllStoreItemsData.BOOKWORM bookworm in bookworms)
            {
                if ((int)bookworm == item_id)
                {
                    selectedBookworm = bookworm;
                    break;
                }
            }

            GameObject worm = bookWormPrefab;
            switch (selectedBookworm)
            {
                case AllStoreItemsData.BOOKWORM.BOOKWORM: worm = bookWormPrefab; break;
                case AllStoreItemsData.BOOKWORM.DRACULA: worm = draculaWormPrefab; break;
                case AllStoreItemsData.BOOKWORM.FRANKENSTEIN: worm = frankWormPrefab; break;
                case AllStoreItemsData.BOOKWORM.INVISIBLE: worm = invisibleWormPrefab; break;
			case AllStoreItemsData.BOOKWORM.MERLIN: worm = merlinWormPrefab; break;
			case AllStoreItemsData.BOOKWORM.MERMAID: worm = mermaidWormPrefab; break;
			case AllStoreItemsData.BOOKWORM.PIRATE: worm = pirateWormPrefab; break;
			case AllStoreItemsData.BOOKWORM.RED_RIDING_HOOD: worm = redHoodWormPrefab; break;
			case AllStoreItemsData.BOOKWORM.RAPUNZEL: worm = repunzelWormPrefab; break;
            }
			return worm;
        }
   
    }


	
	
}
