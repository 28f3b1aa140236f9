// Stand-in for TaskFactory of the outside Rendario.Applications.Common.Tasks library: creates the library's tasks that need
// the application's acquisition task factory; the callers here create the FEG flashing task.
namespace Rendario.Applications.Common.Tasks
{
    public class TaskFactory
    {
        private readonly IAcquireImageTaskFactory _acquireImageTaskFactory;

        public TaskFactory(IAcquireImageTaskFactory acquireImageTaskFactory)
        {
            _acquireImageTaskFactory = acquireImageTaskFactory;
        }

        public IFegFlashingTask CreateFegFlashingTask(bool isFlashingWithHighTempAllowed, IReportingService reportingService) =>
            new FegFlashingTask(isFlashingWithHighTempAllowed, reportingService);
    }
}
