/// <summary>
/// Pairs a category ID with a title, both set once in the constructor and read-only afterward.
/// </summary>
public class CategoryData
{
    private int _id;
    private string _title;

    public CategoryData(int id, string title)
    {
        _id = id;
        _title = title;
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
}
