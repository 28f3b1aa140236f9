namespace ToolReadiness.Shared.Models
{
    /// <summary>
    /// State of one alignment; LastUpdateTime is formatted dd/MM/yyyy HH:mm:ss.fff.
    /// </summary>
    public class AlignmentResult
    {
        public AlignmentExecutionStatus AlignmentStatus { get; set; }
        public string LastUpdateTime { get; set; }
    }
}
