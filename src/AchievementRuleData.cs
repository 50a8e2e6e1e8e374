/*
 * Describes the conditions for one achievement as a set of optional thresholds plus the text to
 * show for it. Numeric fields default to -1, GameMode to null and the text to an empty string when
 * a rule leaves them unset. GetAchievementRuleDataByName looks a rule up by achievement in the
 * static table held by AllAchievementRulesData.
 */
using UnityEngine;

/// <summary>
/// Achievement rule data.
/// </summary>
public class AchievementRuleData {

	public AllAchievementsData.ACHIEVEMENT Achievement;
	
	public int NumberOfGamesPlayed;
	
	public int NumberOfGamesFailed;
	
	public int NumberOfGamesWon;
	
	public int TotalWins;
	
	public int TotalFailures;
	
	public int TotalLevelsCleared;
	
	public int NumberOfWormsFound;
	
	public GameState.GAME_MODE? GameMode;
	
	public int QuestionsAsked;
	
	public int HiddenWorms;
	
	public int Moves;
	
	public int AverageTime;
	
	public int LevelNumber;
	
	public string textToDisplay;
	
	/// <summary>
	/// Callers in AllAchievementRulesData pass every argument by position, so inserting or
	/// reordering parameters silently shifts values into other fields; level is the fourteenth
	/// argument and lands in LevelNumber.
	/// </summary>
	public AchievementRuleData(AllAchievementsData.ACHIEVEMENT achievement, 
	                           int numberOfGamesPlayed=-1, int numberOfGamesFailed=-1,
	                           int numberOfGamesWon=-1, int totalWins=-1,  int totalFailures=-1,
	                           int totalLevelsCleared=-1, int numberOfWormsFound=-1,
	                           GameState.GAME_MODE? gameMode=null, int questionsAsked=-1,
	                           int hiddenWorms=-1, int moves=-1, int averageTime=-1, int level=-1, string displayText="")
	{
		Achievement 			= achievement;
		NumberOfGamesPlayed		= numberOfGamesPlayed;
		NumberOfGamesFailed 	= numberOfGamesFailed;
		NumberOfGamesWon 		= numberOfGamesWon;
		TotalWins				= totalWins;
		TotalFailures			= totalFailures;
		TotalLevelsCleared		= totalLevelsCleared;
		NumberOfWormsFound		= numberOfWormsFound;
		GameMode				= gameMode;
		QuestionsAsked			= questionsAsked;
		HiddenWorms				= hiddenWorms;
		Moves					= moves;
		AverageTime				= averageTime;
		LevelNumber				= level;
		textToDisplay			= displayText;
	}
	
	/// <summary>
	/// Scans the whole table with no early exit, so if an achievement had two rules the later one
	/// would win; returns null when none matches.
	/// </summary>
	public static AchievementRuleData GetAchievementRuleDataByName(AllAchievementsData.ACHIEVEMENT achievement){
		AchievementRuleData achievementRule = null;
		foreach(AchievementRuleData data in AllAchievementRulesData.allAchievementRules){
			if(data.Achievement == achievement){
				achievementRule = data;
			}
		}
		return achievementRule;
	}
}
