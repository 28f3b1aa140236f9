// Stand-in for TaskFactory of the outside Rendario.Applications.AutoFunctions.BusinessLogic task library: the auto-function
// task factory that the sequencer framework module registers; its callers here call no member.
namespace Rendario.Applications.AutoFunctions.BusinessLogic.Tasks
{
    public class TaskFactory : ITaskFactory
    {
    }
}
