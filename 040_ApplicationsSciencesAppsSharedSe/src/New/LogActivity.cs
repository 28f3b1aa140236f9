using System.Threading;
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.Sequencer.Core.New
{
    /// <summary>
    /// Activity that logs only the description
    /// </summary>
    public class LogActivity: IActivity
    {
        /// <summary>
        /// Status update service
        /// </summary>
        private IStatusUpdateService StatusUpdateService { get; }

        /// <summary>
        /// Description of the activity (for log files or tracking purposes)
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Description of the activity for the use case of displaying the description in a GUI
        /// </summary>
        public string DisplayDescription { get; set; }

        /// <summary>
        /// Base constructor for cteating LogActivity
        /// </summary>
        /// <param name="statusUpdateService">Status update service</param>
        public LogActivity(IStatusUpdateService statusUpdateService)
        {
            this.StatusUpdateService = statusUpdateService;
            // DisplayDescription defaults to the type name until a caller sets it.
            DisplayDescription = nameof(LogActivity);
        }

        /// <summary>
        /// Reports the <see cref="Description"/> as a message
        /// </summary>
        /// <param name="cancellationToken"></param>
        public void Execute(CancellationToken cancellationToken)
        {
            if (!string.IsNullOrEmpty(Description))
            {
                // This uses ReportMessage, not ReportStatus, and reports nothing when the
                // description is null or empty.
                StatusUpdateService.ReportMessage(Description);
            }
        }
    }
}
