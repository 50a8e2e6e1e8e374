/*
 * Drives a sprite button whose image flips between two sprites while it is pressed. On release it
 * raises the shared static OnClickEvent, or calls onMovesExhausted instead once movesExhausted is
 * set. show and hide fire Animator triggers and record the requested state, which IsShowing
 * reports.
 */
using UnityEngine;

public class AskQuestionButtonController : BaseMonoBehavior {

	public Sprite clickedImage;
    public bool movesExhausted = false;

    public delegate void OnClick();
    public static event OnClick OnClickEvent;

    private bool isShowing = true;
    public System.Action onMovesExhausted;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown() {
		// Press and release each swap the sprite, so the button returns to its original image
		// after a full click.
		toggleButtonImage();
	}

	void OnMouseUp() {
        if (!movesExhausted)
        {
            OnClickEvent();
        }
        else if (onMovesExhausted != null)
        {
            onMovesExhausted();
        }
		toggleButtonImage();
	}

	void toggleButtonImage() {
		Sprite tmp = transform.GetComponent<SpriteRenderer> ().sprite;
		transform.GetComponent<SpriteRenderer> ().sprite = clickedImage;
		// clickedImage keeps whichever sprite is not being displayed, so each call reverses the
		// previous one.
		clickedImage = tmp;
	}

    void OnDestroy()
    {
        // The event is static and outlives this instance, so clearing it drops every subscriber.
        OnClickEvent = null;
        onMovesExhausted = null;
    }

    public void show() {
        isShowing = true;
		gameObject.GetComponent<Animator> ().SetTrigger ("show");
	}

	public void hide() {
        isShowing = false;
		gameObject.GetComponent<Animator> ().SetTrigger ("hide");
	}

    public bool IsShowing
    {
        get
        {
            // This is the last requested state, not the animation's progress.
            return isShowing;
        }
    }
}
