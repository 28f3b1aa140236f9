// Added: the images of an area for the two branches of a tilt scheme, written from ResetTrackingReferenceImageActivity.
using Applications.SciencesAppsShared.Sequencer.Core;

namespace Applications.Tomography.Tasks.Data
{
    public interface IBranchImages
    {
        IImageDataContainer LeftBranch { get; }
        IImageDataContainer RightBranch { get; }
    }
}
