/*
 * Chooses between two tasks at execution time. The condition delegate is called, the matching task
 * is recorded in Activity, a developer log line states which way the condition went, and then that
 * task executes.
 */
using System;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Tasks;

namespace Applications.SciencesAppsShared.Sequencer.Core
{
    public class ConditionalBranchActivity : INonFunctionalCompositeActivity
    {
        /// <summary>
        /// Stays null until the first Execute; after that it holds the branch taken by the latest
        /// run.
        /// </summary>
        public ITask Activity { get; private set; }

        private ITask TrueActivity { get; }

        private ITask FalseActivity { get; }

        private Func<bool> Condition { get; }

        internal ConditionalBranchActivity(ITask trueActivity,
                                           ITask falseActivity,
                                           Func<bool> condition)
        {
            TrueActivity = trueActivity;
            FalseActivity = falseActivity;
            Condition = condition;
        }

        public void Execute()
        {
            bool evaluatedCondition = Condition();

            if (evaluatedCondition)
            {
                // Assigned before the branch executes, so Activity already points at the running
                // task if that task throws or is inspected while running.
                Activity = TrueActivity;
                Log.Developer1.Information(nameof(Execute), $"{nameof(ConditionalBranchActivity)}: condition evaluated to true.");
                TrueActivity.Execute();
            }
            else
            {
                Activity = FalseActivity;
                Log.Developer1.Information(nameof(Execute), $"{nameof(ConditionalBranchActivity)}: condition evaluated to false.");
                FalseActivity.Execute();
            }
        }

        private static readonly LogMessage Log = new LogMessage(nameof(ConditionalBranchActivity), typeof(ConditionalBranchActivity));
    }
}
