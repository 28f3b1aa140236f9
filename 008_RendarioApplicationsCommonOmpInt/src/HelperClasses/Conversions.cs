using System.Drawing;

namespace Rendario.Applications.Common.Omp.Interface.HelperClasses
{
    /// <summary>
    /// Conversions between microscope settings.
    /// </summary>
    public static class Conversions
    {
        /// <summary>
        /// The largest STEM scan resolution; a scan at it has binning 1.
        /// </summary>
        private const int FullScanResolution = 4096;

        /// <summary>
        /// The binning of a STEM image: how many pixels of a full resolution scan one pixel of the
        /// image covers in each direction. For example, a 1024 x 512 scan has binning 4 x 8.
        /// </summary>
        public static Size GetSTEMBinning(Size resolution)
        {
            return new Size(FullScanResolution / resolution.Width, FullScanResolution / resolution.Height);
        }
    }
}
