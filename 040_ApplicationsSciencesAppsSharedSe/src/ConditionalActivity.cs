/*
 * Runs a wrapped task only when a condition delegate returns true, and writes a developer log
 * message instead when it returns false.
 */
using System;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Tasks;

namespace Applications.SciencesAppsShared.Sequencer.Core
{
    public class ConditionalActivity : INonFunctionalCompositeActivity
    {
        public ITask Activity { get; }

        private Func<bool> Condition { get; }

        internal ConditionalActivity(ITask trueActivity,
                                     Func<bool> condition)
        {
            Activity = trueActivity;
            Condition = condition;
        }

        public void Execute()
        {
            // The condition is evaluated on every Execute call rather than once at construction,
            // so successive runs can take different paths.
            bool evaluatedResult = Condition();

            if (evaluatedResult)
            {
                Activity.Execute();
            }
            else
            {
                // Nothing is thrown or returned for the skipped case; the log entry is its only
                // trace.
                Log.Developer1.Information(nameof(Execute),
                                           $"{nameof(ConditionalActivity)}: condition evaluated to false.");
            }
        }

        private static readonly LogMessage Log = new LogMessage(nameof(ConditionalActivity), typeof(ConditionalActivity));
    }
}
