/*
 * Checks the progress, achievement, store and answer rules by calling GameState, AchievementState,
 * StoreState and AnswerUtil directly on a started run, without the screens. Tests about
 * persistence start a second run on the same data folder and read the state back. Win repeats what
 * ending a level does, so many levels can be won in a loop.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on, through the game's own classes on a started run.</summary>
public class RulesTests
{
	/// <summary>Ends a level as GameLevelScreenScript.onGameEnd does: its stars, then the next level unlocked.</summary>
	static void Win(int level, int stars)
	{
		// Passing true records the stars. The next level is opened only while it is still locked,
		// so replaying a won level never clears the next one's stars.
		GameState.Instance.setLevelState(level, true, stars);
		if (GameState.Instance.getLevelState(level + 1) == GameConstants.LEVEL_STATE_LOCKED)
			GameState.Instance.setLevelState(level + 1, false, 0);
	}

	[Fact]
	public void LevelStatesKeepBestStarsUnlockTheNextAndSurviveARestart()
	{
		string data = Play.NewDataPath();
		Runner game = Play.Start(dataPath: data);
		GameState state = GameState.Instance;
		Assert.Equal(1, state.getLastUnlockedLevel());
		Win(1, 3);
		// Winning level 1 again with one star keeps its best of three, as the next assertion
		// expects.
		Win(1, 1);
		state.setLevelState(2, false, 0);
		// The states read 3 for three stars, 0 for open but not won, and -1 for locked.
		Assert.Equal(new[] { 3, 0, -1 }, new[] { state.getLevelState(1), state.getLevelState(2), state.getLevelState(3) });
		Assert.Equal(2, state.getLastUnlockedLevel());
		Assert.Equal(2, state.getLastUnlockedLevel(GameState.GAME_MODE.ADVENTURE));
		state.isLibrarianMode = true;
		// Librarian progress is kept separately. With no librarian level opened, the last unlocked
		// level is 0 and level 2 reads as locked.
		Assert.Equal(0, state.getLastUnlockedLevel());
		Assert.Equal(0, state.getLastUnlockedLevel(GameState.GAME_MODE.LIBRARIAN));
		Assert.Equal(GameConstants.LEVEL_STATE_LOCKED, state.getLevelState(2));
		state.isLibrarianMode = false;
		// Winning every level below UNLOCK_LIBRARIAN_MODE_ON opens that level. After the restart,
		// librarian mode is unlocked and its level 1 is open.
		for (int level = 2; level < GameConstants.UNLOCK_LIBRARIAN_MODE_ON; level++) Win(level, 2);
		state.SaveData();
		game.Stop();

		Play.Start(dataPath: data);
		state = GameState.Instance;
		Assert.Equal(3, state.getLevelState(1));
		Assert.Equal(GameConstants.UNLOCK_LIBRARIAN_MODE_ON, state.getLastUnlockedLevel(GameState.GAME_MODE.ADVENTURE));
		Assert.False(state.isLibrarianModeLocked);
		state.isLibrarianMode = true;
		Assert.Equal(1, state.getLastUnlockedLevel());
	}

	[Fact]
	public void AShorterSavedListIsPaddedOnAVersionUpdate()
	{
		string data = Play.NewDataPath();
		Play.Start(dataPath: data).Stop();
		// A three-entry challenge list and an older build number make the next start treat the
		// save as coming from an earlier version.
		PlayerPrefs.SetString(GameConstants.PREF_LEVEL_STATES_CHALLENGE, "3,2,0");
		PlayerPrefs.SetInt(GameConstants.PREF_BUILD_VERSION, GameConstants.BUILD_VERSION - 1);
		PlayerPrefs.Save();

		Play.Start(dataPath: data);
		GameState state = GameState.Instance;
		// The padded list keeps the three saved states, so level 3 (state 0) is the last unlocked,
		// and the added entries up to TOTAL_LEVELS are locked.
		Assert.Equal(3, state.getLastUnlockedLevel());
		Assert.Equal(GameConstants.LEVEL_STATE_LOCKED, state.getLevelState(GameConstants.TOTAL_LEVELS));
		Assert.Equal(GameConstants.TOTAL_LEVELS, PlayerPrefs.GetString(GameConstants.PREF_LEVEL_STATES_CHALLENGE).Split(',').Length);
		Assert.True(state.isLibrarianModeLocked);
	}

	[Fact]
	public void CountersEnableTheirAchievementsReportedOnce()
	{
		Play.Start();
		AchievementState achievements = AchievementState.Instance;
		// Twenty-four completions are one short of the threshold, so nothing is reported yet.
		for (int i = 0; i < 24; i++) achievements.OnGameCompleted(GameState.GAME_MODE.ADVENTURE, false);
		Assert.Empty(achievements.CheckForNewAchievements());
		// The 25th completion, a found bookworm, and enough wins to unlock librarian mode together
		// report three achievements in this order.
		achievements.OnGameCompleted(GameState.GAME_MODE.LIBRARIAN, false);
		achievements.OnBookwormFound(1);
		for (int level = 1; level < GameConstants.UNLOCK_LIBRARIAN_MODE_ON; level++) Win(level, 1);
		Assert.Equal(new[] { AllAchievementsData.ACHIEVEMENT.WORMY_APPLE, AllAchievementsData.ACHIEVEMENT.LUCKY_DUCK,
			AllAchievementsData.ACHIEVEMENT.LIBRARIAN_MODE }, achievements.CheckForNewAchievements());
		// Each achievement is reported once, so a second check returns nothing, and its saved
		// value is 1 under its name.
		Assert.Empty(achievements.CheckForNewAchievements());
		Assert.Equal(1, PlayerPrefs.GetInt(AllAchievementsData.ACHIEVEMENT.WORMY_APPLE.ToString()));
		// Games played are counted apart from completions: 99 plays report nothing, and the 100th
		// reports JUICY_WORM.
		for (int i = 0; i < 99; i++) achievements.OnGamePlayed(GameState.GAME_MODE.ADVENTURE);
		Assert.Empty(achievements.CheckForNewAchievements());
		achievements.OnGamePlayed(GameState.GAME_MODE.ADVENTURE);
		Assert.Equal(new[] { AllAchievementsData.ACHIEVEMENT.JUICY_WORM }, achievements.CheckForNewAchievements());
	}

	[Fact]
	public void StoreSelectionMovesAndBackgroundsOpenByLevel()
	{
		string data = Play.NewDataPath();
		Runner game = Play.Start(dataPath: data);
		StoreState store = StoreState.Instance;
		Assert.Equal((int)AllStoreItemsData.BACKGROUND.DEFAULT, store.GetSelectedBackgroundID());
		for (int level = 1; level < 10; level++) Win(level, 2);
		// Wins up to level 9 report DESERT once, and the next check finds nothing new.
		Assert.Equal(new[] { AllStoreItemsData.BACKGROUND.DESERT }, store.CheckForNewBackgrounds());
		Assert.Empty(store.CheckForNewBackgrounds());
		Assert.Equal(StoreItemData.STATE.DISABLED, store.GetItemState(AllStoreItemsData.BACKGROUND.ISLAND));
		// Selecting DESERT and PIRATE moves the selection off DEFAULT and BOOKWORM, which read
		// back as enabled after the restart.
		store.SetItemState(AllStoreItemsData.BACKGROUND.DESERT, StoreItemData.STATE.SELECTED);
		store.SetItemState(AllStoreItemsData.BOOKWORM.PIRATE, StoreItemData.STATE.ENABLED);
		store.SetItemState(AllStoreItemsData.BOOKWORM.PIRATE, StoreItemData.STATE.SELECTED);
		game.Stop();

		Play.Start(dataPath: data);
		store = StoreState.Instance;
		Assert.Equal((int)AllStoreItemsData.BACKGROUND.DESERT, store.GetSelectedBackgroundID());
		Assert.Equal(StoreItemData.STATE.ENABLED, store.GetItemState(AllStoreItemsData.BACKGROUND.DEFAULT));
		Assert.Equal(AllStoreItemsData.BOOKWORM.PIRATE, store.GetSelectedBookwormType());
		Assert.Equal(StoreItemData.STATE.ENABLED, store.GetItemState(AllStoreItemsData.BOOKWORM.BOOKWORM));
	}

	[Fact]
	public void AnswersAndReasonsComeFromBookData()
	{
		// Arguments are question ID, then book ID: question 1 is true for book 1, and question 2
		// is false with a colour reason.
		Assert.True(AnswerUtil.getCorrectAnswer(1, 1, null));
		Assert.False(AnswerUtil.getCorrectAnswer(2, 1, null));
		Assert.Equal("The book is Pink.", AnswerUtil.getReasonForWrongAnswer(2, 1, null));
		// Reasons for several questions are numbered from 1 and joined by newlines.
		Assert.Equal("1. The title has 4 words in it.\n2. The title has 5 words in it.",
			AnswerUtil.getReasonsForWrongAnswer(17, new List<int> { 1, 2 }, null));
		foreach (BookData book in AllBooksData.allBooks) {
			// For every book, question 14 must match whether the book's colour is secondary.
			Assert.Equal(AllColorsData.getColor(book.ColorID).IsSecondary, AnswerUtil.getCorrectAnswer(14, book.ID, null));
			// The reason for question 47 follows question 46's answer: female when 46 is true,
			// male otherwise.
			Assert.Equal(AnswerUtil.getCorrectAnswer(46, book.ID, null) ? "The author or authors are female." : "The author or authors are male.",
				AnswerUtil.getReasonForWrongAnswer(47, book.ID, null));
			// Every question that is not a shelf question must give a non-empty reason for every
			// book.
			foreach (QuestionData question in AllQuestionsData.allQuestions)
				if (System.Array.IndexOf(AnswerUtil.questionIDs_ShelfQuestions, question.ID) < 0)
					Assert.False(string.IsNullOrEmpty(AnswerUtil.getReasonForWrongAnswer(question.ID, book.ID, null)));
		}
	}
}
