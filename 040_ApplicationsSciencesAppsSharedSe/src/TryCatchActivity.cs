/*
 * Runs a try task and, if it throws anything, runs an optional catch task in its place instead of
 * letting the exception out. The public Activity property follows which task is current: the try
 * task at construction and during the try, then the catch task after a failure. When a catch
 * action is given, the failure is logged and the action gets the try task's name. Only exceptions
 * raised by the catch task itself escape Execute.
 */
using System;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Tasks;
using LogMessage = Rendario.Applications.Common.Logging.LogMessage;

namespace Applications.SciencesAppsShared.Sequencer.Core
{
    public class TryCatchActivity : INonFunctionalCompositeActivity
    {
        #region Log

        private static readonly LogMessage Log = new LogMessage("Sequencer", typeof(TryCatchActivity));

        #endregion Log

        /// <summary>
        /// Becomes null after a failure when no catch task was given.
        /// </summary>
        public ITask Activity { get; private set; }

        private ITask TryActivity { get; }
        private IActivityNameResolver ActivityNameResolver { get; }
        private ITask CatchActivity { get; }
        private Action<string> CatchAction { get; }

        internal TryCatchActivity(ITask tryActivity, IActivityNameResolver activityNameResolver, ITask catchActivity = null, Action<string> catchAction = null)
        {
            TryActivity = tryActivity;
            ActivityNameResolver = activityNameResolver;
            CatchActivity = catchActivity;
            CatchAction = catchAction;
            Activity = TryActivity;
        }

        public virtual void Execute()
        {
            try
            {
                TryBlock();
            }
            catch (Exception exception)
            {
                CatchBlock(exception);
            }
        }

        protected void CatchBlock(Exception exception)
        {
            // The log line is written only when a catch action exists; without one the exception
            // is dropped silently.
            if (CatchAction != null)
            {
                Log.Developer2.Error(exception.Message);
                string activityName = ActivityNameResolver.GetActivityName(TryActivity);
                // Unlike the text built in LogExceptionsExceptTaskStoppedActivity, the action
                // receives only the activity name, without the exception message.
                CatchAction(activityName);
            }
            
            // Activity is switched before the catch task runs, so observers see the catch task as
            // current while it executes.
            Activity = CatchActivity;
            CatchActivity?.Execute();
        }

        protected void TryBlock()
        {
            // Resetting Activity here lets a repeated Execute report the try task again after an
            // earlier failure moved it to the catch task.
            Activity = TryActivity;
            TryActivity.Execute();
        }
    }
}
