/*
 * Adds an extension that reports whether a batch position's status asks for automatic refinement.
 */
using Applications.Tomography.Datamodel;

namespace Applications.Tomography.Sequencer.Utils
{
    internal static class BatchPositionParametersHelper
    {
        internal static bool ShouldRefinePosition(this IBatchPositionParameters batchPosition)
        {
            // Only AutoRefine yields true; every other status returns false.
            return batchPosition.BatchPositionStatus == BatchPositionStatus.AutoRefine;
        }
    }
}
