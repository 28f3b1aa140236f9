/*
 * Carries one image with its file name and pixel size for a device-line region-of-interest
 * inference.
 */
namespace MLWS.Models
{
    /// <summary>
    /// A device-line region-of-interest inference request.
    /// </summary>
    public class DeviceLineROIRequest : DeviceLineROI
    {
        public DeviceLineROIRequest(DeviceLineROI deviceLineROI)
        {
        }

        public string FileName { get; set; }
        public string Image { get; set; }
        public float PixelSize { get; set; }
    }
}
