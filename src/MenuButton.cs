using UnityEngine;

public class MenuButton : MonoBehaviour {
	// for calling from within menu
	public delegate void MenuButtonClickHandler (GameObject clickedObject);
	/// <summary>
	/// Static and single-cast: SettingsController assigns it with = and OnDestroy clears it, so
	/// only one menu listener exists at a time.
	/// </summary>
	public static MenuButtonClickHandler MenuButtonClickEvent;
	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {
	}
	void OnMouseDown () {
		// Invoked without a null check, so a click before a listener is assigned would throw.
		MenuButtonClickEvent(gameObject);
	}
	void OnDestroy () {
		MenuButtonClickEvent = null;
	}
}
