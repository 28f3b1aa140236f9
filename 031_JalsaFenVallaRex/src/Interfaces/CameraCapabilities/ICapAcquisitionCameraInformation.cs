using System;

namespace JalsaFen.VallaRex.Interfaces.CameraCapabilities
{
    /// <summary>
    /// Capabilities of reference acquisition defaults.
    /// </summary>
    public interface ICapReferenceAcquisitionCameraDefaults
    {
        /// <summary>
        /// Default exposure time.
        /// </summary>
        double DefaultExposureTime { get; }

        /// <summary>
        /// Default number of acquisitions.
        /// </summary>
        int NumberOfAcquisitions { get; }
    }

    /// <summary>
    /// Capabilities of reference acquisition input range.
    /// </summary>
    public interface ICapReferenceAcquisitionCameraInputRange
    {
        /// <summary>
        /// Range group.
        /// </summary>
        int RangeGroup { get; }

        /// <summary>
        /// Minimum intensity of group.
        /// </summary>
        int MinimumIntensity { get; }

        /// <summary>
        /// Maximum intensity of group.
        /// </summary>
        int MaximumIntensity { get; }

        /// <summary>
        /// Supports dose rate measurement in selected group.
        /// </summary>
        bool SupportsDoseRate { get; }

        /// <summary>
        /// Minimum dose rate of group.
        /// </summary>
        double MinimumDoseRate { get; }

        /// <summary>
        /// Maximum dose rate of group.
        /// </summary>
        double MaximumDoseRate { get; }

        /// <summary>
        /// Factor to estimate dose rate area.
        /// </summary>
        int AreaFactor { get; }

        /// <summary>
        /// Total dose rate measurement possible of group.
        /// </summary>
        bool SupportsTotalDose { get; }

        /// <summary>
        /// Minimum total dose of group.
        /// </summary>
        double MinimumTotalDose { get; }

        /// <summary>
        /// Maximum total dose of group.
        /// </summary>
        double MaximumTotalDose { get; }
    }
}
