/*
 * Sets up its CanvasObjectBasicAnim to move from one rect width right of this panel to the panel's
 * anchored position, both converted with TransformPoint, then calls repeatAnimation.
 */
using UnityEngine;
using UnityEngine.UI;

public class HelpScreenObject : MonoBehaviour {
    private RectTransform rectTransform;




    void Start()
    {
        rectTransform = GetComponent<RectTransform>();
        GetComponent<CanvasObjectBasicAnim>().start_position = transform.TransformPoint(new Vector3(rectTransform.position.x + rectTransform.rect.width, rectTransform.position.y, 0));
        GetComponent<CanvasObjectBasicAnim>().end_position = transform.TransformPoint(GetComponent<RectTransform>().anchoredPosition);
        GetComponent<CanvasObjectBasicAnim>().repeatAnimation();

    }

    void Update()
    {

    }
}
