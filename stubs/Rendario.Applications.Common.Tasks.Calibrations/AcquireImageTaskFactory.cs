// Stand-in for AcquireImageTaskFactory of the outside Rendario.Applications.Common.Tasks library: the factory that callers
// hand to the acquisitions (its task creation in AcquireImageTaskFactoryExtensions; the stand-in tasks and the task execution service read the
// camera at once).
namespace Rendario.Applications.Common.Tasks
{
    public class AcquireImageTaskFactory : IAcquireImageTaskFactory
    {
    }
}
