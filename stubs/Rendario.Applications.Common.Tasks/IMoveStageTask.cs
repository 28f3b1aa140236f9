// Stand-in for IMoveStageTask of the outside Rendario.Applications.Common.Tasks library: a task that moves the stage to a target position or by a displacement.
using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Tasks
{
    public interface IMoveStageTask : ITask
    {
        StagePosition TargetStagePosition { get; set; }

        /// <summary>
        /// When true, TargetStagePosition is a displacement from the current position.
        /// </summary>
        bool DoMoveRelative { get; set; }

        /// <summary>
        /// The axes that the move changes; the others keep their position.
        /// </summary>
        StageAxisMask MovementMask { get; set; }

        bool UsePiezoWhenAvailable { get; set; }

        bool DoApplyBacklash { get; set; }

        BackLashADirection BackLashADirection { get; set; }

        /// <summary>The time that the stage is left to settle after the move, in milliseconds.</summary>
        double RelaxationTime { get; set; }

        /// <summary>Tells the milliseconds of settling that are left.</summary>
        event System.EventHandler<int> SettlingTimeUpdateNotification;
    }
}
