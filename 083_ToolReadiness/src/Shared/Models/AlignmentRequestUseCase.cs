using System.Collections.Generic;

namespace ToolReadiness.Shared.Models
{
    /// <summary>
    /// One use case of a custom sequence, with its modules.
    /// </summary>
    public class AlignmentRequestUseCase
    {
        public string UseCaseName { get; set; }
        public List<AlignmentRequestModule> Modules { get; set; }
    }
}
