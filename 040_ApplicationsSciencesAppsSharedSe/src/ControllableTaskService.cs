/*
 * Adapts a controllable task to the ITaskService contract by forwarding subscribe and unsubscribe
 * calls to the controllable service, always with the task given at construction.
 */
using Rendario.Applications.Common.Tasks;

namespace Applications.SciencesAppsShared.Sequencer.Core
{
    
    public class ControllableTaskService : ITaskService
    {
        private IControllableTask Task { get; }
        private IControllableService ControllableService { get; }
        
        public ControllableTaskService(IControllableTask task, IControllableService controllableService)
        {
            Task = task;
            ControllableService = controllableService;
        }

        public void SubscribeToService()
        {
            ControllableService.SubscribeTaskToService(Task);
        }

        /// <summary>
        /// Call after SubscribeToService; ServiceActivity pairs the two by unsubscribing in a
        /// finally block.
        /// </summary>
        public void UnSubscribeFromService()
        {
            ControllableService.UnsubscribeFromService(Task);
        }
    }
}
