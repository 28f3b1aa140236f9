/*
 * Wraps one ITask and writes informational log lines before and after it runs, using the name the
 * resolver gives for the wrapped task.
 */
using System.Diagnostics;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Tasks;
using LogMessage = Rendario.Applications.Common.Logging.LogMessage;

namespace Applications.SciencesAppsShared.Sequencer.Core
{
    [DebuggerStepThrough]
    public class LoggableActivity : INonFunctionalCompositeActivity
    {
        #region Log

        private static readonly LogMessage Log = new LogMessage(nameof(LoggableActivity), typeof(LoggableActivity));

        #endregion Log
   
        public ITask Activity { get; }
        private IActivityNameResolver ActivityNameResolver { get; }
        
        public LoggableActivity(ITask activity, IActivityNameResolver activityNameResolver)
        {
            Activity = activity;
            ActivityNameResolver = activityNameResolver;
        }

        [DebuggerHidden]
        public void Execute()
        {
            // The name is resolved once, so both lines use the same text.
            string activityName = ActivityNameResolver.GetActivityName(Activity);
            Log.Developer2.Information(activityName + " Starting.");
            // If the activity throws, the exception propagates and no Finished line is written, so
            // a Starting line without a matching Finished marks a failed or stopped run.
            Activity.Execute();
            Log.Developer2.Information(activityName + " Finished.");
        }
    }
}
