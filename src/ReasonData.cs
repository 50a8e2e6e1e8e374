/// <summary>
/// Holds one reason's ID and text, along with an optional table of question and book ID arrays.
/// </summary>
public class ReasonData
{
    private int _id;
    private int[][] _questionAndBookIDs;
    private string _text;

    /// <summary>
    /// Without a third argument, the table stays null.
    /// </summary>
    public ReasonData(int id, string text, int[][] questionAndBookIDs = null)
    {
        _id = id;
        _text = text;
        _questionAndBookIDs = questionAndBookIDs;
    }

    public int ID
    {
        get
        {
            return _id;
        }
    }
    public int[][] QuestionAndBookIDs
    {
        get
        {
            return _questionAndBookIDs;
        }
    }
    public string Text
    {
        get
        {
            return _text;
        }
    }
}
