// Grab settings of the microscope access layer that no part holds: what one image acquisition scans and how.
// The callers build it from a resolution, a dwell time and a frame count and read the rest; an empty
// reduced-area region means the whole frame.
using System.Windows;
using Rendario.Applications.SAL.Imaging;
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

        /// <summary>
        /// The detector mix and quad to grab with; none grabs from the default data source.
        /// </summary>
        public MixSettings MixSettings { get; set; }

        public bool SetActiveBeamInQuad { get; set; }

        public bool StretchHistogram { get; set; }

        public DriftCorrectionSettings DriftCorrectionSettings { get; set; } = new DriftCorrectionSettings();

        /// <summary>
        /// Keeps the frames of a drift-corrected integration in <see cref="TempAcquiredImagesFolder"/>.
        /// </summary>
        public bool SaveDCFIFrameImages { get; set; }

        /// <summary>
        /// The folder the frames are kept in; files in it older than <see cref="TimeOutForSavedDCFIFrameImages"/> days are deleted before a new grab.
        /// </summary>
        public string TempAcquiredImagesFolder { get; set; }

        public int TimeOutForSavedDCFIFrameImages { get; set; }

        public bool LockSessionWhenAcquiringBigSnapshot { get; set; }
    }
}
