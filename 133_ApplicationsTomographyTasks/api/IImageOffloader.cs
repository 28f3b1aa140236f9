// Added: written from its callers in this assembly.
namespace Applications.Tomography.Tasks.DMP
{
    public interface IImageOffloader
    {
    }
}
