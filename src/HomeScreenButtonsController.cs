using UnityEngine;

public class HomeScreenButtonsController : BaseMonoBehavior
{
    // Use this for initialization
    void Start ()
    {
        // Only logs the starting world position; layout is not changed.
        Debug.Log(GetComponent<RectTransform>().position);
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
