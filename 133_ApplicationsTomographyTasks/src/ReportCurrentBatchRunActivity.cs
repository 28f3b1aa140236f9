/*
 * Posts a one-line status naming the current batch run, the number of batch positions and the
 * current position's name.
 */
using Rendario.Applications.Common.Tasks;
using Applications.Tomography.Datamodel;
using Applications.Tomography.Tasks.Data;

namespace Applications.Tomography.Tasks
{
    /// <summary>
    /// Report the current batch run.
    /// </summary>
    public class ReportCurrentBatchRunActivity : ITask
    {

        /// <summary>
        /// The arguments are run number, total positions and position name.
        /// </summary>
        private const string StatusMessage = "Current batch run is # {0}/{1} ({2})";

        readonly ITomoActivityData _tomoActivityData;
        readonly ITomoActivityServices _tomoActivityServices;

        public ReportCurrentBatchRunActivity(ITomoActivityData tomoActivityData, ITomoActivityServices tomoActivityServices)
        {
            _tomoActivityData = tomoActivityData;
            _tomoActivityServices = tomoActivityServices;
        }

        public void Execute()
        {
            // CurrentBatchRun is zero-based and shown one-based: run 0 of 5 positions at P1 reads
            // Current batch run is # 1/5 (P1).
            _tomoActivityServices.StatusUpdateService.ReportStatus(
                string.Format(
                StatusMessage,
                _tomoActivityData.BatchParameters.CurrentBatchRun + 1,
                _tomoActivityData.BatchParameters.NumberOfBatchPositions,
                _tomoActivityData.BatchParameters.CurrentBatchPosition.Name));
        }
    }
}
