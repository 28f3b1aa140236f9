/*
 * Carries one image for device-line inference with its pixel size, anchor threshold, direction and
 * feature thresholds.
 */
namespace MLWS.Models
{
    /// <summary>
    /// A device-line inference request.
    /// </summary>
    public class DeviceLineRequestDto
    {
        public string FileName { get; set; }
        public string Image { get; set; }
        public float PixelSize { get; set; }
        /// <summary>
        /// Unsigned, so it can't be negative.
        /// </summary>
        public uint AnchorThreshold { get; set; }
        public string Direction { get; set; }
        public FeatureThresholds FeatureThresholds { get; set; }
    }
}
