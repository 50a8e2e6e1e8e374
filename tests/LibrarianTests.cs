/*
 * Plays librarian mode, where the player hides the bookworm and answers the game's questions, and
 * checks the stars, the reasons shown for wrong answers, the level result and the saved level
 * states. The helpers read the question back from the popup text and pick the Yes or No button
 * from AnswerUtil, so a test can answer right or wrong on purpose.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LibrarianTests
{
	static ShelfDynamicBookScript Shelf { get { return Play.Live<ShelfDynamicBookScript>(); } }

	/// <summary>The question the popup shows, as the player reads it.</summary>
	static QuestionData Asked()
	{
		string text = Play.Live<UIQuestionAskPopup>().questionText.GetComponent<Text>().text;
		// First throws if the shown text matches no question's text.
		return AllQuestionsData.allQuestions.First(q => q.Text == text);
	}

	/// <summary>The button AnswerUtil gives for the hidden book(s), or the other one.</summary>
	static string Reply(QuestionData q, bool right)
	{
		// With several bookworms the true answer is Yes when any hidden book gives yes; right
		// picks that button, wrong the other one.
		bool yes = Shelf.BookWormBookIDs.Any(id => AnswerUtil.getCorrectAnswer(q.ID, id, Shelf));
		return "click " + (yes == right ? "Yes" : "No");
	}

	static string Reasons(QuestionData q)
	{
		// Line breaks are escaped to match the show output.
		return AnswerUtil.getReasonsForWrongAnswer(q.ID, Shelf.BookWormBookIDs, Shelf).Replace("\n", "\\n");
	}

	static int StarsShown()
	{
		return Play.Live<UIStarBar>().stars.Count(Runner.Drawn);
	}

	static string Book(int index)
	{
		return "click " + Shelf.getBookFromBookID(Shelf.bookIDs[index]).name;
	}

	[Fact]
	public void J12_LibrarianLevel_HideAnswerLoseAStarThenIsolateTheBookWins()
	{
		// One level short of the unlock, the Librarian button is disabled.
		Assert.Contains("Librarian [disabled]", Play.Start(dataPath: Play.Reached(GameConstants.UNLOCK_LIBRARIAN_MODE_ON - 1, 1)).Do("show"));
		string path = Play.Reached(GameConstants.UNLOCK_LIBRARIAN_MODE_ON, 2);
		UnityEngine.Random.rng = new System.Random(1);
		Runner game = Play.Map(true, path);
		string shown = game.Do("click Level2", "wait 6", "show");
		Assert.DoesNotContain("Errors:", shown);
		Assert.Contains("LevelNumber \"Level 2\"", shown);
		Assert.Contains("TimeLeft \"LIBRARIAN MODE\"", shown);
		Assert.Contains("Objective \"" + AllLevelsData.getLevelDataWithID(2).LibrarianObjectiveText + "\"", shown);
		Assert.Equal(3, StarsShown());

		int hidden = Shelf.bookIDs[0];
		// Tapping the first book hides the bookworm there, and the first question comes with a
		// 30-second answer clock.
		shown = game.Do("click Play", "wait 1", Book(0), "wait 8", "show");
		Assert.Equal(new[] { hidden }, Shelf.BookWormBookIDs);
		Assert.Contains("QuestionNumber \"Question No: 1\"", shown);
		Assert.Contains("QuestionTime \"Time Left: 00:30\"", shown);
		QuestionData q = Asked();
		// A wrong reply shows the reasons and costs a star, from 3 to 2.
		shown = game.Do(Reply(q, false), "wait 2", "show");
		Assert.Contains("Reason \"" + Reasons(q) + "\"", shown);
		Assert.Equal(2, StarsShown());

		// left is worked out before the right reply, because that reply removes the books that
		// answer differently.
		int left = Shelf.getBookIDsLeftOnShelf().Count(id => AnswerUtil.getCorrectAnswer(q.ID, id, Shelf) == AnswerUtil.getCorrectAnswer(q.ID, hidden, Shelf));
		shown = game.Do("click OK", "wait 1", Reply(q, true), "wait 6", "show");
		Assert.Contains("BooksLeft \"" + left + "\"", shown);
		Assert.Contains("\"Question No: 2\"", shown);
		// Answers right until the popup is gone, at most 15 times, so a run that never ends fails
		// rather than hangs.
		for (int i = 0; i < 15 && Play.Live<UIQuestionAskPopup>() != null; i++)
			game.Do(Reply(Asked(), true), "wait 6");
		shown = game.Do("wait 6", "show");
		Assert.Contains("LevelResult \"Level 2 Completed\"", shown);
		Assert.Equal(2, Play.Live<GameOverScreenScript>().allStars.Count(s => s.activeSelf));
		// Each field is one level's stars in order; the librarian string starts with level 1 at 3
		// and level 2 at the 2 just won.
		Assert.StartsWith("3,2,0,-1,", PlayerPrefs.GetString(GameConstants.PREF_LEVEL_STATES_LIBRARIAN));
		Assert.StartsWith("3,3,3,3,3,0,-1,", PlayerPrefs.GetString(GameConstants.PREF_LEVEL_STATES_CHALLENGE));

		// Two Dark Green books on level 37's colour and shelf questions: once none splits them, no question comes twice.
		LibrarianModeAI ai = new LibrarianModeAI();
		ai.Initialize(AllLevelsData.getLevelDataWithID(37));
		// Up to 100 questions are drawn until -1 comes; the list equals its Distinct only when no
		// id repeats.
		var ids = Enumerable.Range(0, 100).Select(i => ai.getNextIntelligentQuestion(new System.Collections.Generic.List<int> { 9, 10 }, 9).ID)
			.TakeWhile(id => id != -1).ToList();
		Assert.Equal(ids.Distinct(), ids);
	}

	[Fact]
	public void TwoBookworms_SameBookTwiceHidesOneThere_HelpShowsBothBooks()
	{
		UnityEngine.Random.rng = new System.Random(1);
		Runner game = Play.OpenLevel(7, librarian: true, dataPath: Play.Reached(GameConstants.UNLOCK_LIBRARIAN_MODE_ON, 7));
		game.Do("wait 6", "click Play", "wait 1");
		// Tapping the same book twice on a two-bookworm level asks for the second bookworm in a
		// book of its own.
		string shown = game.Do(Book(0), Book(0), "wait 7", "show");
		Assert.Contains("HideMessage \"Hide second bookworm in book\"", shown);
		shown = game.Do("click OK", "wait 1", Book(0), "wait 7", "show");
		Assert.Equal(new[] { Shelf.bookIDs[0] }, Shelf.BookWormBookIDs);
		Assert.DoesNotContain("Question No", shown);
		// Hiding the second bookworm in the next book starts the questions, and Help shows the
		// titles of both hidden books.
		shown = game.Do(Book(1), "wait 8", "click Help", "wait 2", "show");
		Assert.Equal(new[] { Shelf.bookIDs[0], Shelf.bookIDs[1] }, Shelf.BookWormBookIDs);
		Assert.Contains("\"Question No: 1\"", shown);
		foreach (int id in Shelf.BookWormBookIDs)
			Assert.Contains("BookTitle \"" + AllBooksData.getBookData(id).Title + "\"", shown);
	}

	[Fact]
	public void TimeUpShowsTheReasons_ThreeErrorsFailTheLevel()
	{
		UnityEngine.Random.rng = new System.Random(2);
		Runner game = Play.OpenLevel(2, librarian: true, dataPath: Play.Reached(GameConstants.UNLOCK_LIBRARIAN_MODE_ON, 2));
		game.Do("wait 6", "click Play", "wait 1");
		game.Do(Book(3), "wait 8");
		QuestionData q = Asked();
		// 31 s passes the 30-second answer clock: the reasons get TIME UP appended and a star is
		// lost.
		string shown = game.Do("wait 31", "show");
		Assert.Contains("Reason \"" + Reasons(q) + "\\n\\nTIME UP!\"", shown);
		Assert.Equal(2, StarsShown());
		game.Do("click OK", "wait 6");
		Assert.Contains("\"Question No: 2\"", game.Do("show"));
		// A wrong reply and then a right one, so after the time-up two errors have been made.
		game.Do(Reply(Asked(), false), "wait 2", "click OK", "wait 1", Reply(Asked(), true), "wait 6");
		q = Asked();
		// The third error empties the stars, and the reasons end with the three-wrong-answers
		// message.
		shown = game.Do(Reply(q, false), "wait 2", "show");
		Assert.Contains("Reason \"" + Reasons(q) + "\\n\\n3 wrong answers. Try again!\"", shown);
		Assert.Equal(0, StarsShown());
		shown = game.Do("click OK", "wait 6", "show");
		Assert.Contains("LevelResult \"Level 2 Failed\"", shown);
		Assert.Equal(0, Play.Live<GameOverScreenScript>().allStars.Count(s => s.activeSelf));
		// The failed level is saved as zero stars.
		Assert.Equal(GameConstants.LEVEL_STATE_ZERO_STARS, GameState.Instance.getLevelState(2));
	}
}
