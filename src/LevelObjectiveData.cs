/// <summary>
/// Holds the setup and goals of one level: move and time limits, shelf and book counts, star
/// thresholds, the categories, books and questions in play, a young-book share, a bookworm count
/// and the objective texts. Values come either from the full constructor or from copying another
/// instance under a new level ID, and get-only properties expose them afterward.
/// </summary>
public class LevelObjectiveData
{
    private int _id;
    private int _moveCount;
    private int _timeLimit;
    private int _shelfCount;
    private int _bookCount;
    private StarTargetData[] _starTargets;
    private int[] _categoryIDs;
    private int[] _bookIDs;
    private float _youngBookPercentage;
    /// <summary>
    /// Written only by the Objective getter, which copies _objectiveText into it on every read.
    /// </summary>
    private string _objective;
    private bool _removeBooks;
    private int _bookwormCount;
    private int[] _questionIDs;
    /// <summary>
    /// Holds -1 when the caller passes no question time.
    /// </summary>
    private int _questionTime;
    private string _objectiveText;
    private string _librarianObjectiveText;

    /// <summary>
    /// Only the first nine arguments are required. When the rest are left out, removeBooks is true,
    /// one bookworm is used, questionIDs and both texts are null, and questionTime is -1.
    /// </summary>
    public LevelObjectiveData(int id, int moveCount, int timeLimit, int shelfCount, int bookCount, StarTargetData[] starTargets, int[] categoryIDs,
        int[] bookIDs, float youngBookPercentage, bool removeBooks = true, int bookwormCount = 1, int[] questionIDs = null, int questionTime = -1,
        string objectiveText = null, string librarianObjectiveText = null)
    {
        _id = id;
        _moveCount = moveCount;
        _timeLimit = timeLimit;
        _shelfCount = shelfCount;
        _bookCount = bookCount;
        _starTargets = starTargets;
        _categoryIDs = categoryIDs;
        _bookIDs = bookIDs;
        _youngBookPercentage = youngBookPercentage;
        _removeBooks = removeBooks;
        _bookwormCount = bookwormCount;
        _questionIDs = questionIDs;
        _questionTime = questionTime;
        _objectiveText = objectiveText;
        _librarianObjectiveText = librarianObjectiveText;
    }

    /// <summary>
    /// Copies every value from data except the ID, which becomes levelID. The arrays are shared,
    /// not duplicated, so data.StarTargets and the new StarTargets are the same array and an edit
    /// through either one shows in both.
    /// </summary>
    public LevelObjectiveData(LevelObjectiveData data, int levelID)
    {
        _id = levelID;
        _moveCount = data.MoveCount;
        _timeLimit = data.TimeLimit;
        _shelfCount = data.ShelfCount;
        _bookCount = data.BookCount;
        _starTargets = data.StarTargets;
        _categoryIDs = data.CategoryIDs;
        _bookIDs = data.BookIDs;
        _youngBookPercentage = data.YoundBookPercentage;
        _removeBooks = data.RemoveBooks;
        _bookwormCount = data.BookwormCount;
        _questionIDs = data.QuestionIDs;
        _questionTime = data.QuestionTime;
        _objectiveText = data.ObjectiveText;
        _librarianObjectiveText = data.LibrarianObjectiveText;
    }

    public int ID
    {
        get
        {
            return _id;
        }
    }
    public int MoveCount
    {
        get
        {
            return _moveCount;
        }
    }
    public int ShelfCount
    {
        get
        {
            return _shelfCount;
        }
    }
    public int BookCount
    {
        get
        {
            return _bookCount;
        }
    }
    public int TimeLimit
    {
        get
        {
            return _timeLimit;
        }
    }
    public StarTargetData[] StarTargets
    {
        get
        {
            return _starTargets;
        }
    }
    public int[] CategoryIDs
    {
        get
        {
            return _categoryIDs;
        }
    }
    public int[] BookIDs
    {
        get
        {
            return _bookIDs;
        }
    }
    /// <summary>
    /// The copy constructor reads the value under this spelling, so renaming the property means
    /// updating both places.
    /// </summary>
    public float YoundBookPercentage
    {
        get
        {
            return _youngBookPercentage;
        }
    }
    public bool RemoveBooks
    {
        get
        {
            return _removeBooks;
        }
    }
    public int BookwormCount
    {
        get
        {
            return _bookwormCount;
        }
    }
    public int[] QuestionIDs
    {
        get
        {
            return _questionIDs;
        }
    }
    public int QuestionTime
    {
        get
        {
            return _questionTime;
        }
    }
    public string ObjectiveText
    {
        get
        {
            return _objectiveText;
        }
    }
    public string LibrarianObjectiveText
    {
        get
        {
            return _librarianObjectiveText;
        }
    }
    /// <summary>
    /// Returns the same string as ObjectiveText; LibrarianObjectiveText is never chosen here.
    /// </summary>
    public string Objective
    {
        get
        {
            _objective = _objectiveText;
            return _objective;
        }
    }
}
