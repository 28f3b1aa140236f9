// Added: the check of a new batch position against the batch it joins, written from its caller (the screens' batch positions data access).
using Applications.Tomography.Datamodel;

namespace Applications.Tomography.BusinessLogic.BatchPositions
{
    public interface IBatchPositionsStrategyValidator
    {
        /// <summary>
        /// False with the reason in <paramref name="message"/> when the position can't join the batch.
        /// </summary>
        bool IsValid(IBatchPositionParameters batchPosition, out string message);
    }
}
