// Added: an area that the tracking follows, written from its callers: its reference images, one for each branch of the tilt scheme.
namespace Applications.Tomography.Tasks.Data
{
    public interface ITrackedArea
    {
        IBranchImages ReferenceImageData { get; }
    }
}
