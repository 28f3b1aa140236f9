using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.Infrastructure.Common.AcquisitionSimulation
{
    /// <summary>The contract of <see cref="GeneratedImagesIterator"/>, as its callers use it.</summary>
    public interface IImageListIterator
    {
        int Count { get; }
        int CurrentIndex { get; }
        string Current { get; }
        string Previous();
        string Next();
        void Reset();
    }
}
