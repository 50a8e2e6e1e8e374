/*
 * Extends GameObjectBasicAnim with three options: apply the start values when triggered instead of
 * at Start, jump straight to the end values after the delay instead of animating, and destroy the
 * GameObject once finished.
 */
using UnityEngine;

public class GameObjectBasicAnim2 : GameObjectBasicAnim {
	public bool destroy_gameobject= false;

	public bool apply_start_values_onupdate = false;
	public bool animate_on_delay = true;
	
	/// <summary>
	/// Unity calls this Start rather than the base one, so apply_values_on_start is not consulted
	/// here.
	/// </summary>
	private void Start () {
		if(!apply_start_values_onupdate)
			Initialize ();
		
		if( !wait_trigger ){
			if( delay == 0f)
				trigger();
			else if(animate_on_delay)
				Invoke("trigger", delay); 
			else
				Invoke("applyEndValues", delay); 
		}
	}

	/// <summary>
	/// Snaps to the end values, then completes, which also destroys the object when
	/// destroy_gameobject is set.
	/// </summary>
	public void applyEndValues(){
		if( animate_position ){
            transform.position = end_position;
		}
		
		if( animate_scale ){
            transform.localScale = end_scale;
		}
		
		if( animate_rotation ){

		}
		
		if( animate_alpha ){
			// Read here, since Initialize may not have run when start values wait for the trigger.
			GetComponent<SpriteRenderer>().color = new Color(1,1,1,end_alpha);
		}

		onAnimationComplete ();
	}

	/// <summary>
	/// With apply_start_values_onupdate set, the start values and deltas are captured only now,
	/// when the tween begins.
	/// </summary>
	override public void trigger(){
		if(apply_start_values_onupdate)
			Initialize ();

		base.trigger ();
	}

	override protected void onAnimationComplete(){
		updateFunction = null;

		if (destroy_gameobject)
			Destroy (gameObject);
		
	}
	
	/// <summary>
	/// A zero delay always animates. A non-zero delay with animate_on_delay off snaps to the end
	/// values instead.
	/// </summary>
	override public void repeatAnimation(){
		Initialize ();
		
		elapsedTime = 0;
		
		if( delay == 0f)
			trigger();
		else if( animate_on_delay)
			Invoke("trigger", delay); 
		else
			Invoke("applyEndValues", delay); 
	}
}
