/// <summary>
/// Describes one color by ID and name plus five yes-or-no traits: reddish, bluish, greenish,
/// primary and secondary. The values are fixed at construction and read through get-only
/// properties.
/// </summary>
public class ColorData
{
    private int _id;
    private string _name;
    private bool _reddish;
    private bool _bluish;
    private bool _greenish;
    private bool _primary;
    private bool _secondary;

    /// <summary>
    /// The flags are stored as given and are not checked against each other, so a color may be
    /// marked both reddish and bluish, or both primary and secondary.
    /// </summary>
    public ColorData(int id, string name, bool isReddish, bool isBluish, bool isGreenish, bool isPrimary, bool isSecondary)
    {
        _id = id;
        _name = name;
        _reddish = isReddish;
        _bluish = isBluish;
        _greenish = isGreenish;
        _primary = isPrimary;
        _secondary = isSecondary;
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
    public bool IsReddish
    {
        get
        {
            return _reddish;
        }
    }
    public bool IsBluish
    {
        get
        {
            return _bluish;
        }
    }
    public bool IsGreenish
    {
        get
        {
            return _greenish;
        }
    }
    public bool IsPrimary
    {
        get
        {
            return _primary;
        }
    }
    public bool IsSecondary
    {
        get
        {
            return _secondary;
        }
    }
}
