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
