using System;
using System.Threading;

namespace Applications.SciencesAppsShared.Sequencer.Core.New
{
    /// <summary>
    /// Activity that is used for rethrowing exception in Catch activities
    /// </summary>
    public class RethrowActivity : IRethrowActivity
    {
        /// <summary>
        /// Returns a custom, short and simple description of the activity
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Returns a custom description of the activity used for GUI rendering
        /// </summary>
        public string DisplayDescription { get; set; }

        /// <summary>
        /// Gets the exception that was caught in <see cref="TryCatchSequenceActivity"/> activity
        /// </summary>
        public Exception CaughtException { get; set; }

        /// <summary>
        /// Executes this activity with the passed cancellation token
        /// </summary>
        /// <param name="cancellationToken"></param>
        public void Execute(CancellationToken cancellationToken)
        {
            // Rethrowing resets the exception's stack trace. A null CaughtException makes this
            // throw a NullReferenceException.
            throw CaughtException;
        }
    }
}
