/// <summary>
/// Describes one font by ID and name with four style flags (plain, italic, artsy, all-caps), set
/// once by the constructor and read through get-only properties.
/// </summary>
public class FontData
{
    private int _id;
    private string _name;

    private bool _plain;
    private bool _artsy;
    private bool _allCaps;
    private bool _italic;

    /// <summary>
    /// The parameter order is plain, italic, artsy, all-caps, which differs from the field order.
    /// All four are bool, so a swapped positional argument still compiles.
    /// </summary>
    public FontData(int id, string name, bool isPlain, bool isItalic, bool isArtsy, bool isAllCaps)
    {
        _id = id;
        _name = name;
        _plain = isPlain;
        _artsy = isArtsy;
        _allCaps = isAllCaps;
        _italic = isItalic;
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
    public bool IsPlain
    {
        get
        {
            return _plain;
        }
    }
    public bool IsArtsy
    {
        get
        {
            return _artsy;
        }
    }
    public bool IsAllCaps
    {
        get
        {
            return _allCaps;
        }
    }
    public bool IsItalic
    {
        get
        {
            return _italic;
        }
    }
}
