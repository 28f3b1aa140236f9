namespace ToolReadiness.Shared.Models
{
    /// <summary>
    /// One module of a requested use case.
    /// </summary>
    public class AlignmentRequestModule
    {
        public string ModuleName { get; set; }
    }
}
