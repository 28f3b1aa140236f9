// Added: written from its callers in this assembly.
namespace Applications.Tomography.Tasks
{
    public interface IAcquireStemImageWithDynamicFocusTask : Rendario.Applications.Common.Tasks.ITask
    {
    }
}
