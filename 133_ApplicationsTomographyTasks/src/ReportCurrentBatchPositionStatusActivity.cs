/*
 * Posts a status message describing the current batch position's state before tilt series
 * acquisition goes on. The message is chosen from the position's status and from whether the user
 * picked it manually; any status other than Refining, Failed or Acquiring posts nothing.
 */
using Rendario.Applications.Common.Tasks;
using Rendario.Applications.Common.Services;
using Applications.Tomography.Datamodel;
using Applications.Tomography.BusinessLogic.BatchPositions;
using Applications.Tomography.Tasks.Data;

namespace Applications.Tomography.Tasks
{
    /// <summary>
    /// Report the current batch position status with Name.
    /// </summary>
    public class ReportCurrentBatchPositionStatusActivity : ITask
    {
        /// <summary>
        /// Each template takes the position name as its only argument.
        /// </summary>
        private const string RefinedMsg = "The current batch position with name {0} is already refined. The tilt series acquisition will continue for the current position.";
        private const string FailedMsg = "The current batch position with name {0} is failed previously. The tilt series acquisition will move to the next position. To reacquire this position please select it manually.";
        private const string AcquiredMsg = "The current batch position with name {0} is already acquired. The tilt series acquisition will move to the next position.";

        private ITomoActivityData TomoActivityData { get; }

        private IStatusUpdateService StatusUpdateService { get; }

        public ReportCurrentBatchPositionStatusActivity(ITomoActivityData tomoActivityData, IStatusUpdateService statusUpdateService)
        {
            TomoActivityData = tomoActivityData;
            StatusUpdateService = statusUpdateService;
        }

        public void Execute()
        {
            // Read from the shared batch parameters at execution time, so the position that is
            // current when Execute runs is the one reported.
            IBatchPosition currentBatchPosition = TomoActivityData.BatchParameters.CurrentBatchPosition;
            bool hasPositionSelectedManually = TomoActivityData.BatchParameters.HasPositionSelectedManually;

            // A failed position that was selected manually is treated like one being refined, so
            // the user is told acquisition continues there.
            if (currentBatchPosition.Status == BatchPositionStatus.Refining ||
                (currentBatchPosition.Status == BatchPositionStatus.Failed && hasPositionSelectedManually))
            {
                StatusUpdateService.ReportStatus(string.Format(RefinedMsg, currentBatchPosition.Name));
            }
            else if (currentBatchPosition.Status == BatchPositionStatus.Failed && !hasPositionSelectedManually)
            {
                // Failed and reached without manual selection: the message says it is skipped and
                // how to retry it.
                StatusUpdateService.ReportStatus(string.Format(FailedMsg, currentBatchPosition.Name));
            }
            else if (currentBatchPosition.Status == BatchPositionStatus.Acquiring)
            {
                // Acquiring status is reported as already acquired, with a move to the next
                // position.
                StatusUpdateService.ReportStatus(string.Format(AcquiredMsg, currentBatchPosition.Name));
            }
        }
    }
}
