namespace ToolReadiness.Shared.Models
{
    /// <summary>
    /// Historical data of an alignment, as the server returns it.
    /// </summary>
    public class HistoricalDataResult
    {
    }
}
