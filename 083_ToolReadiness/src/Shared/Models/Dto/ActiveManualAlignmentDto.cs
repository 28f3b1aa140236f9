namespace ToolReadiness.Shared.Models.Dto
{
    /// <summary>
    /// Tells whether a manual alignment is running.
    /// </summary>
    public class ActiveManualAlignmentDto
    {
        public bool Active { get; set; }
    }
}
