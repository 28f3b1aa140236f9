using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Services
{
    /// <summary>
    /// Moves the stage on the axes that the mask selects.
    /// </summary>
    public interface IMoveStage
    {
        void MoveTo(StagePosition stagePosition, StageAxisMask stageAxisMask);

        /// <summary>
        /// Moves without taking the instrument lock, for callers that hold it.
        /// </summary>
        void MoveToIgnoringInstrumentLock(StagePosition stagePosition, StageAxisMask stageAxisMask);
    }
}
