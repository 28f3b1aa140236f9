/*
 * Posts the name of the batch position about to be refined as a status message.
 */
using Rendario.Applications.Common.Tasks;
using Applications.Tomography.Datamodel;
using Applications.Tomography.BusinessLogic.BatchPositions;
using Applications.Tomography.Tasks.Data;

namespace Applications.Tomography.Tasks
{
    /// <summary>
    /// Report the refine position to be processed with Name.
    /// </summary>
    public class ReportPositionToBeRefinedActivity : ITask
    {
        readonly ITomoActivityData _tomoActivityData;
        readonly ITomoActivityServices _tomoActivityServices;

        public ReportPositionToBeRefinedActivity(ITomoActivityData tomoActivityData, ITomoActivityServices tomoActivityServices)
        {
            _tomoActivityData = tomoActivityData;
            _tomoActivityServices = tomoActivityServices;
        }

        public void Execute()
        {
            // The resource prefix and the name are joined directly with no separator added, and
            // the position is read only when Execute runs.
            _tomoActivityServices.StatusUpdateService.ReportStatus(
               Resources.CurrentBatchPositionName + _tomoActivityData.BatchParameters.CurrentBatchPosition.Name);
        }
    }
}
