/*
 * Runs a list of activities one after another in list order, passing each the same cancellation
 * token.
 */
using System.Collections.Generic;
using System.Threading;

namespace SequencerFramework
{
    public static class ActivityHelpers
    {
        public static void ExecuteSequence(IList<IActivity> sequence, CancellationToken cancellationToken)
        {
            foreach (IActivity activity in sequence)
            {
                // Checked before each activity starts, so cancellation stops the sequence without
                // throwing.
                if (cancellationToken.IsCancellationRequested) { return; }
                activity.Execute(cancellationToken);
            }
        }
    }
}
