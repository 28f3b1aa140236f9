// Stand-in for MoveStageTask of the outside Rendario.Applications.Common.Tasks library: moves the stage of the instrument
// that OmpFactory holds, then runs the delay task when one is given. It always moves the main stage, piezo stage or not.
// With backlash on, an alpha move first goes one degree past the target on the side opposite to the approach direction;
// after the move the stage is left to settle for the relaxation time, told in steps of at most one second. A stage that
// is not ready to move (the only move failure the instrument tells) fails the task with "Stage is not ready.".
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

        public MoveStageTask() : this(null)
        {
        }

        public StagePosition TargetStagePosition { get; set; }

        public bool DoMoveRelative { get; set; }

        public StageAxisMask MovementMask { get; set; } = StageAxisMask.AXIS_MASK_ALL;

        public bool UsePiezoWhenAvailable { get; set; }

        public bool DoApplyBacklash { get; set; }

        public BackLashADirection BackLashADirection { get; set; }

        public double RelaxationTime { get; set; }

        public event System.EventHandler<int> SettlingTimeUpdateNotification;

        public void Execute()
        {
            try
            {
                var stage = OmpFactory.Instrument.Column.Stage;
                var overshoot = BacklashOvershoot();
                if (overshoot != 0 && (MovementMask & StageAxisMask.A) != 0 && !DoMoveRelative)
                {
                    var before = TargetStagePosition;
                    stage.Move(new StagePosition(before.X, before.Y, before.Z, before.A + overshoot, before.B), false, MovementMask);
                }
                stage.Move(TargetStagePosition, DoMoveRelative, MovementMask);
            }
            catch (StageMoveException ex)
            {
                throw new TaskFailedException("Stage is not ready.", ex);
            }
            Settle();
            _delayTask?.Execute();
        }

        private double BacklashOvershoot()
        {
            const double oneDegree = System.Math.PI / 180.0;
            if (!DoApplyBacklash)
            {
                return 0;
            }
            switch (BackLashADirection)
            {
                case BackLashADirection.Positive:
                case BackLashADirection.Increasing:
                    return -oneDegree;
                case BackLashADirection.Negative:
                case BackLashADirection.Decreasing:
                    return oneDegree;
                default:
                    return 0;
            }
        }

        private void Settle()
        {
            var left = (int)RelaxationTime;
            while (left > 0)
            {
                SettlingTimeUpdateNotification?.Invoke(this, left);
                var step = System.Math.Min(left, 1000);
                System.Threading.Thread.Sleep(step);
                left -= step;
            }
        }
    }
}
