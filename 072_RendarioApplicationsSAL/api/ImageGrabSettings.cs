// Grab settings of the microscope access layer that no part holds: what one image acquisition scans and how.
// The callers build it from a resolution, a dwell time and a frame count and read the rest; an empty
// reduced-area region means the whole frame.
using System.Windows;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL
{
    public class ImageGrabSettings
    {
        public ImageGrabSettings(ScanResolution scanResolution, Time dwellTime, int numberOfFrames = 1)
        {
            ScanResolution = scanResolution;
            DwellTime = dwellTime;
            NumberOfFrames = numberOfFrames;
        }

        public ScanResolution ScanResolution { get; set; }

        public Time DwellTime { get; set; }

        public int NumberOfFrames { get; set; }

        public int ColorDepth { get; set; } = 8;

        public int LineIntegration { get; set; } = 1;

        public int ScanInterlacing { get; set; } = 1;

        public DciStrategy DciStrategy { get; set; } = DciStrategy.Default;

        public bool CompensatePixelSizeForBeamAngle { get; set; }

        public RasterDefinitionSettings RasterDefinitionSettings { get; set; } = new RasterDefinitionSettings();

        public Rect ReducedAreaRegion { get; set; } = Rect.Empty;
    }
}
