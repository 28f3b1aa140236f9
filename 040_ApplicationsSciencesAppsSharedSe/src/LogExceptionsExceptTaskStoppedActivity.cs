/*
 * Wraps one ITask and logs any failure except a TaskStoppedException. A stop exception passes
 * straight through, with no log and no callback. Any other exception is logged as an error
 * together with the resolved activity name, passed as a text line to the optional catch action,
 * and then rethrown with its original stack trace. The debugger attributes keep stepping from
 * entering this wrapper.
 */
using System;
using System.Diagnostics;
using Rendario;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using TaskStoppedException = Rendario.Applications.Common.Tasks.TaskStoppedException;
using LogMessage = Rendario.Applications.Common.Logging.LogMessage;

namespace Applications.SciencesAppsShared.Sequencer.Core
{
    [DebuggerStepThrough]
    public class LogExceptionsExceptTaskStoppedActivity : INonFunctionalCompositeActivity
    {
        #region Log

        private static readonly LogMessage Log = new LogMessage(nameof(LogExceptionsExceptTaskStoppedActivity), typeof(LogExceptionsExceptTaskStoppedActivity));

        #endregion Log

        public ITask Activity { get; }
        private IActivityNameResolver ActivityNameResolver { get; }
        /// <summary>
        /// Optional; when null, failures are only logged and rethrown.
        /// </summary>
        private Action<string> CatchAction { get; }
        private IStatusUpdateService StatusUpdateService { get; }

        public LogExceptionsExceptTaskStoppedActivity(ITask activity,
            IActivityNameResolver activityNameResolver,
            IStatusUpdateService statusUpdateService,
            Action<string> catchAction = null)
        {
            Activity = activity;
            ActivityNameResolver = activityNameResolver;
            CatchAction = catchAction;
            StatusUpdateService = statusUpdateService;
        }

        [DebuggerHidden]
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
            catch (Exception exception)
            {
                LogException(exception);
                // For an activity named Dispense that fails with the message Timeout, the action
                // receives "Dispense failed: Timeout".
                CatchAction?.Invoke(ActivityNameResolver.GetActivityName(Activity) + " failed: " + exception.Message);
                // Bare throw rethrows the same exception, so callers still see the failure and its
                // stack.
                throw;
            }
        }

        private void LogException(Exception exception)
        {
            string activityName = ActivityNameResolver.GetActivityName(Activity);
            // Interpolating the exception writes its full ToString text, including the type and
            // stack trace, not just the message.
            Log.Developer2.Error($"{activityName} Activity failed with exception {exception}");
        }
    }
}
