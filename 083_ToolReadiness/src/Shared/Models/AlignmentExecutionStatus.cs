namespace ToolReadiness.Shared.Models
{
    /// <summary>
    /// Passed, Failed and Cancelled are the end states.
    /// </summary>
    public enum AlignmentExecutionStatus
    {
        Unknown,
        Queued,
        Running,
        Passed,
        Failed,
        Cancelled
    }
}
