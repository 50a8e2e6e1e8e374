using System.Collections.Generic;

/// <summary>
/// Serializable holder for level states.
/// </summary>
[System.Serializable]
class SavedState {
    /**
	 * A new list is created ONLY when game is installed newly on the device
	 **/
	public List<int> levelStates;
}
