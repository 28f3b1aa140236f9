/*
 * Runs one ITask with a service subscribed for exactly the length of its execution.
 */
using System.Diagnostics;
using Rendario.Applications.Common.Tasks;

namespace Applications.SciencesAppsShared.Sequencer.Core
{
    [DebuggerStepThrough]
    public class ServiceActivity : INonFunctionalCompositeActivity
    {
        public ITask Activity { get; }
        private ITaskService Service { get; }

        internal ServiceActivity(ITask activity, ITaskService service)
        {
            Activity = activity;
            Service = service;
        }

        [DebuggerHidden]
        public void Execute()
        {
            // Subscription sits inside the try, so if it throws partway, the finally still calls
            // unsubscribe on a service that may be only partly subscribed.
            try
            {
                SubscribeToServices();
                Activity.Execute();
            }
            finally
            {
                UnsubscribeFromServices();
            }
        }

        private void SubscribeToServices()
        {
            Service.SubscribeToService();
        }

        private void UnsubscribeFromServices()
        {
            Service.UnSubscribeFromService();
        }
     }
}
