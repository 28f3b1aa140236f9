// Stand-in for MoveStageTask of the outside Rendario.Applications.Common.Tasks library: moves the stage of the instrument
// that OmpFactory holds, then runs the delay task when one is given. It always moves the main stage, piezo stage or not.
using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Tasks
{
    public class MoveStageTask : IMoveStageTask
    {
        private readonly IDelayTask _delayTask;

        public MoveStageTask(IDelayTask delayTask)
        {
            _delayTask = delayTask;
        }

        public StagePosition TargetStagePosition { get; set; }

        public bool DoMoveRelative { get; set; }

        public StageAxisMask MovementMask { get; set; } = StageAxisMask.AXIS_MASK_ALL;

        public bool UsePiezoWhenAvailable { get; set; }

        public void Execute()
        {
            try
            {
                OmpFactory.Instrument.Column.Stage.Move(TargetStagePosition, DoMoveRelative, MovementMask);
            }
            catch (StageMoveException ex)
            {
                throw new TaskFailedException("The stage move failed: " + ex.Message, ex);
            }
            _delayTask?.Execute();
        }
    }
}
