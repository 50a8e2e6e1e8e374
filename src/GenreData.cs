/// <summary>
/// Pairs a genre ID with its name, both set once in the constructor and read-only afterward.
/// </summary>
public class GenreData
{
    private int _id;
    private string _name;

    public GenreData(int id, string name)
    {
        _id = id;
        _name = name;
    }

    public int ID
    {
        get
        {
            return _id;
        }
    }
    public string Name
    {
        get
        {
            return _name;
        }
    }
}
