/*
 * Runs a try task and then a finally task whatever the outcome, and exposes through Activity
 * whichever of the two is currently executing.
 */
using Rendario.Applications.Common.Tasks;

namespace Applications.SciencesAppsShared.Sequencer.Core
{
    public class TryFinallyActivity : INonFunctionalCompositeActivity
    {
        private ITask TryActivity { get; }

        private ITask FinallyActivity { get; }

        private ITask currentActiveActivity;

        public ITask Activity => currentActiveActivity;

        internal TryFinallyActivity(ITask tryActivity, ITask finallyActivity)
        {
            TryActivity = tryActivity;
            FinallyActivity = finallyActivity;
            // Set here so that Activity returns the try task before the first Execute.
            currentActiveActivity = TryActivity;
        }

        public virtual void Execute()
        {
            try
            {
                currentActiveActivity = TryActivity;
                TryActivity.Execute();
            }
            finally
            {
                // Switched before the finally task starts, so after Execute Activity keeps
                // pointing at the finally task until the next Execute resets it.
                currentActiveActivity = FinallyActivity;
                FinallyActivity.Execute();
            }
        }
    }
}
