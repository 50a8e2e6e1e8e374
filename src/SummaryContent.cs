/*
 * Gathers the data shown for one book. Title, author, year and genre come from AllBooksData; the
 * summary comes from AllSummaryData at index bookId-1; and the font and the symbol and type
 * sprites come from the ResourceLoader found by tag. Book IDs and FontIDs are 1-based, so an ID of
 * 0 would read index -1.
 */
using UnityEngine;

public class SummaryContent {
	public int ID;
	public Sprite Symbol;
	public Sprite Type;
	public string Summary;
	public string Author;
	public string Title;
	public Font FontName;
	public string PublishedYear;
	public string Genre;

	private ResourceLoader resourceLoader;

    public SummaryContent( int bookId){
        resourceLoader = GameObject.FindGameObjectWithTag(GameConstants.TAG_RESOURCE_LOADER).GetComponent<ResourceLoader>();

        ID = bookId;
        BookData bData = AllBooksData.getBookData( bookId );
		Author = bData.Author;
		Title = bData.Title;
		FontName = resourceLoader.getFontByName(AllFontsData.allFonts[bData.FontID-1].Name);

		Summary = AllSummaryData.allSummaries[ID-1].summary;
        Symbol = resourceLoader.getBookSymbolSpriteFromId(bookId);
        Type = resourceLoader.getBookTypeSpriteFromId(bookId);

        PublishedYear = bData.PublishYear;
        Genre = bData.GenreName;
    }
}
