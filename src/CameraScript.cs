using UnityEngine;

/// <summary>
/// Rescales the orthographic camera so the world width matches the canvas, then stretches the
/// canvas height to fill the view.
/// </summary>
public class CameraScript : BaseMonoBehavior
{

    public Canvas canvas; // level canvas whose width is to be maintained
    public GameObject scrollArea; // elements that have same size as canvas
    public GameObject list; // level screen elements list
    private float cameraWidth;
    private float requiredCameraWidth;

    // Use this for initialization
    void Start()
    {
        // Half of the canvas' scaled world width, the value the camera's right edge should reach.
        requiredCameraWidth = ((canvas.GetComponent<RectTransform>().localScale.x * canvas.GetComponent<RectTransform>().rect.width) / 2);
        cameraWidth = Camera.main.ViewportToWorldPoint(new Vector2(1, 0)).x;

        // Size scales with width: a right edge at 4 with 6 required multiplies orthographicSize by
        // 1.5.
        Camera.main.GetComponent<Camera>().orthographicSize = Camera.main.GetComponent<Camera>().orthographicSize * requiredCameraWidth / cameraWidth;
        float height = (Camera.main.orthographicSize * 2) / canvas.transform.localScale.y;
        canvas.GetComponent<RectTransform>().sizeDelta = new Vector2(canvas.GetComponent<RectTransform>().sizeDelta.x, height);


    }

    // Update is called once per frame
    void Update()
    {
    }


}
