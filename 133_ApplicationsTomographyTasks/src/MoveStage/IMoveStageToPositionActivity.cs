/*
 * Write-only activity contract for moving the stage. It takes an optional target position, an axis
 * mask, and whether to apply the current alignment transformation.
 */
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;

namespace Applications.Tomography.Tasks.MoveStage
{
    public interface IMoveStageToPositionActivity : ITask
    {
        StagePosition? Position { set; }

        StageAxisMask Mask { set; }

        bool ApplyCurrentAlignmentTransformation { set; }
    }
}
