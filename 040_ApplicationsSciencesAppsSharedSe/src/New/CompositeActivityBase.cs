using System.Threading;
using Rendario.Applications.Common.Services;
using JalsaFen.Core.Utilities.Extensions;

namespace Applications.SciencesAppsShared.Sequencer.Core.New
{
    /// <summary>
    /// Base class for activities with sub-activities
    /// </summary>
    public abstract class CompositeActivityBase: IActivity
    {
        /// <summary>
        /// Status update service
        /// </summary>
        protected IStatusUpdateService StatusUpdateService { get; }

        /// <summary>
        /// Base constructor for cteating the activity
        /// </summary>
        /// <param name="statusUpdateService">Status update service</param>
        protected CompositeActivityBase(IStatusUpdateService statusUpdateService) => 
            StatusUpdateService = statusUpdateService.ThrowWhenNull(nameof(statusUpdateService));

        /// <summary>
        /// Description of the activity (for log files or tracking purposes)
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Description of the activity for the use case of displaying the description in a GUI
        /// </summary>
        public string DisplayDescription { get; set; }

        /// <summary>
        /// Executes the activity with the provided cancellation token.
        /// </summary>
        /// <param name="cancellationToken"></param>
        public void Execute(CancellationToken cancellationToken)
        {
            // Unlike ActivityBase, no status events, parameter assignment or cancellation
            // pre-check happen here.
            if (!string.IsNullOrWhiteSpace(Description))
            {
                StatusUpdateService.ReportStatus(Description);
            }
            OnExecute(cancellationToken);
        }

        /// <summary>
        /// On Execute method which must be implemented in the derived class
        /// </summary>
        protected abstract void OnExecute(CancellationToken cancellationToken);
    }
}
