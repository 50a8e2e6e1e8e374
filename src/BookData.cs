/// <summary>
/// Holds the fixed description of one book: its ID, title, author, color and font IDs, the IDs of
/// its questions, a young-book flag, a genre ID and a publish year. The constructor sets every
/// value once, and get-only properties expose them.
/// </summary>
public class BookData
{
    private int _id;
    private string _title;
    private string _author;
    private int _colorId;
    private int _fontId;
    private int[] _questionIds;
    private bool _isYoungBook;
    private int _genreId;
    /// <summary>
    /// Kept as a string exactly as it was passed; nothing here parses it.
    /// </summary>
    private string _publishYear;

    public BookData(int id, string title, string author, int colorId, int fontId, int[] questionIds, bool isYoungBook, int genreId, string publishYear)
    {
        _id = id;
        _title = title;
        _author = author;
        _colorId = colorId;
        _fontId = fontId;
        _questionIds = questionIds;
        _isYoungBook = isYoungBook;
        _genreId = genreId;
        _publishYear = publishYear;
    }

    public int ID
    {
        get
        {
            return _id;
        }
    }
    public string Title
    {
        get
        {
            return _title;
        }
    }
    public string Author
    {
        get
        {
            return _author;
        }
    }
    public int ColorID
    {
        get
        {
            return _colorId;
        }
    }
    public int FontID
    {
        get
        {
            return _fontId;
        }
    }
    /// <summary>
    /// Returns the stored array itself, so changes made through it are seen by every holder of this
    /// book.
    /// </summary>
    public int[] QuestionIDs
    {
        get
        {
            return _questionIds;
        }
    }
    public bool IsYoungBook
    {
        get
        {
            return _isYoungBook;
        }
    }
    public int GenreID
    {
        get
        {
            return _genreId;
        }
    }
    public string PublishYear
    {
        get
        {
            return _publishYear;
        }
    }
    public int PublishedYear
    {
        get
        {
            return 1234;
        }
    }
    /// <summary>
    /// Looked up on every read by passing GenreID to AllGenreData.getGenreName; the book does not
    /// store the name.
    /// </summary>
    public string GenreName
    {
        get
        {
            return AllGenreData.getGenreName(GenreID);
        }
    }
}
