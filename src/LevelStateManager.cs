/*
 * Lazily created singleton that caches one LevelIcon per level, keyed from 1 to TOTAL_LEVELS and
 * built from the level states in GameState. refreshLevelState must run before
 * GetLevelInfoByNumber, because icons stays null until then.
 */
using System.Collections.Generic;

public class LevelStateManager
{
	private Dictionary<int, LevelIcon> icons;
	private static LevelStateManager _instance;

	private LevelStateManager()
	{
	}
	
	/// <summary>
	/// Builds a new dictionary on each call, so repeated calls replace the cache rather than adding
	/// duplicate keys.
	/// </summary>
	public void refreshLevelState() {
		icons = new Dictionary<int, LevelIcon> ();
				for (int i = 0; i < GameConstants.TOTAL_LEVELS; i ++) {
			int levelState = GameState.Instance.getLevelState (i + 1);
			LevelIcon icon = new LevelIcon ();
			icon.Number = i + 1;
			// A state of -1 marks a level disabled, and 0 to 3 map to ZERO through THREE. Any
			// other value leaves State at its default.
			switch (levelState) {
			case -1:
				icon.State = LevelIcon.ICON_STATE.DISABLED;
				icon.Disabled = true;
				break;
			case 0:
				icon.State = LevelIcon.ICON_STATE.ZERO;
				break;
			case 1:
				icon.State = LevelIcon.ICON_STATE.ONE;
				break;
			case 2:
				icon.State = LevelIcon.ICON_STATE.TWO;
				break;
			case 3:
				icon.State = LevelIcon.ICON_STATE.THREE;
				break;
			default : 
				break;
			}
			icons.Add (i + 1, icon);
		}
	}

	public static LevelStateManager instance() {
		if (_instance == null) {
			_instance = new LevelStateManager();
		}
		return _instance;
	}

	/// <summary>
	/// Returns null for a level number that is not in the cache.
	/// </summary>
	public LevelIcon GetLevelInfoByNumber(int number) {
		LevelIcon info = null;
		if (icons.ContainsKey (number)) {
			icons.TryGetValue (number, out info); 
		}
		return info;
	}
	
}
