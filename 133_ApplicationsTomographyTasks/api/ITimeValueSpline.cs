// Added: written from its callers in this assembly.
namespace Applications.Tomography.Tasks.LinearSpline
{
    public interface ITimeValueSpline<T>
    {
    }
}
