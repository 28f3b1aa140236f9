using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Services;
using JalsaFen.Core.Utilities.Extensions;

namespace Applications.SciencesAppsShared.Sequencer.Core.New
{
    /// <summary>
    /// Base class for activities included into a workflow
    /// </summary>
    public abstract class ActivityBase : IFunctionalActivity
    {
        private static readonly LogMessage Log = new LogMessage("Sequencer", typeof(ActivityBase));
        private ActivityStatus status;

        /// <summary>
        /// Status update service
        /// </summary>
        protected IStatusUpdateService StatusUpdateService { get; }

        /// <summary>
        /// List of input (for this activity) activity parameters
        /// </summary>
        internal readonly IList<IActivityParameter> InputActivityParameters = new List<IActivityParameter>();

        /// <summary>
        /// List of output (from this activity) activity parameters
        /// </summary>
        internal readonly IList<IActivityParameter> OutputActivityParameters = new List<IActivityParameter>();

        /// <summary>
        /// Triggered on change of the activity status
        /// </summary>
        public event EventHandler<ActivityStatus> OnActivityStatusChanged = (e,x) => { };

        /// <summary>
        /// Base constructor for cteating activity
        /// </summary>
        /// <param name="id">Activity id</param>
        /// <param name="statusUpdateService">Status update service</param>
        protected ActivityBase(string id, IStatusUpdateService statusUpdateService)
        {
            Id = id;
            StatusUpdateService = statusUpdateService.ThrowWhenNull(nameof(statusUpdateService));
        }

        /// <summary>
        /// Activity id (always the same for a particular activity type)
        /// </summary>
        public string Id { get; }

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
        public virtual void Execute(CancellationToken cancellationToken)
        {
            // The registration is disposed when Execute returns, so the cancel callback only fires
            // while this activity is running.
            using var ctr = cancellationToken.Register(OnCancellationTokenCancelled);
            // When cancellation is already requested, inputs, outputs, the description and the
            // status are all left untouched.
            if (cancellationToken.IsCancellationRequested)
            {
                //Do not show any messages or read/write inputs outputs when cancellation is requested
                return;
            }

            try
            {
                Log.Developer1.Information("Start activity: " + this.Id);
                // Inputs must be assigned before OnExecute so the activity members hold current
                // values. Outputs are only written once OnExecute has returned normally.
                ReadInput();
                ShowDescriptionMessage();
                // Each Status assignment raises OnActivityStatusChanged synchronously, so handlers
                // run on the executing thread.
                Status = ActivityStatus.IsRunning;
                OnExecute(cancellationToken);
                WriteOutput();
                //Only set Status to Completed if no exception is thrown, because exception thrown in OnExecute is
                //suppresed by setting Status which will trigger statuschanged event which need the UI to subscribe
                Status = ActivityStatus.Completed;
                
                Log.Developer1.Information("Ready activity: " + this.Id);
            }
            catch (Exception ex)
            {
                Log.Notification.Error($"Exception occurred when executing {Id} activity:{Environment.NewLine}{Description}{Environment.NewLine}{ex}");
                // The status is set to Error before rethrowing, and the original stack trace is
                // kept.
                Status = ActivityStatus.Error;
                throw;
            }
        }

        /// <summary>
        /// Adds an input parameter for this activity
        /// </summary>
        /// <param name="activityParameter">An input parameter</param>
        public void AddInputParameter(IActivityParameter activityParameter) => InputActivityParameters.Add(activityParameter);

        /// <summary>
        /// Adds an output parameter for this activity
        /// </summary>
        /// <param name="activityParameter">An output parameter</param>
        public void AddOutputParameter(IActivityParameter activityParameter) => OutputActivityParameters.Add(activityParameter);

        /// <summary>
        /// Gets or sets the status of the activity
        /// </summary>
        public ActivityStatus Status
        {
            get => status;
            // The event fires on every assignment, even when the value does not change.
            set
            {
                status = value;
                OnActivityStatusChanged(this, status);
            }
        }

        /// <summary>
        /// When the activity was cancelled after being started
        /// </summary>
        protected virtual void OnCancellationTokenCancelled()
        {
            Log.Developer1.Information($"Activity: {Id} cancelled during execution. Activity will stop after execution.");
        }

        /// <summary>
        /// On Execute method which must be implemented in the derived class
        /// </summary>
        protected abstract void OnExecute(CancellationToken cancellationToken);

        private void ReadInput()
        {
            // The Any check adds no behaviour, because a foreach over an empty list does nothing.
            if (InputActivityParameters.Any())
            {
                foreach (var activityParameter in InputActivityParameters)
                {
                    activityParameter.AssignInput(this);
                }
            }
        }

        private void WriteOutput()
        {
            if (OutputActivityParameters.Any())
            {
                foreach (var activityParameter in OutputActivityParameters)
                {
                    activityParameter.AssignOutput(this);
                }
            }
        }

        private void ShowDescriptionMessage()
        {
            // The description is reported only when it contains non-whitespace text.
            if (!string.IsNullOrWhiteSpace(Description))
            {
                StatusUpdateService.ReportStatus(Description);
            }
        }
    }
}
