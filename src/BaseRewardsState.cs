/*
 * Shared base for the achievement and store state holders: subclasses create, load and evaluate
 * their PlayerPrefs data, and read each mode's last unlocked level through one helper.
 */
using UnityEngine;

public abstract class BaseRewardsState 
{
	/// <summary>
	/// Each member's name is also its PlayerPrefs key, so renaming one orphans its stored count.
	/// </summary>
	public enum KEYS
	{
		NUMBER_OF_GAMES_PLAYED_IN_LIBRARIAN_MODE,
		NUMBER_OF_GAMES_PLAYED_IN_ADVENTURE_MODE,
		NUMBER_OF_GAMES_WON_IN_LIBRARIAN_MODE,
		NUMBER_OF_GAMES_WON_IN_ADVENTURE_MODE,
		NUMBER_OF_GAMES_FAILED_IN_LIBRARIAN_MODE,
		NUMBER_OF_GAMES_FAILED_IN_ADVENTURE_MODE,
        NUMBER_OF_TOTAL_WINS,
		NUMBER_OF_TOTAL_FAILURES,
		NUMBER_OF_TOTAL_LEVELS_CLEARED,
		NUMBER_OF_BOOKWORMS_FOUND_IN_ADVENTURE_MODE,
		NUMBER_OF_QUESTIONS_ASKED_IN_ADVENTURE_MODE,
        NUMBER_OF_BOOKWORMS_HID_IN_LIBRARIAN_MODE,
		IS_ADVENTURE_TUTORIAL_COMPLETED,		
		AVERAGE_TIME,
	}
	
	protected int _numberOfLevelsUnlockedInLibrarianMode;
	protected int _numberOfLevelsUnlockedInAdventureMode;

	protected abstract void CreatePlayerPrefs();
	public abstract void UpdateState();
	protected abstract void GetDataFromPlayerPrefs();
	
	protected BaseRewardsState()
	{
	}
	
	/// <summary>
	/// Call before comparing rules with level numbers; it reads current progress from the game
	/// state.
	/// </summary>
	protected void UpdateNumberOfLevelsCompleted()
	{
		_numberOfLevelsUnlockedInAdventureMode = GameState.Instance.getLastUnlockedLevel(GameState.GAME_MODE.ADVENTURE);
		_numberOfLevelsUnlockedInLibrarianMode = GameState.Instance.getLastUnlockedLevel(GameState.GAME_MODE.LIBRARIAN);
	}
}
