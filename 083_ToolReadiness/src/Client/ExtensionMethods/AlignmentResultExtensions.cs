/*
 * Tells whether an alignment result has reached an end state.
 */
using ToolReadiness.Shared.Models;

namespace ToolReadiness.Client.ExtensionMethods
{
    public static class AlignmentResultExtensions
    {
        /// <summary>
        /// Unknown, Queued and Running all count as not ended.
        /// </summary>
        public static bool IsEnded(this AlignmentResult result) =>
            result.AlignmentStatus == AlignmentExecutionStatus.Passed ||
            result.AlignmentStatus == AlignmentExecutionStatus.Failed ||
            result.AlignmentStatus == AlignmentExecutionStatus.Cancelled;
    }
}
