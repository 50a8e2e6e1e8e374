/*
 * Lets the shelf be dragged vertically by keeping the offset between object and pointer from the
 * press. The new y is clamped to scrollerMinY..scrollerMaxY and x stays fixed.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider2D))]
public class ShelfSliderScript : MonoBehaviour {

	private Vector3 screenPoint;
	private Vector3 offset;
	public float scrollerMinY;
	public float scrollerMaxY;
	
	// Use this for initialization
	void Awake () {
	
	}
	
	void OnMouseDown () {

		// The pointer's y is scaled by 1.5 both here and during the drag, so vertical pointer
		// motion moves the object more than one to one.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y * 1.5f, screenPoint.z));
		
	}

	void OnMouseDrag () {
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y * 1.5f, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;

		// Locks movement to the vertical axis.
		curPosition.x = gameObject.transform.position.x;

		if(curPosition.y < scrollerMinY){
			curPosition.y = scrollerMinY;
		}else if(curPosition.y > scrollerMaxY){
			curPosition.y = scrollerMaxY;
		}
		transform.position = curPosition;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
