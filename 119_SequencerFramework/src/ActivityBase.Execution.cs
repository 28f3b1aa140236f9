using System;
using System.Threading;

namespace SequencerFramework
{
    /// <summary>
    /// Base class for activities of a sequence: logs the start, the end and the failure of each run.
    /// </summary>
    public abstract class ActivityBase : IActivity
    {
        protected ActivityBase(string id, IReporting reporting, ILogging logging)
        {
            Id = id;
            Reporting = reporting;
            Logging = logging;
        }

        /// <summary>
        /// Activity id (the same for every activity of one type)
        /// </summary>
        public string Id { get; }

        protected IReporting Reporting { get; }

        protected ILogging Logging { get; }

        /// <summary>
        /// Runs the activity unless cancellation was already requested; a failure is logged and rethrown.
        /// </summary>
        public virtual void Execute(CancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            try
            {
                Logging.Information("Start activity: " + Id);
                OnExecute(cancellationToken);
                Logging.Information("Ready activity: " + Id);
            }
            catch (Exception ex)
            {
                Logging.Error($"Exception occurred when executing {Id} activity:{Environment.NewLine}{ex}");
                throw;
            }
        }

        protected abstract void OnExecute(CancellationToken cancellationToken);
    }
}
