// Stand-in for IAcquireImageTaskFactory of the outside Rendario.Applications.Common.Tasks library: the factory of
// image acquisition tasks that callers hand to the task execution service's acquisitions; no caller in the parts
// calls a member of it.
namespace Rendario.Applications.Common.Tasks
{
    public interface IAcquireImageTaskFactory
    {
    }
}
