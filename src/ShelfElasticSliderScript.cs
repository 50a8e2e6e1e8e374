/*
 * Gives the shelf stack flick scrolling through a 2D rigidbody and turns short taps into book
 * clicks. Drags push the body up or down in proportion to the pointer's movement per frame, and a
 * still pointer stops it. Update eases the stack back whenever it passes the scroll bounds. On
 * release, a press that barely moved is raycast and forwarded to the book under it as a down
 * message followed shortly by an up message.
 */
using UnityEngine;

public class ShelfElasticSliderScript : MonoBehaviour {

	[SerializeField] //for testing
	private int dragThreshold = 12;
	public float scrollFactor = 9f;

	private Vector3 mousePoint;
	private Vector3 mouseDownPoint;
	private float direction;

	public float scrollerMinY;
	public float scrollerMaxY;
	
	/// <summary>
	/// Drag frames in a row that moved less than dragThreshold; once it passes 3 the body is
	/// stopped.
	/// </summary>
	private int consicutiveIdleTouch;

	private Vector3 offset;
	private GameObject bookClicked;

	private bool slideWithBook = true;

	// Use this for initialization
	void Awake () {
	}

	void OnMouseDown () {
		mousePoint = mouseDownPoint = Input.mousePosition;
	}

	void OnMouseDrag () {
		// Signed distance moved since the last drag frame: positive when moving up, negative when
		// moving down. The whole 2D distance is used, so sideways motion adds to it.
		direction = Vector3.Magnitude(Input.mousePosition - mousePoint);
		//downward
		if (Input.mousePosition.y < mousePoint.y)
			direction *= -1;

		mousePoint = Input.mousePosition;

		if (Mathf.Abs(direction) < dragThreshold) {
			//idle touch;
			++consicutiveIdleTouch;
			if(consicutiveIdleTouch > 3){
				rigidbody2D.velocity = Vector2.zero;
			}
		} else {
			consicutiveIdleTouch = 0;
			// Example: 20 pixels up in one frame with scrollFactor 9 adds an upward force of 180.
			rigidbody2D.AddForce (new Vector2 (0f, direction * scrollFactor));
		}
	}

	/*************Extra Functions*****************/
	void OnMouseUp () {
		if(slideWithBook){
			// Delayed a little so that the tap test in openBook reads the pointer after release.
			Invoke ("openBook", 0.05f);
		}
	}

	void OnMouseUpAnimation(){
		if(slideWithBook && bookClicked != null){
			bookClicked.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
			bookClicked = null;
		}
	}
	
	void Update(){
		// Each frame moves a deltaTime fraction of the way back toward the bound it passed and
		// stops the body, so overscroll settles gradually.
		if (transform.position.y < scrollerMinY) {
			transform.position = Vector3.Lerp(transform.position, 
				                          new Vector3(transform.position.x, scrollerMinY, transform.position.z), Time.deltaTime);
			rigidbody2D.velocity = Vector2.zero;
		} else if (transform.position.y > scrollerMaxY) {
			transform.position = Vector3.Lerp(transform.position, 
			                                  new Vector3(transform.position.x, scrollerMaxY, transform.position.z), Time.deltaTime);
			rigidbody2D.velocity = Vector2.zero;
		}
	}


	/*****Methods******/
	private void openBook(){
		// Compares against the press point rather than the last drag point, so a drag that returns
		// close to where it started still counts as a tap.
		if(Vector3.Magnitude(Input.mousePosition - mouseDownPoint) < dragThreshold){
			mousePoint = Input.mousePosition;
			Vector3 clickPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// Layer mask 1 limits the cast to layer 0 and casts 10 units along −z from the touch
			// point.
			RaycastHit2D hit = Physics2D.Raycast(clickPoint, -Vector3.forward, 10f, 1);
			
			if(hit.collider != null && hit.collider.gameObject.tag.Equals(GameConstants.TAG_BOOK)){
				hit.collider.gameObject.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
				bookClicked = hit.collider.gameObject;
				// The book gets its up message 0.05 seconds after its down message, through
				// OnMouseUpAnimation.
				Invoke("OnMouseUpAnimation", 0.05f);
			}
			
		}	
	}
}
