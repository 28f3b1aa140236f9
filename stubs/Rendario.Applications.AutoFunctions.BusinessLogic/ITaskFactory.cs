// Stand-in for ITaskFactory of the outside Rendario.Applications.AutoFunctions.BusinessLogic task library: the factory of
// the auto-function tasks, which the sequencer framework module registers; its callers here call no member.
namespace Rendario.Applications.AutoFunctions.BusinessLogic.Tasks
{
    public interface ITaskFactory
    {
    }
}
