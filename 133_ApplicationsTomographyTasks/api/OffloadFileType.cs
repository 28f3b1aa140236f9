// Added: what a file that the tilt series offloads is, written from its callers.
namespace Applications.Tomography.Tasks.DMP
{
    public enum OffloadFileType
    {
        Result
    }
}
