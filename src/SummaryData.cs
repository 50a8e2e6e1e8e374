//---------------- summary data type -------------------//
public class SummaryData
{
    public int id;
    public string summary;

    public SummaryData(int _id, string _summary)
    {
        id = _id;
        summary = _summary;
    }
}
//---------------- summary data type -------------------//
