/// <summary>
/// Holds one star threshold: a star count paired with moves used (int) and time used (float), all
/// read-only after construction.
/// </summary>
public class StarTargetData
{
    private int _starCount;
    private int _movesUsed;
    private float _timeUsed;

    public StarTargetData(int starCount, int movesUsed, float timeUsed)
    {
        _starCount = starCount;
        _movesUsed = movesUsed;
        _timeUsed = timeUsed;
    }

    public int StarCount
    {
        get
        {
            return _starCount;
        }
    }
    public int MovesUsed
    {
        get
        {
            return _movesUsed;
        }
    }
    public float TimeUsed
    {
        get
        {
            return _timeUsed;
        }
    }
}
