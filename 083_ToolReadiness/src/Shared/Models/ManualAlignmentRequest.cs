namespace ToolReadiness.Shared.Models
{
    /// <summary>
    /// Request to start a manual alignment of one module.
    /// </summary>
    public class ManualAlignmentRequest
    {
        public string UseCaseName { get; set; }
        public string ModuleName { get; set; }
        public InputParameters InputParameters { get; set; }
    }
}
