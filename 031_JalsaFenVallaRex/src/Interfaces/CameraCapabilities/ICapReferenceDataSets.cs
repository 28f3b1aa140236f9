using System;

namespace JalsaFen.VallaRex.Interfaces.CameraCapabilities
{
    /// <summary>
    /// Manages reference data sets and allows to access them.
    /// </summary>
    public interface ICapReferenceDataSets
    {
        /// <summary>
        /// Indicatess whether the interface is available.
        /// </summary>
        bool IsAvailable { get; }

        /// <summary>
        /// Determines if calibration is needed.
        /// </summary>
        /// <param name="referenceDataType">Reference type.</param>
        /// <returns>True if selected reference data type is required.</returns>
        bool RequiresReferenceData(ReferenceDataType referenceDataType);

        /// <summary>
        /// Obtains reference data per reference data type.
        /// </summary>
        /// <param name="referenceDataType">Reference type.</param>
        /// <returns>Array of reference data sets.</returns>
        ICapReferenceDataSet[] ReferenceDataSets(ReferenceDataType referenceDataType);
    }
}
