using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Services
{
    /// <summary>
    /// Runs instrument tasks for the application.
    /// </summary>
    public interface ITaskExecutionService
    {
        /// <summary>
        /// Sets the optics on the instrument, trying at most the given number of times.
        /// </summary>
        void SetOptics(Optics optics, int attempts);

        /// <summary>
        /// Sets STEM optics on the instrument; with retry set, a failed try is made once more.
        /// </summary>
        void SetStemOptics(Optics optics, bool retry);

        /// <summary>
        /// Moves the stage on the masked axes and waits the settling time (seconds) after the move.
        /// </summary>
        void MoveStage(StagePosition position, StageAxisMask mask, double settlingTime, StageMovementOptions options);
    }
}
