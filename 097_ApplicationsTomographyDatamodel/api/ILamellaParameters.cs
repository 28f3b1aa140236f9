// Added: the lamella parameters of a batch position, written from their callers (the screens' batch positions data access), which only copy them.
namespace Applications.Tomography.Datamodel
{
    public interface ILamellaParameters
    {
    }
}
