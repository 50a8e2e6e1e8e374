/*
 * Tracks achievement unlocks for two game modes: the On* event methods bump per-mode and total
 * counters held in a dictionary and store each one in PlayerPrefs under its enum member's name.
 * UpdateState refreshes the unlocked level numbers from the game state, tests every achievement
 * rule against those counters and levels, and enables and saves each achievement whose set
 * criteria are all met. CheckForNewAchievements runs UpdateState and compares the live list with a
 * snapshot taken at construction or at the previous check, returning the achievements that became
 * enabled.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AchievementState : BaseRewardsState
{
	private static AchievementState _instance;
	/// <summary>
	/// One AchievementData per ACHIEVEMENT member, in enum value order; setAchievementItemEnabled
	/// finds an entry at position value minus one.
	/// </summary>
	public ArrayList achievementStates;
	/// <summary>
	/// Snapshot of achievementStates that CheckForNewAchievements compares against; it holds
	/// separate objects, so enabling a live entry does not change it.
	/// </summary>
	public ArrayList oldAchievementStates;
	
	/// <summary>
	/// One counter per KEYS member, loaded from PlayerPrefs; the On* methods apply ++ through the
	/// indexer, which needs every key present, as GetDataFromPlayerPrefs ensures.
	/// </summary>
	private Dictionary<KEYS, int> _conditionalVariables = new Dictionary<KEYS, int>();

	private AchievementState()
	{
		achievementStates = new ArrayList();
		// Loading comes first so the lists and counters exist; the snapshot is taken last, so
		// achievements already enabled in storage are never reported as new.
		GetDataFromPlayerPrefs();
		UpdateNumberOfLevelsCompleted();
		this.oldAchievementStates = this.Clone(achievementStates) as ArrayList;
	}
	
	public static AchievementState Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = new AchievementState();
			}
			return _instance;
		}
	}
	
	/// <summary>
	/// Adds one to the played counter of ADVENTURE or LIBRARIAN and stores it; other modes change
	/// nothing but still flush PlayerPrefs.
	/// </summary>
	public void OnGamePlayed(GameState.GAME_MODE gameMode)
	{
		switch (gameMode)
		{
		case GameState.GAME_MODE.ADVENTURE:
			_conditionalVariables[KEYS.NUMBER_OF_GAMES_PLAYED_IN_ADVENTURE_MODE]++;
			PlayerPrefs.SetInt(KEYS.NUMBER_OF_GAMES_PLAYED_IN_ADVENTURE_MODE.ToString(),_conditionalVariables[KEYS.NUMBER_OF_GAMES_PLAYED_IN_ADVENTURE_MODE]);
			break;
		case GameState.GAME_MODE.LIBRARIAN:
			_conditionalVariables[KEYS.NUMBER_OF_GAMES_PLAYED_IN_LIBRARIAN_MODE]++;
			PlayerPrefs.SetInt(KEYS.NUMBER_OF_GAMES_PLAYED_IN_LIBRARIAN_MODE.ToString(),_conditionalVariables[KEYS.NUMBER_OF_GAMES_PLAYED_IN_LIBRARIAN_MODE]);
			break;
		default:
			break;
		}
		
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// A win adds one to the mode's won counter and to total wins, and a loss adds one to the
	/// mode's failed counter and to total failures; the played counter is not touched. Example: a
	/// lost LIBRARIAN game with 2 failed and 5 total failures leaves 3 and 6.
	/// </summary>
	public void OnGameCompleted(GameState.GAME_MODE gameMode, bool levelCompleted)
	{
		switch (gameMode)
		{
		case GameState.GAME_MODE.ADVENTURE:
			if (levelCompleted)
			{
				_conditionalVariables[KEYS.NUMBER_OF_GAMES_WON_IN_ADVENTURE_MODE]++;
				PlayerPrefs.SetInt(KEYS.NUMBER_OF_GAMES_WON_IN_ADVENTURE_MODE.ToString(),_conditionalVariables[KEYS.NUMBER_OF_GAMES_WON_IN_ADVENTURE_MODE]);
				_conditionalVariables[KEYS.NUMBER_OF_TOTAL_WINS]++;
				PlayerPrefs.SetInt(KEYS.NUMBER_OF_TOTAL_WINS.ToString(),_conditionalVariables[KEYS.NUMBER_OF_TOTAL_WINS]);
			}
			else
			{
				_conditionalVariables[KEYS.NUMBER_OF_GAMES_FAILED_IN_ADVENTURE_MODE]++;
				_conditionalVariables[KEYS.NUMBER_OF_TOTAL_FAILURES]++;
				PlayerPrefs.SetInt(KEYS.NUMBER_OF_GAMES_FAILED_IN_ADVENTURE_MODE.ToString(),_conditionalVariables[KEYS.NUMBER_OF_GAMES_FAILED_IN_ADVENTURE_MODE]);
				PlayerPrefs.SetInt(KEYS.NUMBER_OF_TOTAL_FAILURES.ToString(),_conditionalVariables[KEYS.NUMBER_OF_TOTAL_FAILURES]);
			}
			break;
		case GameState.GAME_MODE.LIBRARIAN:
			if (levelCompleted)
			{
				_conditionalVariables[KEYS.NUMBER_OF_GAMES_WON_IN_LIBRARIAN_MODE]++;
				_conditionalVariables[KEYS.NUMBER_OF_TOTAL_WINS]++;
				PlayerPrefs.SetInt(KEYS.NUMBER_OF_GAMES_WON_IN_LIBRARIAN_MODE.ToString(),_conditionalVariables[KEYS.NUMBER_OF_GAMES_WON_IN_LIBRARIAN_MODE]);
				PlayerPrefs.SetInt(KEYS.NUMBER_OF_TOTAL_WINS.ToString(),_conditionalVariables[KEYS.NUMBER_OF_TOTAL_WINS]);
			}
			else
			{
				_conditionalVariables[KEYS.NUMBER_OF_GAMES_FAILED_IN_LIBRARIAN_MODE]++;
				_conditionalVariables[KEYS.NUMBER_OF_TOTAL_FAILURES]++;
				PlayerPrefs.SetInt(KEYS.NUMBER_OF_GAMES_FAILED_IN_LIBRARIAN_MODE.ToString(),_conditionalVariables[KEYS.NUMBER_OF_GAMES_FAILED_IN_LIBRARIAN_MODE]);
				PlayerPrefs.SetInt(KEYS.NUMBER_OF_TOTAL_FAILURES.ToString(),_conditionalVariables[KEYS.NUMBER_OF_TOTAL_FAILURES]);
			}
			break;
		default:
			break;
		}
		
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Enables at once every rule whose Moves equals numberOfMoves, without checking that rule's
	/// other criteria or game mode, then counts the find under the adventure-mode key.
	/// </summary>
	public void OnBookwormFound(int numberOfMoves)
	{
		foreach (AchievementRuleData achievementrule in AllAchievementRulesData.allAchievementRules)
		{
			if(achievementrule.Moves == numberOfMoves)
			{
				setAchievementItemEnabled(achievementrule.Achievement);
			}
		}
		
		_conditionalVariables[KEYS.NUMBER_OF_BOOKWORMS_FOUND_IN_ADVENTURE_MODE]++;
		PlayerPrefs.SetInt(KEYS.NUMBER_OF_BOOKWORMS_FOUND_IN_ADVENTURE_MODE.ToString(),
		                   _conditionalVariables[KEYS.NUMBER_OF_BOOKWORMS_FOUND_IN_ADVENTURE_MODE]);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Sets the adventure tutorial flag to 1; any other mode leaves it unchanged.
	/// </summary>
	public void OnTutorialCompleted(GameState.GAME_MODE gameMode)
	{
		if (gameMode==GameState.GAME_MODE.ADVENTURE)
		{
			_conditionalVariables[KEYS.IS_ADVENTURE_TUTORIAL_COMPLETED]=1;
			PlayerPrefs.SetInt(KEYS.IS_ADVENTURE_TUTORIAL_COMPLETED.ToString(),_conditionalVariables[KEYS.IS_ADVENTURE_TUTORIAL_COMPLETED]);
		}
		
		PlayerPrefs.Save();
	}
	
	public void OnQuestionAsked()
	{
		_conditionalVariables[KEYS.NUMBER_OF_QUESTIONS_ASKED_IN_ADVENTURE_MODE]++;
		PlayerPrefs.SetInt(KEYS.NUMBER_OF_QUESTIONS_ASKED_IN_ADVENTURE_MODE.ToString(),_conditionalVariables[KEYS.NUMBER_OF_QUESTIONS_ASKED_IN_ADVENTURE_MODE]);
		PlayerPrefs.Save();
	}
	
	public void OnBookwormHide()
	{
		_conditionalVariables[KEYS.NUMBER_OF_BOOKWORMS_HID_IN_LIBRARIAN_MODE]++;
		PlayerPrefs.SetInt(KEYS.NUMBER_OF_BOOKWORMS_HID_IN_LIBRARIAN_MODE.ToString(),_conditionalVariables[KEYS.NUMBER_OF_BOOKWORMS_HID_IN_LIBRARIAN_MODE]);
		PlayerPrefs.Save();
	}
	
	
	/// <summary>
	/// Each achievement's rule is tested in the branch for its GameMode. A criterion of -1 is not
	/// set; every set criterion must be at or below its counter, and the first one that is higher
	/// skips to the next achievement via continue. Passing enables and saves the achievement, even
	/// if it is already enabled. Example: NumberOfGamesWon 3 with 2 adventure wins is skipped, and
	/// with 3 wins it is enabled.
	/// </summary>
	public override void UpdateState() 
	{
		UpdateNumberOfLevelsCompleted();
		
		foreach(AllAchievementsData.ACHIEVEMENT achievement in System.Enum.GetValues(typeof(AllAchievementsData.ACHIEVEMENT)))
		{
			// A GameMode value other than the three cases matches no branch, so that achievement
			// is never enabled here.
			AchievementRuleData achievementRuleData = AchievementRuleData.GetAchievementRuleDataByName(achievement);
			switch (achievementRuleData.GameMode) 
			{
			case GameState.GAME_MODE.ADVENTURE:
				//none of the achievement criteria was defined.
				if(achievementRuleData.NumberOfGamesPlayed == -1 && achievementRuleData.NumberOfGamesFailed == -1 
				&& achievementRuleData.NumberOfGamesWon == -1 && achievementRuleData.NumberOfWormsFound == -1 
				&& achievementRuleData.QuestionsAsked == -1 && achievementRuleData.AverageTime == -1
				&& achievementRuleData.LevelNumber == -1)
				   continue;
				else if(achievementRuleData.NumberOfGamesPlayed != -1 
				        && achievementRuleData.NumberOfGamesPlayed > _conditionalVariables[KEYS.NUMBER_OF_GAMES_PLAYED_IN_ADVENTURE_MODE])
				   continue;
				else if(achievementRuleData.NumberOfGamesFailed != -1 
				        && achievementRuleData.NumberOfGamesFailed > _conditionalVariables[KEYS.NUMBER_OF_GAMES_FAILED_IN_ADVENTURE_MODE])
				   continue;
				else if(achievementRuleData.NumberOfGamesWon != -1
				        && achievementRuleData.NumberOfGamesWon > _conditionalVariables[KEYS.NUMBER_OF_GAMES_WON_IN_ADVENTURE_MODE])
				   continue;
				else if(achievementRuleData.NumberOfWormsFound != -1 
				        && achievementRuleData.NumberOfWormsFound > _conditionalVariables[KEYS.NUMBER_OF_BOOKWORMS_FOUND_IN_ADVENTURE_MODE])
				   continue;
				else if(achievementRuleData.QuestionsAsked != -1 
				        && achievementRuleData.QuestionsAsked > _conditionalVariables[KEYS.NUMBER_OF_QUESTIONS_ASKED_IN_ADVENTURE_MODE])
				   continue;
				else if(achievementRuleData.AverageTime != -1
				        && achievementRuleData.AverageTime > _conditionalVariables[KEYS.AVERAGE_TIME])
				   continue;
				else if (achievementRuleData.LevelNumber != -1
				        && achievementRuleData.LevelNumber > _numberOfLevelsUnlockedInAdventureMode)
				   continue;
				
				setAchievementItemEnabled(achievementRuleData.Achievement);
				break;
				
			case GameState.GAME_MODE.LIBRARIAN:
				//none of the achievement criteria was defined.
				if(achievementRuleData.NumberOfGamesPlayed == -1 && achievementRuleData.NumberOfGamesFailed == -1 
				&& achievementRuleData.NumberOfGamesWon == -1 && achievementRuleData.HiddenWorms == -1 
				&& achievementRuleData.AverageTime == -1
				&& achievementRuleData.LevelNumber == -1)
				   continue;
				else if(achievementRuleData.NumberOfGamesPlayed != -1 
				        && achievementRuleData.NumberOfGamesPlayed > _conditionalVariables[KEYS.NUMBER_OF_GAMES_PLAYED_IN_LIBRARIAN_MODE])
				   continue;
				else if(achievementRuleData.NumberOfGamesFailed != -1 
				        && achievementRuleData.NumberOfGamesFailed > _conditionalVariables[KEYS.NUMBER_OF_GAMES_FAILED_IN_LIBRARIAN_MODE])
				   continue;
				else if(achievementRuleData.NumberOfGamesWon != -1
				        && achievementRuleData.NumberOfGamesWon > _conditionalVariables[KEYS.NUMBER_OF_GAMES_WON_IN_LIBRARIAN_MODE])
				   continue;
				else if(achievementRuleData.HiddenWorms != -1 
				        && achievementRuleData.HiddenWorms > _conditionalVariables[KEYS.NUMBER_OF_BOOKWORMS_HID_IN_LIBRARIAN_MODE])
				   continue;
				else if(achievementRuleData.AverageTime != -1
				        && achievementRuleData.AverageTime > _conditionalVariables[KEYS.AVERAGE_TIME])
				   continue;
				else if (achievementRuleData.LevelNumber != -1
				        && achievementRuleData.LevelNumber > _numberOfLevelsUnlockedInLibrarianMode)
				   continue;
				
				setAchievementItemEnabled(achievementRuleData.Achievement);
				break;
				
			// Rules without a game mode test totals across both modes. Levels cleared is each
			// mode's last unlocked level minus one, summed: last unlocked 5 in adventure and 3 in
			// librarian give 4 + 2 = 6.
			case null:
				//none of the achievement criteria was defined.
				if(achievementRuleData.TotalWins == -1 && achievementRuleData.TotalFailures == -1 
				   && achievementRuleData.TotalLevelsCleared == -1)
				   continue;
				else if(achievementRuleData.TotalWins != -1 
				        && achievementRuleData.TotalWins > _conditionalVariables[KEYS.NUMBER_OF_TOTAL_WINS])
				   continue;
				else if(achievementRuleData.TotalFailures != -1 
				        && achievementRuleData.TotalFailures > _conditionalVariables[KEYS.NUMBER_OF_TOTAL_FAILURES])
				   continue;
				else if(achievementRuleData.TotalLevelsCleared != -1 
				        && achievementRuleData.TotalLevelsCleared > (_numberOfLevelsUnlockedInAdventureMode - 1) + (_numberOfLevelsUnlockedInLibrarianMode - 1))
				   continue;
				
				setAchievementItemEnabled(achievementRuleData.Achievement);
				break;
			}
		}
	}

	/// <summary>
	/// Writes 0 for every achievement and every counter under the enum member's name, so renaming a
	/// member leaves its stored value unread.
	/// </summary>
	protected override void CreatePlayerPrefs()
	{
		foreach(AllAchievementsData.ACHIEVEMENT achievement in System.Enum.GetValues(typeof(AllAchievementsData.ACHIEVEMENT)))
		{
			PlayerPrefs.SetInt(achievement.ToString(),0);
		}
		
		foreach(BaseRewardsState.KEYS key in System.Enum.GetValues(typeof(KEYS)))
		{
			PlayerPrefs.SetInt(key.ToString(),0);
		}
		
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Rebuilds both collections from PlayerPrefs, clearing them first so a reload does not append
	/// duplicates.
	/// </summary>
	protected override void GetDataFromPlayerPrefs()
	{
		achievementStates.Clear();
		_conditionalVariables.Clear();
		
		// The ACHIEVEMENT_BOOKWORM key marks that defaults were written; if it is missing,
		// CreatePlayerPrefs writes it with the rest and the recursive call takes this branch, so
		// it recurses once.
		if(PlayerPrefs.HasKey(AllAchievementsData.ACHIEVEMENT.ACHIEVEMENT_BOOKWORM.ToString()))
		{
			foreach(AllAchievementsData.ACHIEVEMENT achievement in System.Enum.GetValues(typeof(AllAchievementsData.ACHIEVEMENT)))
			{
				int storedState = PlayerPrefs.GetInt(achievement.ToString());
				// Any stored value other than ENABLED gives DISABLED.
				achievementStates.Add(new AchievementData((int)achievement,achievement, (storedState==(int)AchievementData.STATE.ENABLED?AchievementData.STATE.ENABLED:AchievementData.STATE.DISABLED)));
			}

			foreach(KEYS key in System.Enum.GetValues(typeof(KEYS)))
			{
				_conditionalVariables.Add(key,PlayerPrefs.GetInt(key.ToString()));
			}
		}
		else
		{
			CreatePlayerPrefs();
			GetDataFromPlayerPrefs();
		}
	}
	
	/// <summary>
	/// Sets the achievement's live entry to ENABLED and saves it at once. The entry is found at
	/// position (int)achievement - 1, so this works only when the enum values run 1, 2, 3 and so on
	/// without gaps, matching the load order.
	/// </summary>
	private void setAchievementItemEnabled(AllAchievementsData.ACHIEVEMENT achievement)
	{
		(achievementStates[(int)achievement -1] as AchievementData).State = AchievementData.STATE.ENABLED;
		PlayerPrefs.SetInt(achievement.ToString(),(int)AchievementData.STATE.ENABLED);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Returns achievements that are ENABLED now but were not in the snapshot, including ones
	/// OnBookwormFound enabled since the last check, then retakes the snapshot so a second call
	/// with no change returns an empty list. Entries are compared by position, so both lists must
	/// keep the same length and order.
	/// </summary>
	public List<AllAchievementsData.ACHIEVEMENT> CheckForNewAchievements()
	{
		List<AllAchievementsData.ACHIEVEMENT> newAchievements = new List<AllAchievementsData.ACHIEVEMENT>();
		UpdateState();
		
		for(int i = 0; i < achievementStates.Count; i++)
		{
			AchievementData oldState = oldAchievementStates[i] as AchievementData;
			AchievementData newState = achievementStates[i] as AchievementData;
			if(oldState.State != newState.State
			   && newState.State == AchievementData.STATE.ENABLED)
				newAchievements.Add(oldState.Name);
		}
		
		oldAchievementStates.Clear();
		oldAchievementStates = this.Clone(achievementStates) as ArrayList;
		
		return newAchievements;
	}

	/// <summary>
	/// Builds a new ArrayList with a new AchievementData made from each entry, so the result shares
	/// no item objects with the source.
	/// </summary>
	private IEnumerable Clone(IEnumerable oldList)
	{
		ArrayList newList = new ArrayList();
		foreach (object o in oldList)
		{
			newList.Add(new AchievementData(o as AchievementData));
		}
		
		return newList;
	}
}
