using System;
using System.Collections.Generic;
using System.Drawing;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Utils
{
    public class CrossCorrelationHelper : ICrossCorrelationHelper
    {
        public const string CenterKey = "Center";
        public const string PeakKey = "Peak";
        private const string ShiftXKey = "ShiftX";
        private const string ShiftYKey = "ShiftY";

        /// <summary>
        /// The shift is scaled by the ratio of the correlation image's size to the input image's (a correlation of
        /// binned images is smaller); the zero shift is the correlation image's centre.
        /// </summary>
        public IDictionary<string, System.Windows.Point> GetCorrelationData(IDictionary<string, object> customData, Size? imageSize, Size? correlationImageSize)
        {
            var points = new Dictionary<string, System.Windows.Point>();
            if (customData == null || correlationImageSize == null || !customData.TryGetValue(ShiftXKey, out var shiftX) || !customData.TryGetValue(ShiftYKey, out var shiftY))
            {
                return points;
            }

            var correlationSize = correlationImageSize.Value;
            double scaleX = imageSize?.Width > 0 ? correlationSize.Width / (double)imageSize.Value.Width : 1;
            double scaleY = imageSize?.Height > 0 ? correlationSize.Height / (double)imageSize.Value.Height : 1;
            var center = new System.Windows.Point(correlationSize.Width / 2, correlationSize.Height / 2);
            points[CenterKey] = center;
            points[PeakKey] = new System.Windows.Point(center.X + Convert.ToDouble(shiftX) * scaleX, center.Y + Convert.ToDouble(shiftY) * scaleY);
            return points;
        }
    }
}
