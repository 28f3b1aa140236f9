using System.Collections.Generic;

namespace ToolReadiness.Shared.Models
{
    /// <summary>
    /// Request to run the given use cases and modules.
    /// </summary>
    public class CustomSequenceAlignmentRequest
    {
        public string ApplicationName { get; set; }
        public InputParameters InputParameters { get; set; }
        public List<AlignmentRequestUseCase> UseCases { get; set; }
    }
}
