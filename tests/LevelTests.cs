/*
 * Plays challenge levels end to end through the Runner's text commands and checks the drawn
 * screen, the game state and the saved progress. Each level opens with a seeded random generator,
 * so the bookworm's book is the same on every run. The helpers pick questions by asking AnswerUtil
 * which books answer the same way as the bookworm's book, so the tests need not know the level
 * data. Most checks match quoted texts, button labels and book lines in the output of "show".
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class LevelTests
{
	/// <summary>The level opened from its map icon, its bookworms hidden by a seeded draw, the objective popup shown.</summary>
	static Runner Open(int level, string path, int seed = 0)
	{
		// Seeding before the level opens fixes which book gets the bookworm, and J9 relies on seed
		// 4 giving book 15 on level 5.
		UnityEngine.Random.rng = new System.Random(seed);
		Runner game = Play.OpenLevel(level, dataPath: path);
		// Six seconds let the level's opening finish, so the objective popup is up before the test
		// acts.
		game.Do("wait 6");
		return game;
	}

	/// <summary>
	/// Read on every use rather than kept, so callers always get the shelf that is live at that
	/// moment.
	/// </summary>
	static ShelfDynamicBookScript Shelf { get { return Play.Live<ShelfDynamicBookScript>(); } }

	/// <summary>Taps the book and guesses it from its summary.</summary>
	static string Guess(Runner game, int bookId)
	{
		// The book is tapped by its object name, and the summary popup gets a second to open
		// before Guess is tapped.
		return game.Do("click " + Shelf.getBookFromBookID(bookId).name, "wait 1", "click Guess");
	}

	/// <summary>How many books on the shelf answer the question as the bookworm's book does, and so stay after it.</summary>
	static int Kept(QuestionData q)
	{
		ShelfDynamicBookScript shelf = Shelf;
		// yes is the bookworm's own answer; a book stays when its answer matches, so the count
		// includes the bookworm's book while it is still on the shelf.
		bool yes = AnswerUtil.getCorrectAnswer(q.ID, shelf.BookWormBookIDs[0], shelf);
		return shelf.getBookIDsLeftOnShelf().Count(id => AnswerUtil.getCorrectAnswer(q.ID, id, shelf) == yes);
	}

	/// <summary>A question that keeps the bookworm's book and some other book on the shelf, but not all of them.</summary>
	static QuestionData KeepingQuestion(int count)
	{
		int books = Shelf.getBookIDsLeftOnShelf().Count;
		// Only the first count questions are searched. n > 1 keeps a decoy beside the bookworm's
		// book, and n < books makes the answer remove at least one book: with 12 books, a question
		// kept by 5 qualifies, but one kept by 1 or by 12 does not. First throws if none of them
		// qualifies.
		return AllQuestionsData.allQuestions.Take(count).First(q => Kept(q) is int n && n > 1 && n < books);
	}

	static int BooksDrawn(string shown)
	{
		// Each tappable book line in the show output is one book still drawn; Multiline lets ^
		// match at the start of every line.
		return Regex.Matches(shown, @"^book \d+ on shelf \d+ \[tap\]", RegexOptions.Multiline).Count;
	}

	[Fact]
	public void J7_ChallengeLevel_AsksFilterAndRemoveBooks_GuessWins()
	{
		Runner game = Open(15, Play.Reached(15));
		string shown = game.Do("show");
		Assert.Contains("ObjectiveLevel \"Level 15\"", shown);
		Assert.Contains("Play [button]", shown);
		shown = game.Do("click Play", "click Ask", "wait 1", "show");
		Assert.Contains("Color [button]", shown);
		Assert.Contains("Title [button]", shown);
		Assert.DoesNotContain("Facts [button]", shown);
		Assert.Contains("\"Is the book Red?\" [button]", shown);
		Assert.DoesNotContain("\"Is the book Red or Pink?\" [button]", shown);

		ShelfDynamicBookScript shelf = Shelf;
		int worm = shelf.BookWormBookIDs[0];
		// A question that removes some books but not all of them, taken from the first nine.
		QuestionData question = KeepingQuestion(9);
		bool yes = AnswerUtil.getCorrectAnswer(question.ID, worm, shelf);
		// left is worked out before asking, because once the answer is given the shelf drops the
		// books that answer differently.
		int left = Kept(question);
		shown = game.Do("click " + question.Text, "click Ask", "wait 1", "show");
		Assert.Contains(yes ? "YES \"YES\"" : "NO \"NO\"", shown);
		Assert.DoesNotContain(yes ? "NO \"NO\"" : "YES \"YES\"", shown);
		shown = game.Do("wait 2", "show");
		// After two more seconds the answer popup is gone, and both the BooksLeft label and the
		// drawn book lines equal the count worked out before asking.
		Assert.DoesNotMatch("(YES|NO) \"", shown);
		Assert.Contains("\"Moves Left:7\"", shown);
		Assert.Contains("BooksLeft \"" + left + "\"", shown);
		Assert.Equal(left, BooksDrawn(shown));
		shown = game.Do("click Ask", "wait 1", "show");
		// Reopening the ask panel shows the last question on a line of its own; carriage returns
		// are stripped so the check holds with either line ending.
		Assert.Contains("\"" + question.Text + "\"\n", shown.Replace("\r", ""));

		shown = game.Do("click " + shelf.getBookFromBookID(worm).name, "wait 1", "show");
		Assert.Contains("BookTitle \"" + AllBooksData.getBookData(worm).Title + "\"", shown);
		// Guessing the bookworm's book wins, and the result screen is up after seven seconds.
		shown = game.Do("click Guess", "wait 7", "show");
		Assert.Contains("\"Level 15 Completed\"", shown);
	}

	[Fact]
	public void HarmlessMistakes_BookBeforePlayAndAskWithoutQuestion()
	{
		Runner game = Open(8, Play.Reached(8));
		// Tapping a book before Play opens its popup with Guess, but the clock stays at 03:00 and
		// the objective's Play button remains.
		string shown = game.Do("click " + Shelf.getBookFromBookID(Shelf.bookIDs[0]).name, "wait 3", "show");
		Assert.Contains("Guess [button]", shown);
		Assert.Contains("\"Time Left: 03:00\"", shown);
		Assert.Contains("Play [button]", shown);
		// Ask is pressed twice with no question chosen: no YES or NO popup appears and all 18
		// books are still drawn.
		shown = game.Do("click Close", "wait 1", "click Play", "click Ask", "wait 1", "click Ask", "wait 3", "show");
		Assert.Contains("CategoryTitle", shown);
		Assert.Contains("\"Moves Left:7\"", shown);
		Assert.DoesNotContain("\"YES\"", shown);
		Assert.DoesNotContain("\"NO\"", shown);
		Assert.Equal(18, BooksDrawn(shown));
	}

	[Fact]
	public void TimedLevel_ClockRunsFromPlay_StarsByTime_TimeUpLoses()
	{
		Runner game = Open(8, Play.Reached(8));
		// Two seconds on the objective screen leave the three-minute clock untouched, since it
		// runs only from Play.
		Assert.Contains("\"Time Left: 03:00\"", game.Do("wait 2", "show"));
		string shown = game.Do("click Play", "wait 100", "show");
		// 180 s less 100 s is 01:20, and the pattern also accepts 01:19 around the tick boundary.
		Assert.Matches("Time Left: 01:(19|20)", shown);
		shown = Guess(game, Shelf.BookWormBookIDs[0]) + game.Do("wait 7", "show");
		Assert.Contains("\"Level 8 Completed\"", shown);
		// A win at about 100 s of the 180 s earns 2 stars.
		Assert.Equal(2, Play.Live<GameOverScreenScript>().allStars.Count(s => s.activeSelf));
		// 181 s passes the 180 s limit, so TIME UP shows, and six seconds later the level fails
		// with no stars.
		shown = game.Do("click Replay", "wait 6", "click Play", "wait 181", "show");
		Assert.Contains("TIME UP!", shown);
		shown = game.Do("wait 6", "show");
		Assert.Contains("\"Level 8 Failed\"", shown);
		Assert.Equal(0, Play.Live<GameOverScreenScript>().allStars.Count(s => s.activeSelf));

		// An answer that leaves only the bookworm's book, asked with 5 s left: the win stops the clock.
		game.Do("click Replay", "wait 6", "click Play", "wait 175", "click Ask", "wait 1");
		// Kept(q) == 1 means the answer leaves only the bookworm's book. The category is found at
		// CategoryID - 1 because the array starts at 0 and ids at 1, so category 3 is element 2.
		QuestionData last = AllQuestionsData.allQuestions.First(q => Kept(q) == 1);
		// Waiting 12 s spans the 5 s left, so a win that left the clock running would end as
		// Failed.
		shown = game.Do("click " + AllCategoriesData.allCategories[last.CategoryID - 1].Title, "click " + last.Text, "click Ask", "wait 12", "show");
		Assert.Contains("\"Level 8 Completed\"", shown);
		Assert.DoesNotContain("Failed", shown);
	}

	[Fact]
	public void ShakeOnlyLevel_KeepsBooks_UntilMovesRunOut()
	{
		// On level 10 answers keep every book: nine asked questions bring the moves to 0 while all
		// 20 books stay drawn, and one more Ask shows the no-moves message.
		Runner game = Open(10, Play.Reached(10));
		game.Do("click Play");
		string shown = "";
		for (int q = 0; q < 9; q++)
			shown = game.Do("click Ask", "wait 1", "click " + AllQuestionsData.allQuestions[q].Text, "click Ask", "wait 3", "show");
		Assert.Contains("\"Moves Left:0\"", shown);
		Assert.Contains("BooksLeft \"20\"", shown);
		Assert.Equal(20, BooksDrawn(shown));
		Assert.Contains("NO MORE MOVES", game.Do("click Ask", "wait 0.5", "show"));
	}

	[Fact]
	public void J8_GameOver_StarsNextLevelSaved_ReplayAndNext()
	{
		string path = Play.Reached(2);
		Runner game = Open(2, path);
		// Only the last show output matters for the checks; the outputs are joined so a single
		// string holds them.
		string shown = game.Do("click Play") + Guess(game, Shelf.BookWormBookIDs[0]) + game.Do("wait 7", "show");
		Assert.Contains("LevelResult \"Level 2 Completed\"", shown);
		Assert.Contains("\"Bookworm Found\"", shown);
		// A quick win with no questions earns all three stars.
		Assert.Equal(3, Play.Live<GameOverScreenScript>().allStars.Count(s => s.activeSelf));
		shown = game.Do("click Replay", "wait 6", "show");
		Assert.DoesNotContain("Level 2 Completed", shown);
		Assert.Contains("ObjectiveLevel \"Level 2\"", shown);
		// Replay rebuilds the level, so all 12 books are drawn again and the result screen is
		// gone.
		Assert.Equal(12, BooksDrawn(shown));
		// Any book still on the shelf that holds no bookworm, guessed so the level is lost.
		int other = Shelf.getBookIDsLeftOnShelf().First(id => !Shelf.BookWormBookIDs.Contains(id));
		shown = game.Do("click Play") + Guess(game, other) + game.Do("wait 7", "show");
		Assert.Contains("LevelResult \"Level 2 Failed\"", shown);
		Assert.Equal(0, Play.Live<GameOverScreenScript>().allStars.Count(s => s.activeSelf));
		// Next on a failed result still goes to the map, with level 3 as the current level.
		game.Do("click Next", "wait 1");
		Assert.Equal("LevelMapScene", Engine.currentScene);
		Assert.Equal(3, GameState.Instance.currentLevelID);
		game.Do("quit");
		// Restarting on the same data path: level 2 keeps the 3 stars of its first win despite the
		// later loss, and level 3 is open at zero stars.
		Play.Start(dataPath: path);
		Assert.Equal(3, GameState.Instance.getLevelState(2));
		Assert.Equal(GameConstants.LEVEL_STATE_ZERO_STARS, GameState.Instance.getLevelState(3));
	}

	[Fact]
	public void J9_WinningLevel5_ShowsLibrarianModeOverAvatar()
	{
		// Seed 4 hides the bookworm in book 15.
		Runner game = Open(5, Play.Reached(5), seed: 4);
		Assert.Equal(15, Shelf.BookWormBookIDs[0]);
		string shown = game.Do("click Play") + Guess(game, 15) + game.Do("wait 8", "show");
		Assert.Contains("Librarian Mode Unlocked!", shown);
		// Winning level 5 unlocks librarian mode and also enables the Red Riding Hood bookworm,
		// yet only one Description line is drawn, so one reward message shows.
		Assert.Single(Regex.Matches(shown, "^Description ", RegexOptions.Multiline));
		Assert.False(GameState.Instance.isLibrarianModeLocked);
		Assert.Equal(StoreItemData.STATE.ENABLED, StoreState.Instance.GetItemState(AllStoreItemsData.BOOKWORM.RED_RIDING_HOOD));
		game.Do("click Close", "wait 1", "click Map", "wait 1");
		Assert.Equal("LevelMapScene", Engine.currentScene);
	}

	[Theory]
	[InlineData(2, 7, 0, "MERMAID\\nAvatar Unlocked!")]
	[InlineData(9, 0, 0, "DESERT\\nBackground Unlocked!")]
	[InlineData(2, 0, 1, "LUCKY DUCK\\nAchievement Unlocked!")]
	public void Rewards_AvatarThenBackgroundThenAchievement(int level, int seed, int questions, string reward)
	{
		// Each case sets the level, the seed and how many questions are asked before the win, and
		// expects a different reward: an avatar, a background or an achievement.
		Runner game = Open(level, Play.Reached(level), seed);
		game.Do("click Play");
		for (int q = 0; q < questions; q++)
			game.Do("click Ask", "wait 1", "click " + KeepingQuestion(16).Text, "click Ask", "wait 3");
		string shown = Guess(game, Shelf.BookWormBookIDs[0]) + game.Do("wait 8", "show");
		// The expected text holds a backslash and n, as show writes line breaks escaped.
		Assert.Contains("Description \"" + reward + "\"", shown);
	}

	[Fact]
	public void J17_SavedProgress_KeptAfterQuitAndRestart()
	{
		string path = Play.Reached(2);
		Runner game = Open(2, path, seed: 7);
		game.Do("click Play");
		Guess(game, Shelf.BookWormBookIDs[0]);
		// After the win the player selects MERMAID in the store and turns music and effects off in
		// the menu.
		game.Do("wait 8", "click Close", "wait 1", "click Map", "wait 1", "click Back", "wait 0.1", "click Store", "wait 0.1",
			"click MERMAID", "click Back", "wait 0.1", "click Menu", "wait 1", "click Music", "click Effects");
		// Librarian level 1 is set to 2 stars and saved directly, as the test plays no librarian
		// level.
		GameState.Instance.isLibrarianMode = true;
		GameState.Instance.setLevelState(1, true, 2);
		GameState.Instance.SaveData();
		game.Do("quit");

		Runner again = Play.Start(dataPath: path);
		Assert.Equal(3, GameState.Instance.getLevelState(2));
		Assert.Equal(GameConstants.LEVEL_STATE_ZERO_STARS, GameState.Instance.getLevelState(3));
		// With librarian mode on, the librarian states are read: level 1 has the saved 2 stars and
		// level 2 is still locked, apart from challenge level 2's 3 stars.
		GameState.Instance.isLibrarianMode = true;
		Assert.Equal(2, GameState.Instance.getLevelState(1));
		Assert.Equal(GameConstants.LEVEL_STATE_LOCKED, GameState.Instance.getLevelState(2));
		// The one adventure win, the chosen bookworm and both stopped sounds survive the restart,
		// so no background music is drawn.
		Assert.Equal(1, PlayerPrefs.GetInt(BaseRewardsState.KEYS.NUMBER_OF_GAMES_WON_IN_ADVENTURE_MODE.ToString()));
		Assert.Equal(AllStoreItemsData.BOOKWORM.MERMAID, StoreState.Instance.GetSelectedBookwormType());
		Assert.Equal(SoundManager.SOUND_STATE.STOPPED, SoundManager.MusicState);
		Assert.Equal(SoundManager.SOUND_STATE.STOPPED, SoundManager.SfxState);
		Assert.DoesNotContain("[sound BACKGROUND]", again.Do("show"));
	}
}
