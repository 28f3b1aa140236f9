// Added: the kinds of image kept for a batch position, written from their callers.
namespace Applications.Tomography.UserInterfaceWpf.Models
{
    public enum NavigationImageType
    {
        Overview,
        Search,
        Tracking,
        Exposure
    }
}
