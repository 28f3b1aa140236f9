namespace JalsaFen.VallaRex.Interfaces.CameraCapabilities
{
    /// <summary>
    /// Information of reference data information (gain, dark or linearization images).
    /// </summary>
    public interface ICapReferenceDataSet
    {
        /// <summary>
        /// Reference information.
        /// </summary>
        ICapReferenceInformation ReferenceInformation { get; }

        /// <summary>
        /// Reference parameters.
        /// </summary>
        ICapReferenceAcquisitionCameraParameters ReferenceAcquisitionCameraParameters { get; }

        /// <summary>
        /// Reference acquisition controls.
        /// </summary>
        ICapReferenceAcquisitionControl ReferenceAcquisitionControl { get; }

        /// <summary>
        /// Acquisition output.
        /// </summary>
        ICapAcquisitionOutput AcquisitionOutput { get; }

    }
}
