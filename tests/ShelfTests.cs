/*
 * Exercises the bookshelf summary scene, started directly, through the runner. It covers the
 * per-shelf book listing, the summary popup with its buy link, scrolling by drags within elastic
 * bounds, and the data GUI switched on through GameConstants. Books are addressed by shelf and
 * slot, and ShelfDynamicBookScript maps book IDs to those places.
 */
using UnityEngine;
using Xunit;

public class ShelfTests
{
	[Fact]
	public void J15_BookshelfShowsEveryBookItsSummaryAndScrolls()
	{
		Runner shelf = Play.Start("BooksSummaryScene");
		string shown = shelf.Do("show");
		Assert.Contains("BooksLeftText \"Books\"", shown);
		Assert.Contains("book 4 on shelf 0 [tap]", shown);
		Assert.DoesNotContain("book 5 on shelf 0", shown);
		Assert.Equal("default_bg", GameObject.Find("Background").GetComponent<SpriteRenderer>().sprite.name);
		ShelfDynamicBookScript shelves = Play.Live<ShelfDynamicBookScript>();
		Assert.Equal(new[] { 33, 38, 55 }, shelves.bookIDs[..3]);
		Assert.Equal(66, shelves.getBookIDsLeftOnShelf().Count);
		// Books fill five to a shelf in bookIDs order. For example, index 12 sits on shelf 2, slot
		// 2 (12 / 5, 12 % 5), so 66 books span shelves 0-13.
		for (int i = 0; i < 66; i++) Assert.Equal(new[] { i / 5, i % 5 }, shelves.getBookLocationIndex(shelves.bookIDs[i]));

		BookData book = AllBooksData.getBookData(55);
		// Slot 2 on shelf 0 holds book 55, whose summary is allSummaries[54], so summaries are
		// indexed by ID minus one.
		shown = shelf.Do("click book 2 on shelf 0", "wait 1", "show");
		foreach (string text in new[] { book.Title, book.Author, book.PublishYear, book.GenreName, AllSummaryData.allSummaries[54].summary })
			Assert.Contains("\"" + text.Replace("\n", "\\n") + "\"", shown);
		Assert.Contains("open URL http://bookstore.example/digital/books.php?bookid=55", shelf.Do("click Buy"));
		Assert.DoesNotContain("Title", shelf.Do("click Close", "wait 1", "show"));

		// Drags of 80 repeat until shelf 8 comes into view, with the cap of twelve ending the loop
		// if it never does.
		for (int i = 0; i < 12 && !shown.Contains("book 0 on shelf 8 "); i++) shown = shelf.Do("drag Shelves 80", "wait 1", "show");
		Assert.DoesNotContain("on shelf 13 ", shown);
		// Book 0 on shelf 8 is bookIDs index 40 (8 × 5).
		book = AllBooksData.getBookData(shelves.bookIDs[40]);
		Assert.Contains("BookTitle \"" + book.Title + "\"", shelf.Do("click book 0 on shelf 8", "wait 1", "show"));
		shelf.Do("click Close", "wait 1");
		for (int i = 0; i < 12 && !shown.Contains("book 0 on shelf 0 "); i++) shown = shelf.Do("drag Shelves -80", "wait 1", "show");
		Assert.Contains("book 0 on shelf 0 [tap]", shown);
		ShelfElasticSliderScript slider = Play.Live<ShelfElasticSliderScript>();
		shelf.Do("drag Shelves -300", "wait 5");
		// After overscrolling, the slider must spring back within its bounds, allowing 0.05 of
		// slack below the minimum. The check at the other end allows the same slack above the
		// maximum.
		Assert.InRange(slider.transform.position.y, slider.scrollerMinY - 0.05f, slider.scrollerMaxY);
		shown = shelf.Do("drag Shelves 3000", "wait 5", "show");
		Assert.Contains("book 0 on shelf 13 [tap]", shown);
		Assert.InRange(slider.transform.position.y, slider.scrollerMinY, slider.scrollerMaxY + 0.05f);

		shelf.Do("key escape", "wait 0.1");
		Assert.Equal("GameScene", Engine.currentScene);
	}

	[Fact]
	public void ShortDragUnderTheThresholdDoesNotScroll()
	{
		Runner shelf = Play.Start("BooksSummaryScene");
		shelf.Do("drag Shelves 40", "wait 1");
		// A 40-unit drag stays under the scroll threshold, so the shelves keep their starting
		// height of 7.5.
		Assert.Equal(7.5f, Play.Live<ShelfDynamicBookScript>().transform.position.y);
	}

	[Fact]
	public void J15_DataGuiListsTheTappedBooksAnswersUntilClosed()
	{
		Runner shelf = Play.Start("BooksSummaryScene");
		// The flag is static and set after start. The next Play.Start resets it to its starting
		// value, because ResetStatics restores every static that is neither const nor readonly.
		GameConstants.ShowBookshelfDataGUI = true;
		string shown = shelf.Do("click book 0 on shelf 0", "wait 0.1", "show");
		Assert.Contains("gui: Close Book [button]", shown);
		Assert.Contains("gui: Book Title = " + AllBooksData.getBookData(33).Title, shown);
		Assert.Contains("gui: Question 38: ", shown);
		// The reason for book 33 names its place: top shelf, leftmost slot, odd shelf.
		Assert.Contains("gui: Reason: The book is on top shelf,left most on shelf,odd shelf", shown);
		Assert.DoesNotContain("gui:", shelf.Do("click Close Book", "wait 0.1", "show"));

		shelf.Do("click Back", "wait 0.1");
		Assert.Equal("GameScene", Engine.currentScene);
	}
}
