/*
 * Carries a camera's reference acquisition input range as plain settable values: an intensity
 * window, dose-rate and total-dose windows each with its own Supports flag, plus a range group and
 * an area factor.
 */
using JalsaFen.VallaRex.Interfaces.CameraCapabilities;

namespace JalsaFen.VallaRex.IOM4.CameraCapabilities
{
    public class CapReferenceAcquisitionCameraInputRange : ICapReferenceAcquisitionCameraInputRange
    {
        public int RangeGroup { get; set; }
        public int MinimumIntensity { get; set; }
        public int MaximumIntensity { get; set; }
        public bool SupportsDoseRate { get; set; }
        public double MinimumDoseRate { get; set; }
        public double MaximumDoseRate { get; set; }
        public int AreaFactor { get; set; }
        public bool SupportsTotalDose { get; set; }
        public double MinimumTotalDose { get; set; }
        public double MaximumTotalDose { get; set; }
    }
}
