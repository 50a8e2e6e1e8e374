using UnityEngine;

public class BaseRewardsIcon : MonoBehaviour
{	
	public int ID;
	public string Description;
	public Sprite image;
	
	public enum ICON_TYPE {
		STORE_ICON,
		ACHIEVEMENT_ICON
	}
}
