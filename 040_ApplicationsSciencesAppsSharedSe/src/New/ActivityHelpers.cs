using System.Collections.Generic;
using System.Threading;

namespace Applications.SciencesAppsShared.Sequencer.Core.New
{
    /// <summary>
    /// Various helper methods
    /// </summary>
    public static class ActivityHelpers
    {
        /// <summary>
        /// Executes a sequence of activities
        /// </summary>
        /// <param name="sequence"></param>
        /// <param name="cancellationToken"></param>
        public static void ExecuteSequence(IList<IActivity> sequence, CancellationToken cancellationToken)
        {
            foreach (var activity in sequence)
            {
                // Cancellation is checked before each activity, so one that is already running
                // finishes its own work first.
                if (cancellationToken.IsCancellationRequested)
                {
                    break;
                }

                // Exceptions, including BreakSequenceException, pass out to the caller and end the
                // sequence.
                activity.Execute(cancellationToken);
            }
        }
    }
}
