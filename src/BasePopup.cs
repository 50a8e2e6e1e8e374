/*
 * Fades and slides a popup and its listed children in and out, and manages the dimming overlay
 * behind it. Start attaches two idle animation components to the root (alpha plus vertical slide)
 * and two to each child with a SpriteRenderer or a UI Image or Text, one tagged for fade-in and
 * one for fade-out. showPopup activates the object, gets an overlay from the ScreenManager on the
 * main camera, and restarts the fade-in components. hidePopup restarts the fade-out components
 * and, once the fade-out time has passed, onHideAnimationEnd parks the popup, releases the overlay
 * and destroys or deactivates it. Start must run before show or hide, because otherwise
 * triggerAnimByTag finds no components to start.
 */
using UnityEngine;

public class BasePopup : BaseMonoBehavior {

    /// <summary>
    /// Children that fade with the popup. An entry with neither a SpriteRenderer nor an Image or
    /// Text gets no animation, and triggerAnimByTag skips it.
    /// </summary>
    public GameObject[] allChildren;

    /// <summary>
    /// Durations are in seconds. hidePopup also uses FADE_OUT_DURATION as its delay before cleanup,
    /// so the popup is parked only after the fade-out has played.
    /// </summary>
    protected static readonly float FADE_IN_DURATION = 1f;
    protected static readonly float FADE_OUT_DURATION = 0.2f;
    private static Interpolate.EaseType TRANSITION_FADE_IN = Interpolate.EaseType.EaseOutExpo;
    private static Interpolate.EaseType TRANSITION_FADE_OUT;

    /// <summary>
    /// The animation components' own tag field is compared with these strings, which picks which of
    /// the two attached components triggerAnimByTag restarts.
    /// </summary>
    public static readonly string ANIM_TAG_FADE_IN = "fade in";
    public static readonly string ANIM_TAG_FADE_OUT = "fade out";

    /// <summary>
    /// Overlay that ScreenManager.placeOverlayBehind returned. When it is null, the shared overlay
    /// was shown instead, and onHideAnimationEnd hides that overlay rather than removing this one.
    /// </summary>
    protected GameObject _overlay;
	public bool destroyOnHide = false;
	public bool placeOverlay = true;

    // Use this for initialization
    protected void Start()
    {
        //add custom animation component
        GameObjectBasicAnim popupAnim = gameObject.AddComponent<GameObjectBasicAnim>();
        popupAnim.animate_alpha = true;
        popupAnim.start_alpha = 0f;
        popupAnim.end_alpha = 1f;
        popupAnim.animate_position = true;
        // Positions are absolute world coordinates that keep only the popup's own z. The popup
        // slides from y -2 up to y 0 and always ends centred at x 0.
        popupAnim.start_position = new Vector3(0, -2, transform.position.z);
        popupAnim.end_position = new Vector3(0, 0, transform.position.z);
        popupAnim.wait_trigger = true;
        popupAnim.ease_transition = TRANSITION_FADE_IN;
        popupAnim.duration = FADE_IN_DURATION;
        // With apply_values_on_start false, the component's Start does nothing at all. The
        // animation runs only when triggerAnimByTag calls repeatAnimation.
        popupAnim.apply_values_on_start = false;
        popupAnim.tag = ANIM_TAG_FADE_IN;

        // The SpriteRenderer check wins over the UI check. This is the same order triggerAnimByTag
        // uses, so each child is later searched for the kind of component added here.
        foreach (GameObject obj in allChildren) {
            if(obj.GetComponent<SpriteRenderer>() != null)
            {
                GameObjectBasicAnim spanim = obj.AddComponent<GameObjectBasicAnim>();
                spanim.start_alpha = 0f;
                spanim.end_alpha = 1f;
                spanim.animate_alpha = true;
                spanim.wait_trigger = true;
                spanim.duration = FADE_IN_DURATION;
                spanim.ease_transition = Interpolate.EaseType.Linear;
                spanim.apply_values_on_start = false;
                spanim.tag = ANIM_TAG_FADE_IN;
            }else if( obj.GetComponent<UnityEngine.UI.Image>() != null || obj.GetComponent<UnityEngine.UI.Text>() != null){
                CanvasObjectBasicAnim anim = obj.AddComponent<CanvasObjectBasicAnim>();
                anim.start_alpha = 0f;
                anim.end_alpha = 1f;
                anim.animate_alpha = true;
                anim.wait_trigger = true;
                anim.duration = FADE_IN_DURATION;
                anim.ease_transition = Interpolate.EaseType.Linear;
                anim.apply_values_on_start = false;
                anim.tag = ANIM_TAG_FADE_IN;
            }
        }


        //add custom animation component
        GameObjectBasicAnim popupAnimHid = gameObject.AddComponent<GameObjectBasicAnim>();
        popupAnimHid.animate_alpha = true;
        popupAnimHid.start_alpha = 1f;
        popupAnimHid.end_alpha = 0f;
        popupAnimHid.animate_position = true;
        popupAnimHid.start_position = new Vector3(0, 0, transform.position.z);
        // The fade-out moves the popup on upward, from y 0 to y 1, while it fades over the shorter
        // 0.2 s.
        popupAnimHid.end_position = new Vector3(0, 1, transform.position.z);
        popupAnimHid.wait_trigger = true;
        popupAnimHid.ease_transition = TRANSITION_FADE_OUT;
        popupAnimHid.duration = FADE_OUT_DURATION;
        popupAnimHid.apply_values_on_start = false;
        popupAnimHid.tag = ANIM_TAG_FADE_OUT;

        foreach (GameObject obj in allChildren) {
            if(obj.GetComponent<SpriteRenderer>() != null)
            {
                GameObjectBasicAnim spanimHid = obj.AddComponent<GameObjectBasicAnim>();
                spanimHid.start_alpha = 1f;
                spanimHid.end_alpha = 0f;
                spanimHid.animate_alpha = true;
                spanimHid.wait_trigger = true;
                spanimHid.duration = FADE_OUT_DURATION;
                spanimHid.ease_transition = Interpolate.EaseType.Linear;
                spanimHid.apply_values_on_start = false;
                spanimHid.tag = ANIM_TAG_FADE_OUT;
            }else if( obj.GetComponent<UnityEngine.UI.Image>() != null || obj.GetComponent<UnityEngine.UI.Text>() != null  ){
                CanvasObjectBasicAnim anim = obj.AddComponent<CanvasObjectBasicAnim>();
                anim.start_alpha = 1f;
                anim.end_alpha = 0f;
                anim.animate_alpha = true;
                anim.wait_trigger = true;
                anim.duration = FADE_OUT_DURATION;
                anim.ease_transition = Interpolate.EaseType.Linear;
                anim.apply_values_on_start = false;
                anim.tag = ANIM_TAG_FADE_OUT;
            }
        }
    }

