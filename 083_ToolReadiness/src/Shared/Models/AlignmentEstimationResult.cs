namespace ToolReadiness.Shared.Models
{
    /// <summary>
    /// Estimated duration of an alignment, as the server returns it.
    /// </summary>
    public class AlignmentEstimationResult
    {
    }
}
