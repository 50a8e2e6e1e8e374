/*
 * Holds the fixed rule for each achievement, read through
 * AchievementRuleData.GetAchievementRuleDataByName.
 */
using UnityEngine;

/// <summary>
/// All achievement rules data.
/// </summary>
public class AllAchievementRulesData{
		
		/// <summary>
		/// Arguments are positional: BOOKWORM's 100 lands in TotalLevelsCleared, LUCKY_DUCK's 1 and
		/// EARLY_BIRD's 2 in Moves, WORMY_APPLE's 25 in TotalFailures, and the 100 for JUICY_WORM
		/// and LIBRARIAN in NumberOfGamesPlayed. The LIBRARIAN_MODE level and text read
		/// UNLOCK_LIBRARIAN_MODE_ON once, when this static array is first built, so later changes
		/// to IS_PAID_VERSION do not update them.
		/// </summary>
		public static readonly AchievementRuleData[] allAchievementRules = new AchievementRuleData[]{
			new AchievementRuleData(AllAchievementsData.ACHIEVEMENT.ACHIEVEMENT_BOOKWORM, -1, -1, -1, -1, -1, 100, -1,null,-1,-1,-1,-1,-1,"Achieve by winning All 100 levels."),
			new AchievementRuleData(AllAchievementsData.ACHIEVEMENT.LUCKY_DUCK, -1, -1, -1, -1, -1, -1, -1,GameState.GAME_MODE.ADVENTURE,-1,-1,1,-1,-1,"Achieve by finding bookworm in 1 move."),
			new AchievementRuleData(AllAchievementsData.ACHIEVEMENT.EARLY_BIRD, -1, -1, -1, -1, -1, -1, -1,GameState.GAME_MODE.ADVENTURE,-1,-1,2,-1,-1,"Achieve by finding bookworm in 2 moves."),
			new AchievementRuleData(AllAchievementsData.ACHIEVEMENT.JUICY_WORM, 100, -1, -1, -1, -1, -1, -1,GameState.GAME_MODE.ADVENTURE,-1,-1,-1,-1,-1,"Achieve by playing 100 games in Adventure mode."),
			new AchievementRuleData(AllAchievementsData.ACHIEVEMENT.WORMY_APPLE, -1, -1, -1, -1, 25, -1, -1,null,-1,-1,-1,-1,-1,"Achieve by failing 25 games."),
				new AchievementRuleData(AllAchievementsData.ACHIEVEMENT.LIBRARIAN, 100, -1, -1, -1, -1, -1, -1,GameState.GAME_MODE.LIBRARIAN,-1,-1,-1,-1,-1,"Achieve by playing 100 games in Librarian mode."),
			new AchievementRuleData(AllAchievementsData.ACHIEVEMENT.LIBRARIAN_MODE, -1, -1, -1, -1, -1, -1, -1,GameState.GAME_MODE.ADVENTURE,-1,-1,-1,-1,GameConstants.UNLOCK_LIBRARIAN_MODE_ON,"Unlock by reaching level " + GameConstants.UNLOCK_LIBRARIAN_MODE_ON + " of Adventure Mode.")
				
		};
	}
