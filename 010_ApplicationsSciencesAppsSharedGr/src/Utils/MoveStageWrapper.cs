/*
 * Moves the stage to a position on the masked axes through the task execution service, either
 * under the instrument lock or without taking it, always with one fixed settling time.
 */
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;
using Microsoft.Practices.Unity;
using JalsaFen.Core.Utilities;

namespace Applications.SciencesAppsShared.GridAtlas.ServiceGrpc.Utils
{
    public class MoveStageWrapper : IMoveStage
    {
        
        private readonly IInstrumentLockService instrumenLockService;
        private readonly ITaskExecutionService taskExecutionService;
        /// <summary>
        /// Passed as the settling time argument of every move made by this class.
        /// </summary>
        private const double SettlingTime = 1.0;



        public MoveStageWrapper(IInstrumentLockService instrumentLockSrv, ITaskExecutionService taskExecutionSrv)
        {
            instrumenLockService = instrumentLockSrv;
            taskExecutionService = taskExecutionSrv;

        }

        public void MoveTo(StagePosition stagePosition, StageAxisMask stageAxisMask)
        {
           
            

            var lockToken = instrumenLockService.Lock("MoveStageWrapper");


            // When Lock returns null the move is skipped without an exception or retry, so callers
            // cannot tell it did not happen.
            if (lockToken != null)
            {
                try
                {
                    MoveStageTo(stagePosition, stageAxisMask);
                }
                finally
                {
                    // Runs in finally, so the lock is released even if the move throws.
                    instrumenLockService.Unlock(ref lockToken);
                }
            }
        }

        /// <summary>
        /// No lock is taken or checked here, so nothing stops this move from overlapping moves made
        /// by others.
        /// </summary>
        public void MoveToIgnoringInstrumentLock(StagePosition stagePosition, StageAxisMask stageAxisMask)
        {
            MoveStageTo(stagePosition, stageAxisMask);

        }

        private void MoveStageTo(StagePosition stagePosition, StageAxisMask stageAxisMask)
        {
             // XY and Z movement options are always both passed, whatever the mask; the mask is
             // forwarded unchanged alongside them.
             taskExecutionService.MoveStage(stagePosition, stageAxisMask, SettlingTime, StageMovementOptions.XYAxis| StageMovementOptions.ZAxis);

        }
    }
}
