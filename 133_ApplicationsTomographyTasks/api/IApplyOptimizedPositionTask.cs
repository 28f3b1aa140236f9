// Added: written from its callers in this assembly.
namespace Applications.Tomography.Tasks
{
    public interface IApplyOptimizedPositionTask : Rendario.Applications.Common.Tasks.ITask
    {
    }
}
