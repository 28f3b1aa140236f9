/*
 * Runs a task and, for any exception other than TaskStoppedException, invokes an optional callback
 * before rethrowing. Stop signals are rethrown without calling the callback.
 */
using System;
using Rendario.Applications.Common.Tasks;

namespace Applications.SciencesAppsShared.Sequencer.Core
{
    public class TryCatchExceptionAndRethrowActivity : INonFunctionalCompositeActivity
    {
        public ITask Activity { get; }

        private Action CatchAction { get; }

        internal TryCatchExceptionAndRethrowActivity(ITask tryActivity, Action catchAction)
        {
            Activity = tryActivity;
            CatchAction = catchAction;
        }

        public void Execute()
        {
            try
            {
                Activity.Execute();
            }
            catch (TaskStoppedException)
            {
                throw;
            }
            catch (Exception)
            {
                // If the callback itself throws, that exception propagates in place of the
                // original one.
                CatchAction?.Invoke();

                throw;
            }
        }
    }
}
