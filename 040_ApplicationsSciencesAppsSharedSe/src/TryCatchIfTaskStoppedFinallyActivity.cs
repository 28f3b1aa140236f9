/*
 * Runs a try task followed by a finally task on every path. Only TaskStoppedException is caught,
 * so that an optional callback can run before it is rethrown; other exceptions propagate unchanged
 * once the finally task has run.
 */
using System;
using Rendario.Applications.Common.Tasks;

namespace Applications.SciencesAppsShared.Sequencer.Core
{
    public class TryCatchIfTaskStoppedFinallyActivity : INonFunctionalCompositeActivity
    {
        public ITask Activity { get; }

        private ITask TryActivity { get; }

        private ITask FinallyActivity { get; }

        private Action OnTaskStoppedExceptionCatchAction { get; }

        internal TryCatchIfTaskStoppedFinallyActivity(
            ITask tryActivity,
            ITask finallyActivity,
            Action onTaskStoppedExceptionCatchAction = null)
        {
            TryActivity = tryActivity;
            OnTaskStoppedExceptionCatchAction = onTaskStoppedExceptionCatchAction;
            // Activity is fixed to the try task here and never changes, even while the finally
            // task runs.
            Activity = TryActivity;
            FinallyActivity = finallyActivity;
        }

        public void Execute()
        {
            try
            {
                TryActivity.Execute();
            }
            catch (TaskStoppedException)
            {
                OnTaskStoppedExceptionCatchAction?.Invoke();

                throw;
            }
            finally
            {
                // An exception thrown here replaces any exception still propagating from the try
                // block or the callback.
                FinallyActivity.Execute();
            }
        }
    }
}
