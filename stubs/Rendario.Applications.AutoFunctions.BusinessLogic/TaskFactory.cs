// Stand-in for TaskFactory of the outside Rendario.Applications.AutoFunctions.BusinessLogic task library: the auto-function
// task factory that the sequencer framework module registers, and that the tomography's auto zero loss builds its task with.
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;

namespace Rendario.Applications.AutoFunctions.BusinessLogic.Tasks
{
    public class TaskFactory : ITaskFactory
    {
        public TaskFactory()
        {
        }

        public TaskFactory(IAcquireTestImageService acquireTestImageService, IMicroscopeService microscopeService, IAutomateColumnValvesService automateColumnValvesService, IAcquireImageTaskFactory acquireImageTaskFactory)
        {
        }

        public IAutoZeroLossTask CreateAutoZeroLossTask()
        {
            return new AutoZeroLossTask();
        }

        public IAutoZeroLossTask CreateAutoZeroLossTask(Acquisition acquisitionSettings, string description)
        {
            return new AutoZeroLossTask { AcquisitionSettings = acquisitionSettings, Description = description };
        }
    }
}
