// Stand-in for IAcquireImageTask of the outside Rendario.Applications.Common.Tasks library: a task that acquires one image;
// Result holds it once the acquisition has ended, WaitForResult blocks until it has.
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Tasks
{
    public interface IAcquireImageTask : IImagingTask
    {
        MicroscopeImage Result { get; }

        MicroscopeImage WaitForResult();

        Acquisition AcquisitionSettings { get; set; }

        int IntegrationCount { get; set; }

        string AcquisitionDescription { get; set; }
    }
}