    /// <summary>
    /// Every animation component of the matching kind on obj is cancelled first, and then only
    /// those whose tag equals the given tag are restarted. This stops a fade-in that is still
    /// running when hide is called, so the two never write alpha at once. An object with neither a
    /// SpriteRenderer nor an Image or Text is left untouched, and that includes the popup root.
    /// </summary>
    protected void triggerAnimByTag(GameObject obj, string tag)
    {
        if (obj.GetComponent<SpriteRenderer>() != null)
        {
            GameObjectBasicAnim[] anims = obj.GetComponents<GameObjectBasicAnim>();
            foreach (GameObjectBasicAnim anim in anims)
            {
                anim.cancelAnimation();

                if (anim.tag.Equals(tag))
                {
                    anim.repeatAnimation();
                }
            }
        }
        else if (obj.GetComponent<UnityEngine.UI.Image>() != null || obj.GetComponent<UnityEngine.UI.Text>() != null)
        {
            CanvasObjectBasicAnim[] anims = obj.GetComponents<CanvasObjectBasicAnim>();
            foreach (CanvasObjectBasicAnim anim in anims)
            {
                anim.cancelAnimation();

                if (anim.tag.Equals(tag))
                {
                    anim.repeatAnimation();
                }
            }
        }
    }

    void Update () {
        
    }

	/// <summary>
	/// Overridable entry point. Activation must come before the animations are triggered, because
	/// Update does not run on an inactive object.
	/// </summary>
	virtual public void showPopup()
	{
		gameObject.SetActive (true);

		if (placeOverlay) {
			// When placeOverlayBehind returns null, the popup falls back to the shared overlay.
			// onHideAnimationEnd mirrors this choice.
			_overlay = Camera.main.GetComponent<ScreenManager> ().placeOverlayBehind (gameObject);
			if (_overlay == null)
				Camera.main.GetComponent<ScreenManager> ().showOverlay ();
		}


		triggerAnimByTag (gameObject, ANIM_TAG_FADE_IN);
		
		foreach (GameObject obj in allChildren) {
			triggerAnimByTag (obj, ANIM_TAG_FADE_IN);
		}

	}

	/// <summary>
	/// The components are cancelled and restarted, so calling hide during a fade-in reverses it at
	/// once.
	/// </summary>
	virtual public void hidePopup()
	{
		triggerAnimByTag(gameObject, ANIM_TAG_FADE_OUT);
		
		foreach (GameObject obj in allChildren) {
			triggerAnimByTag(obj, ANIM_TAG_FADE_OUT);
		}
		// Invoke calls the method by its name after 0.2 s, so the string must stay equal to the
		// method name if the method is renamed.
		Invoke ("onHideAnimationEnd", FADE_OUT_DURATION);
	}

	virtual protected void onHideAnimationEnd(){
        // Parks the popup at y -30 before it is deactivated. The next showPopup puts it back,
        // because each fade-in restarts from its start_position.
        transform.position = new Vector3( 0, -30, transform.position.z);
		if (placeOverlay) {

			// Releases whichever overlay showPopup used: the one it placed, or the shared one.
			if (_overlay != null) {
				Camera.main.GetComponent<ScreenManager> ().removeOverlay (_overlay);
				_overlay = null;
			} else {
				Camera.main.GetComponent<ScreenManager> ().hideOverlay ();
			}
		}
		
		if (destroyOnHide)
			Destroy (gameObject);
		else
			gameObject.SetActive (false);
	}

	/// <summary>
	/// Unity's object-to-bool conversion is false for null and for already destroyed objects. This
	/// keeps the placed overlay from outliving the popup when the popup is destroyed by any path.
	/// </summary>
	void OnDestroy(){
					if(_overlay)
						Destroy (_overlay);
	}

	/// <summary>
	/// Destroys the overlay and the popup at once, with no fade-out.
	/// </summary>
	public void destroySelf()
	{
		if(_overlay)
			Destroy (_overlay);
		Destroy (gameObject);
	}


}
