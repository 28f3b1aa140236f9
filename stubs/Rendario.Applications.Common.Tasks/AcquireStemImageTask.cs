// Stand-in for AcquireStemImageTask of the outside Rendario.Applications.Common.Tasks library: scans one image with the
// instrument's scanning detector of the given name (the first one when it names none) under the given raster scan, and
// keeps the stage position with it.
using System.Linq;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Tasks
{
    public class AcquireStemImageTask : IAcquireStemImageTask
    {
        public MicroscopeImage Image { get; private set; }

        public ScanningDetector ScanningDetector { get; set; }

        public IRasterScanParams RasterScanParams { get; set; }

        public int IntegrationCount { get; set; } = 1;

        public string AcquisitionDescription { get; set; }

        public void Execute()
        {
            var instrument = OmpFactory.Instrument;
            var detector = instrument.Detectors.StemDetectors.FirstOrDefault(d => d.Name == ScanningDetector?.Name)
                           ?? instrument.Detectors.StemDetectors.First();
            var image = new MicroscopeImage(instrument.Acquisition.AcquireImage(detector, RasterScanParams));
            image.MicroscopeData.Stage.Position = instrument.Column.Stage.Position;
            Image = image;
        }
    }
}
