/*
 * Runs a try task and then a finally task on every path. It swallows every exception except
 * TaskStoppedException, which first triggers an optional callback and is then rethrown.
 */
using System;
using Rendario.Applications.Common.Tasks;

namespace Applications.SciencesAppsShared.Sequencer.Core
{
    public class TryCatchAllExceptTaskStoppedFinallyActivity : TryFinallyActivity
    {
        private ITask TryActivity { get; }

        private ITask FinallyActivity { get; }

        private Action TaskStoppedAction { get; }

        /// <summary>
        /// The base constructor gets the same tasks, but the overridden Execute uses these private
        /// copies. The inherited Activity therefore keeps its initial value, the try task.
        /// </summary>
        internal TryCatchAllExceptTaskStoppedFinallyActivity(ITask tryActivity,
                                                             ITask finallyActivity,
                                                             Action taskStoppedAction = null) : base(tryActivity, finallyActivity)
        {
            TryActivity = tryActivity;
            FinallyActivity = finallyActivity;
            TaskStoppedAction = taskStoppedAction;
        }

        public override void Execute()
        {
            try
            {
                TryActivity.Execute();
            }
            catch (TaskStoppedException)
            {
                TaskStoppedAction?.Invoke();
                throw;
            }
            catch (Exception)
            {
                // Returning from the catch still runs the finally block, so the finally task also
                // executes after a swallowed error.
                return;
            }
            finally
            {
                FinallyActivity.Execute();
            }
        }
    }
}
