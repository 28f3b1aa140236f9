/*
 * Holds the default exposure time and number of acquisitions for a reference acquisition as plain
 * settable values.
 */
using JalsaFen.VallaRex.Interfaces.CameraCapabilities;

namespace JalsaFen.VallaRex.IOM4.CameraCapabilities
{
    public class CapReferenceAcquisitionCameraDefaults : ICapReferenceAcquisitionCameraDefaults
    {
        public double DefaultExposureTime { get; set; }
        public int NumberOfAcquisitions { get; set; }
    }
}
