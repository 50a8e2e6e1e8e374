/*
 * Walks every level id in order and checks its data against the rules the game screens read, then
 * checks a few facts about the whole table.
 */
using System.Linq;
using Xunit;

public class LevelsTests
{
	/// <summary>Every id 1..TOTAL_LEVELS resolves to its own level, playable under the rules the screens read.</summary>
	[Fact]
	public void EveryLevelIdResolvesToAPlayableLevel()
	{
		LevelObjectiveData previous = null;
		for (int id = 1; id <= GameConstants.TOTAL_LEVELS; id++) {
			LevelObjectiveData level = AllLevelsData.getLevelDataWithID(id);
			Assert.Equal(id, level.ID);
			Assert.InRange(level.BookwormCount, 1, level.BookCount);
			// Books divide evenly over the shelves, for example 12 books on 3 shelves give 4 each;
			// ShelfCount > 0 is tested first, so the modulo never divides by zero.
			Assert.True(level.ShelfCount > 0 && level.BookCount % level.ShelfCount == 0, "level " + id + " books per shelf");
			Assert.InRange(level.BookCount, 1, AllBooksData.allBooks.Length);
			Assert.NotEmpty(level.CategoryIDs);
			// Category ids run from 1 to 5.
			Assert.All(level.CategoryIDs, c => Assert.InRange(c, 1, 5));
			if (level.QuestionIDs != null)
				Assert.All(level.QuestionIDs, q => Assert.Contains(AllQuestionsData.getQuestion(q).CategoryID, level.CategoryIDs));
			if (level.BookIDs != null)
				Assert.Equal(level.BookCount, level.BookIDs.Distinct().Count(b => b >= 1 && b <= AllBooksData.allBooks.Length));
			// -1 means no young-book share; any other value is a fraction from 0 to 1.
			Assert.True(level.YoundBookPercentage == -1f || (level.YoundBookPercentage >= 0 && level.YoundBookPercentage <= 1), "level " + id + " young share");
			Assert.True(level.MoveCount > 0, "level " + id + " moves");
			// Single requires exactly one 2-star and one 3-star target, and three stars must need
			// fewer moves and less time than two.
			StarTargetData two = level.StarTargets.Single(s => s.StarCount == 2), three = level.StarTargets.Single(s => s.StarCount == 3);
			Assert.True(three.MovesUsed < two.MovesUsed && two.MovesUsed <= level.MoveCount && three.TimeUsed < two.TimeUsed, "level " + id + " star targets");
			// On timed levels the two-star time must lie under the limit.
			if (level.TimeLimit > 0) Assert.True(two.TimeUsed < level.TimeLimit && three.TimeUsed > 0, "level " + id + " timed targets");
			Assert.False(string.IsNullOrEmpty(level.ObjectiveText) || string.IsNullOrEmpty(level.LibrarianObjectiveText));
			// Book and shelf counts never fall from one level to the next.
			if (previous != null) Assert.True(level.BookCount >= previous.BookCount && level.ShelfCount >= previous.ShelfCount, "level " + id + " difficulty");
			previous = level;
		}
		LevelObjectiveData tutorial = AllLevelsData.getLevelDataWithID(1);
		Assert.Contains(3, tutorial.BookIDs);
		Assert.Equal(new[] { 1, 2, 3, 4, 5 }, tutorial.CategoryIDs);
		Assert.Contains(AllLevelsData.allLevels, l => l.BookwormCount == 3);
		// Between one and five levels keep their books after an answer.
		Assert.InRange(AllLevelsData.allLevels.Count(l => !l.RemoveBooks), 1, 5);
	}
}
