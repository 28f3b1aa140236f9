namespace JalsaFen.VallaRex.Interfaces.CameraCapabilities
{
    /// <summary>
    /// Capabilities of reference acquisition parameters.
    /// </summary>
    public interface ICapReferenceAcquisitionCameraParameters
    {
        /// <summary>
        /// Reference acquisition input range.
        /// </summary>
        ICapReferenceAcquisitionCameraInputRange CameraInputRange { get; }

        /// <summary>
        /// Refrence defaults.
        /// </summary>
        ICapReferenceAcquisitionCameraDefaults CameraDefaults { get; }

        /// <summary>
        /// Enable read-out spots and create reference.
        /// </summary>
        bool IntensityMeasurement { get; set; }

        /// <summary>
        /// Current exposure time in seconds.
        /// </summary>
        double ExposureTime { get; set; }

        /// <summary>
        /// Integer number series to average.
        /// </summary>
        int NumberOfAcquisitionsToAverage { get; set; }
    }
}
