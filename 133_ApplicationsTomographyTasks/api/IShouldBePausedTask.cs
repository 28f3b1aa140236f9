// Added: written from its callers in this assembly.
namespace Applications.Tomography.Tasks.Util
{
    public interface IShouldBePausedTask : Rendario.Applications.Common.Tasks.ITask
    {
    }
}
