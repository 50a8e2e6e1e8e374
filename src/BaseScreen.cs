/*
 * Screen base class whose show and hide just toggle the GameObject's active state.
 */
using UnityEngine;

public class BaseScreen : BaseMonoBehavior {
    public ScreenManager.SCREEN_TYPE screenType;

	public virtual void showScreen()
	{
		gameObject.SetActive (true);
	}
	
	public virtual void hideScreen()
	{
		gameObject.SetActive (false);
	}
}
