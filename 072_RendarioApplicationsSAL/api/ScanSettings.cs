// Scan settings of the microscope access layer that no part holds: a copy of what a scan mode is set to, which
// changes nothing on the instrument until it is applied again. Line integration and interlacing default to 1,
// which is what a scan without them does; the reduced area is empty unless a reduced-area mode is read.
using System;
using System.Windows;
using Rendario.Applications.SAL.Imaging;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL
{
    public class ScanSettings : ICloneable
    {
        public ScanMode ScanMode { get; set; }

        public Rect ReducedArea { get; set; } = Rect.Empty;

        public Time DwellTime { get; set; }

        public ScanResolution ScanResolution { get; set; }

        public int ColorDepth { get; set; }

        public FilterType Filter { get; set; }

        public int NumberOfFrames { get; set; }

        public int LineIntegration { get; set; } = 1;

        public int ScanInterlacing { get; set; } = 1;

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
