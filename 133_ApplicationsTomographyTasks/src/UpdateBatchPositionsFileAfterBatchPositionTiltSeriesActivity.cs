/*
 * Marks the current batch position Done or Failed after its tilt series and writes it through the
 * batch-position service. Schedule registers two steps. The first runs on the schedule thread with
 * the image file and decides the status. The second runs at image-file finalization and writes the
 * value the first step left behind.
 */
using System.ComponentModel;
using Applications.SciencesAppsShared.Sequencer.Core;
using Applications.Tomography.BusinessLogic.BatchPositions;
using Applications.Tomography.Datamodel;
using Applications.Tomography.Tasks.Data;
using Applications.Tomography.Tasks.TaskScheduling;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    [Description("Update Batch Positions File after current Batch Position Tilt Series")]
    public class UpdateBatchPositionsFileAfterBatchPositionTiltSeriesActivity : UpdateBatchPositionsFileActivityBase
    {
        public UpdateBatchPositionsFileAfterBatchPositionTiltSeriesActivity(ITomoActivityData tomoActivityData,
            IBatchPositionService batchPositionService) : base(tomoActivityData, batchPositionService)
        {
        }

        public override void Schedule(ITomoTaskScheduler scheduler, IActivityBuilderController builderController)
        {
            scheduler.ScheduleDecorated(builderController, 
                "Update Batch Positions File after current Batch Position Tilt Series preparation", 
                ParallelizationType.ScheduleThread | ParallelizationType.WithImageFile, SetUpdatedBatchPosition);
            scheduler.ScheduleDecorated(builderController,
                "Update Batch Positions File after current Batch Position Tilt Series execution",
                ParallelizationType.FinalizeImageFile, UpdateBatchPositionFile);
        }

        protected void SetUpdatedBatchPosition()
        {
            // Only the two tilt-series outcomes map to a status: succeeded becomes Done, failed
            // becomes Failed, and any other value yields null.
            var batchPositionStatus = BatchParameters.CurrentBatchPositionRecipeExecutionStatus switch
            {
                BatchPositionRecipeExecutionStatus.BatchPositionTiltSeriesSucceeded => BatchPositionStatus.Done,
                BatchPositionRecipeExecutionStatus.BatchPositionTiltSeriesFailed => BatchPositionStatus.Failed,
                _ => (BatchPositionStatus?) null
            };

            if (batchPositionStatus != null)
            {
                // The status is set on the object held as the current batch position, and that
                // same object is the one written later.
                UpdatedBatchPosition = BatchParameters.CurrentBatchPosition;
                UpdatedBatchPosition.Status = batchPositionStatus.Value;
            }
            else
            {
                // Resetting to null makes the later write step skip, instead of writing a position
                // left over from an earlier call.
                UpdatedBatchPosition = null;
            }
        }
    }

    public class
        UpdateBatchPositionsFileAfterBatchPositionTiltSeriesActivityBuilder : ActivityBuilderBase
    {
        public override ITask BuildTask()
        {
            return null;
        }

        public override ITask BuildActivity(ITask task)
        {
            return new UpdateBatchPositionsFileAfterBatchPositionTiltSeriesActivity(TomoActivityData,
                TomoActivityServices.BatchPositionService);
        }
    }
    
}
