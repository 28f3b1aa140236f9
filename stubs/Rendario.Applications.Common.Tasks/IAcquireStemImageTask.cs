// Stand-in for IAcquireStemImageTask of the outside Rendario.Applications.Common.Tasks library: a task that scans one
// STEM image with a scanning detector.
using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Tasks
{
    public interface IAcquireStemImageTask : IImagingTask
    {
        ScanningDetector ScanningDetector { get; set; }

        IRasterScanParams RasterScanParams { get; set; }

        int IntegrationCount { get; set; }

        string AcquisitionDescription { get; set; }
    }
}
