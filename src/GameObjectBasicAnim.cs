/*
 * Tweens a GameObject's Transform position and scale, and its SpriteRenderer alpha, from start
 * values to end values over duration seconds. It follows the same Initialize, trigger, per-frame
 * DoUpdate and completion flow as the Canvas version. Alpha is written as white with the tweened
 * alpha. trigger, onAnimationComplete and repeatAnimation are virtual, and Initialize and
 * updateFunction are protected, so GameObjectBasicAnim2 can change how the tween starts and ends.
 */
using UnityEngine;

public class GameObjectBasicAnim : MonoBehaviour {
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
	/// <summary>
	/// Looked up only in Initialize, and DoUpdate uses it without a null check. Animating alpha
	/// therefore needs a SpriteRenderer and a prior Initialize.
	/// </summary>
	protected SpriteRenderer spriteRenderer;
	

	//tween function variables
	protected float elapsedTime;
	private Interpolate.Function tweenFunction;
	protected delegate void onUpdate();
	protected onUpdate updateFunction;

    public string tag;
	
	private void Start () {
		// With apply_values_on_start false, nothing happens at start, and the tween runs only
		// through repeatAnimation.
		if(apply_values_on_start) {
			Initialize ();
		
			if( !wait_trigger ){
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
	
	virtual public void trigger(){
		updateFunction = DoUpdate;
	}
	
	protected void Initialize(){
		tweenFunction = Interpolate.Ease( this.ease_transition );

		if( animate_position ){
			position_dx = end_position.x - start_position.x;
			position_dy = end_position.y - start_position.y;
			transform.position = start_position;
		}
		
		if( animate_scale ){
			scale_dx = end_scale.x - start_scale.x;
			scale_dy = end_scale.y - start_scale.y;
			transform.localScale = start_scale;
		}
		
		if( animate_rotation ){
		}
		
		if( animate_alpha ){
			alpha_da = end_alpha - start_alpha;
			spriteRenderer = GetComponent<SpriteRenderer>();
			// RGB is forced to 1, so any tint on the sprite is replaced by white.
			spriteRenderer.color = new Color( 1,1,1,start_alpha );

		}
	}
	
	private void DoUpdate() {

		if( animate_position ){
			float animPosX = tweenFunction( start_position.x, position_dx, elapsedTime, duration);
			float animPosY = tweenFunction( start_position.y, position_dy, elapsedTime, duration);
			// Position is written only when both results are numbers. A NaN result leaves the
			// object where it is for that frame.
			if( !float.IsNaN(animPosX) && !float.IsNaN(animPosY) )
				transform.position = new Vector3(animPosX, animPosY, transform.position.z ); 	
		}
		
		if( animate_scale ){
			float scaleX = tweenFunction( start_scale.x, scale_dx, elapsedTime, duration);
			float scaleY = tweenFunction( start_scale.y, scale_dy, elapsedTime, duration);
			transform.localScale = new Vector3( scaleX, scaleY, transform.localScale.z );
		}
		
		if( animate_rotation ){
		}
		
		if( animate_alpha ){
			spriteRenderer.color = new Color(1,1,1, tweenFunction(start_alpha, alpha_da, elapsedTime, duration));
		}
		
		//anim ended
		if( elapsedTime > duration ){
			onAnimationComplete();
		}
			
		elapsedTime += Time.deltaTime;
	}
	
	/// <summary>
	/// Virtual so the subclass can also destroy the object at the end.
	/// </summary>
	virtual protected void onAnimationComplete(){
		updateFunction = null;

	}
	
	virtual public void repeatAnimation(){
		Initialize ();
		
		elapsedTime = 0;
		
		if( delay == 0f)
			trigger();
		else 
			Invoke("trigger", delay); 
	}

	/// <summary>
	/// Stops a pending delayed trigger and the running tween. The object keeps its current
	/// position, scale and alpha.
	/// </summary>
	public void cancelAnimation(){

		CancelInvoke ("trigger");

		elapsedTime = 0;
		updateFunction = null;
	}

}
