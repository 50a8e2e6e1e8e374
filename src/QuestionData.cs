/// <summary>
/// Holds one question: its ID, the ID of its category, its text and a byte array of reason IDs, all
/// set once and read-only.
/// </summary>
public class QuestionData
{
    private int _id;
    private int _categoryId;
    private string _text;
    /// <summary>
    /// Each entry is a byte, so its value stays within 0 to 255.
    /// </summary>
    private byte[] _reasonIdsForBooks;

    public QuestionData(int id, int categoryId, string text, byte[] reasonIdsForBooks)
    {
        _id = id;
        _categoryId = categoryId;
        _text = text;
        _reasonIdsForBooks = reasonIdsForBooks;
    }

    public int ID
    {
        get
        {
            return _id;
        }
    }
    public int CategoryID
    {
        get
        {
            return _categoryId;
        }
    }
    public string Text
    {
        get
        {
            return _text;
        }
    }
    public byte[] ReasonIDsForBooks
    {
        get
        {
            return _reasonIdsForBooks;
        }
    }
}
