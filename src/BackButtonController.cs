/*
 * Pins this object near the top-left corner of the main camera's view.
 */
using UnityEngine;

public class BackButtonController : MonoBehaviour {

    // Use this for initialization
    void Start () {
        gameObject.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0.02f, 0.995f, 0));
        var temp = GetComponent<RectTransform>().position;
        // Zeroing z keeps the button on the camera's plane.
        GetComponent<RectTransform>().position = new Vector3(temp.x, temp.y, 0);
	}
}
