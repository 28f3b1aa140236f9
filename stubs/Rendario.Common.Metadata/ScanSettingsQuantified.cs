// Stand-in for ScanSettingsQuantified of the outside Rendario.Common.Metadata library: the scan of an acquisition.
using System.Drawing;
using Rendario.Common.Quantities;

namespace Rendario.Common.Metadata
{
    public class ScanSettingsQuantified
    {
        public Time DwellTime { get; set; }

        public Size ScanSize { get; set; }

        public bool? MainsLockOn { get; set; }

        public Time LineTime { get; set; }

        public int? LineIntegrationCount { get; set; }

        public int? LineInterlacing { get; set; }

        public Time FrameTime { get; set; }

        public Angle ScanRotation { get; set; }
    }
}
