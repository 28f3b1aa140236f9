// Added: a type that files of this assembly name; its members come with the files that use them, which are not built yet.
namespace Applications.Tomography.Tasks
{
    public interface IAutoZeroLossTask : Rendario.Applications.Common.Tasks.ITask
    {
    }
}
