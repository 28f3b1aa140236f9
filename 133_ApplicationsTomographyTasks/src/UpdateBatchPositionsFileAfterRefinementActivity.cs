/*
 * Records the result of a refinement on the current batch position and writes it through the
 * batch-position service. Schedule registers two steps, both on the schedule thread. The first
 * builds the updated position from the live stage and the refinement shift, and the second writes
 * it.
 */
using System.ComponentModel;
using Applications.SciencesAppsShared.Sequencer.Core;
using Applications.SciencesAppsShared.Types.Extensions;
using Applications.Tomography.BusinessLogic.BatchPositions;
using Applications.Tomography.Datamodel;
using Applications.Tomography.Tasks.Data;
using Applications.Tomography.Tasks.TaskScheduling;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;

namespace Applications.Tomography.Tasks
{
    [Description("Update Batch Positions File after Refinement")]
    public class UpdateBatchPositionsFileAfterRefinementActivity : UpdateBatchPositionsFileActivityBase
    {
        private readonly ITomoActivityData _tomoActivityData;

        public UpdateBatchPositionsFileAfterRefinementActivity(ITomoActivityData tomoActivityData,
            IBatchPositionService batchPositionService) : base(tomoActivityData, batchPositionService)
        {
            _tomoActivityData = tomoActivityData;
        }

        private IBatchPosition CurrentBatchPosition => BatchParameters.CurrentBatchPosition;

        public override void Schedule(ITomoTaskScheduler scheduler, IActivityBuilderController builderController)
        {
            scheduler.ScheduleDecorated(builderController,
                "Update Batch Positions File after Refinement preparation", 
                ParallelizationType.ScheduleThread | ParallelizationType.WithImageFile, SetUpdatedBatchPosition);
            scheduler.ScheduleDecorated(builderController,
                "Update Batch Positions File after Refinement execution",
                ParallelizationType.ScheduleThread, UpdateBatchPositionFile);
        }

        protected void SetUpdatedBatchPosition()
        {
            // X and Y are the live stage values plus the refinement correction shift, and Z is the
            // live stage value. The tilts A and B are kept from the stored batch position rather
            // than taken from the stage. Example: a stage X of 10 with a shift X of 0.5 stores X
            // as 10.5.
            var stagePosition = OmpFactory.Instrument.Column.Stage.Position;
            var shift = BatchParameters.RefineCorrectionImageShift;
            var updatedStagePosition = new StagePosition(
                stagePosition.X + shift.X, 
                stagePosition.Y + shift.Y, 
                stagePosition.Z, 
                CurrentBatchPosition.StagePosition.A, 
                CurrentBatchPosition.StagePosition.B);

            // The changes are made on the object returned by CurrentBatchPosition, which reads the
            // batch parameters on each access.
            UpdatedBatchPosition = CurrentBatchPosition;
            UpdatedBatchPosition.StagePosition = updatedStagePosition;
            UpdatedBatchPosition.Status = BatchPositionStatus.Refined;
            // Stores the result of Clone() on the current alignment transformation, alongside the
            // Refined status.
            UpdatedBatchPosition.BackwardAlignmentTransformation =
                _tomoActivityData.CurrentAlignmentTransformation.Clone();
        }
    }

    public class UpdateBatchPositionsFileAfterRefinementActivityBuilder : ActivityBuilderBase
    {
        public override ITask BuildTask()
        {
            return null;
        }

        public override ITask BuildActivity(ITask task)
        {
            return new UpdateBatchPositionsFileAfterRefinementActivity(TomoActivityData,
                TomoActivityServices.BatchPositionService);
        }
    }
}
