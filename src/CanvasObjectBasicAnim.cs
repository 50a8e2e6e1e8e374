/*
 * Tweens a UI element's RectTransform position and scale, and the alpha of its Image and Text,
 * from start values to end values over duration seconds. Initialize picks the ease function,
 * stores each delta (end minus start) and applies the start values. trigger sets updateFunction,
 * so Update then calls DoUpdate every frame until elapsedTime passes duration. repeatAnimation
 * re-initialises and restarts the tween, and cancelAnimation stops both a pending delayed trigger
 * and a running tween.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanvasObjectBasicAnim : MonoBehaviour {
	public bool apply_values_on_start = true;
	public Vector3 start_position;
	public Vector3 start_scale;
	public Vector3 start_rotation;
	public float start_alpha;

	public Vector3 end_position;
	public Vector3 end_scale;
	public Vector3 end_rotation;
	public float end_alpha;

	public bool animate_position = false;
	public bool animate_scale = false;
	public bool animate_rotation = false;
	public bool animate_alpha = false;

	public float duration;
	public float delay;
	public bool wait_trigger;
	public Interpolate.EaseType ease_transition = Interpolate.EaseType.Linear;

	private float position_dx;
	private float position_dy;

	private float scale_dx;
	private float scale_dy;

	private float rotation_dx;
	private float rotation_dy;

	private float alpha_da;
	private Interpolate.Function tween_function;
	private Image image;
	private Text text;
	private RectTransform rectTransform;

	//tween function variables
	protected float elapsedTime;
	private Interpolate.Function tweenFunction;
	private delegate void onUpdate();
	private onUpdate updateFunction;

    public string tag;

	private void Start () {
		// With apply_values_on_start false, Start does nothing. The tween then starts only through
		// repeatAnimation, which runs Initialize first.
		if (apply_values_on_start) {
			Initialize ();

			if( !wait_trigger ){
				// delay is in seconds. cancelAnimation cancels the name-based Invoke.
				if( delay == 0f)
					trigger();
				else
					Invoke("trigger", delay); 
			}
		}

	}
	
	private void Update () {
		if( updateFunction != null ){
			updateFunction();
		}
	}

	public void trigger(){
		updateFunction = DoUpdate;
	}

	private void Initialize(){
		rectTransform = GetComponent<RectTransform>();
		// The ease is resolved on each Initialize, so a changed ease_transition takes effect on
		// the next repeatAnimation.
		tweenFunction = Interpolate.Ease( this.ease_transition );

		if( animate_position ){
			position_dx = end_position.x - start_position.x;
			position_dy = end_position.y - start_position.y;
            // This sets the world-space position and applies start_position's z here. DoUpdate
            // keeps whatever z the element already has.
            rectTransform.position = start_position;
		}
		
		if( animate_scale ){
			scale_dx = end_scale.x - start_scale.x;
			scale_dy = end_scale.y - start_scale.y;
            rectTransform.localScale = start_scale;
		}
		
		if( animate_rotation ){
		}
		
		if( animate_alpha ){
			alpha_da = end_alpha - start_alpha;

			image = GetComponent<Image>();
			if( image != null ){
                // Only the alpha is replaced and the existing RGB stays, so a tinted Image keeps
                // its colour.
                image.color = new Color(image.color.r, image.color.g, image.color.b, start_alpha);
			}

			text = GetComponent<Text>();
			if( text != null ){
                text.color = new Color(text.color.r, text.color.g, text.color.b, start_alpha);
			}
		}
	}

	private void DoUpdate() {
		if( animate_position ){
            // Each tween call takes the start value, the total change, the elapsed time and the
            // duration. For example, start_alpha 0 with alpha_da 1 rises toward 1 as elapsedTime
            // nears duration.
            rectTransform.position = new Vector3( tweenFunction( start_position.x, position_dx, elapsedTime, duration), tweenFunction( start_position.y, position_dy, elapsedTime, duration), rectTransform.position.z );
		}
		
		if( animate_scale ){
            rectTransform.localScale = new Vector3( tweenFunction( start_scale.x, scale_dx, elapsedTime, duration), tweenFunction( start_scale.y, scale_dy, elapsedTime, duration), rectTransform.localScale.z );
		}
		
		if( animate_rotation ){
		}
		
		if( animate_alpha ){

			if( image != null )
                image.color = new Color(image.color.r, image.color.g, image.color.b, tweenFunction(start_alpha, alpha_da, elapsedTime, duration));

			if( text != null )
                text.color = new Color(text.color.r, text.color.g, text.color.b, tweenFunction(start_alpha, alpha_da, elapsedTime, duration));
		}

		//anim ended
		if( elapsedTime > duration ){
			onAnimationComplete();
		}
			
		elapsedTime += Time.deltaTime;
	}

	private void onAnimationComplete(){
		updateFunction = null;		
	}

	/// <summary>
	/// Re-applies the start values, so the element jumps back to its start state before it animates
	/// again.
	/// </summary>
	virtual public void repeatAnimation(){
		Initialize ();
		
		elapsedTime = 0;
		
		if( delay == 0f)
			trigger();
		else 
			Invoke("trigger", delay); 
	}

	/// <summary>
	/// Leaves the element at whatever values the last frame set. No start or end values are
	/// applied.
	/// </summary>
	public void cancelAnimation(){
		CancelInvoke ("trigger");

		elapsedTime = 0;
		updateFunction = null;
	}
}
