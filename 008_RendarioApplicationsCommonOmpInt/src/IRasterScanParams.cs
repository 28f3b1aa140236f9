using System.Collections.Generic;

namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// The settings of a raster scan.
    /// </summary>
    public interface IRasterScanParams
    {
        RasterScanImageSize Size { get; }
        int Binning { get; }

        /// <summary>
        /// The segments to image, by detector name, for segmented detectors; null for all.
        /// </summary>
        IDictionary<string, IList<string>> EnabledSegmentNames { get; }
    }
}
