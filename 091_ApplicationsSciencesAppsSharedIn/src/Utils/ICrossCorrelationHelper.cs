using System.Collections.Generic;
using System.Drawing;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Utils
{
    /// <summary>
    /// Turns the shift that a cross-correlation measured into the points that its display draws.
    /// </summary>
    public interface ICrossCorrelationHelper
    {
        /// <summary>
        /// The centre (zero shift) and the peak (the measured shift) on the correlation image, from the shift in input
        /// image pixels that the correlation image's custom data holds; empty when it holds none.
        /// </summary>
        IDictionary<string, System.Windows.Point> GetCorrelationData(IDictionary<string, object> customData, Size? imageSize, Size? correlationImageSize);
    }
}
