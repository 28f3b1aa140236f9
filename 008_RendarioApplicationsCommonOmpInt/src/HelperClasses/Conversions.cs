using System.Drawing;

namespace Rendario.Applications.Common.Omp.Interface.HelperClasses
{
    /// <summary>
    /// Conversions between microscope settings: the STEM binning of a scan resolution, and the gain
    /// and offset of a STEM detector read as contrast and brightness (the fraction, 0 to 1, of the
    /// detector's gain and offset ranges at which they stand).
    /// </summary>
    public static class Conversions
    {
        private const int FullScanResolution = 4096;

        public static Size GetSTEMBinning(Size resolution)
        {
            return new Size(FullScanResolution / resolution.Width, FullScanResolution / resolution.Height);
        }

        /// <summary>
        /// The raster scan of a STEM acquisition's scan settings: the binning of its resolution, and the share of the frame
        /// that its reduced area covers (a half-width area is a quarter frame, a quarter-width one a sixteenth).
        /// </summary>
        public static IRasterScanParams ToRasterScanParams(Rendario.SharedObjects.ScanSettings scanSettings)
        {
            var size = RasterScanImageSize.Full;
            if (scanSettings.ReducedArea.HasValue && scanSettings.ScanArea.Width > 0)
            {
                double share = (double)scanSettings.ReducedArea.Value.Width / scanSettings.ScanArea.Width;
                size = share <= 0.25 ? RasterScanImageSize.Sixteenth : share <= 0.5 ? RasterScanImageSize.Quarter : RasterScanImageSize.Full;
            }

            return new RasterScanParams(size, GetSTEMBinning(scanSettings.Resolution).Width);
        }

        private sealed class RasterScanParams : IRasterScanParams
        {
            public RasterScanParams(RasterScanImageSize size, int binning)
            {
                Size = size;
                Binning = binning;
            }

            public RasterScanImageSize Size { get; }

            public int Binning { get; }

            public System.Collections.Generic.IDictionary<string, System.Collections.Generic.IList<string>> EnabledSegmentNames { get; } = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.IList<string>>();
        }

        public static double ToContrast(IStemDetector stemDetector)
        {
            var range = stemDetector.GetGainRange();
            return (stemDetector.Gain - range.Minimum) / (range.Maximum - range.Minimum);
        }

        public static double ToBrightness(IStemDetector stemDetector)
        {
            var range = stemDetector.GetOffsetRange();
            return (stemDetector.Offset - range.Minimum) / (range.Maximum - range.Minimum);
        }
    }
}
