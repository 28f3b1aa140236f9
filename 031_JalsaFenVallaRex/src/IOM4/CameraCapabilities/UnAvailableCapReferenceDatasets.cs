using System;

namespace JalsaFen.VallaRex.IOM4.CameraCapabilities;

/// <summary>
/// It adds currently no value for handling all licence types and have no real meaning because
/// it is not supported for IOM4
/// </summary>
public sealed class UnAvailableCapReferenceDatasets : Interfaces.CameraCapabilities.ICapReferenceDataSets
{
    /// <summary>
    /// Private so that Instance is the only object of this type.
    /// </summary>
    private UnAvailableCapReferenceDatasets()
    { }

    public static Interfaces.CameraCapabilities.ICapReferenceDataSets Instance { get; } =
        new UnAvailableCapReferenceDatasets();

    bool Interfaces.CameraCapabilities.ICapReferenceDataSets.IsAvailable => false;

    /// <summary>
    /// Reports false for every data type, including values not defined in the enum.
    /// </summary>
    bool Interfaces.CameraCapabilities.ICapReferenceDataSets.RequiresReferenceData(Interfaces.CameraCapabilities.ReferenceDataType referenceDataType)
        => false;

    /// <summary>
    /// Returns the shared empty array rather than null, so callers can iterate the result for any
    /// data type without a null check; this also avoids allocating a new array per call.
    /// </summary>
    Interfaces.CameraCapabilities.ICapReferenceDataSet[] Interfaces.CameraCapabilities.ICapReferenceDataSets.ReferenceDataSets(Interfaces.CameraCapabilities.ReferenceDataType referenceDataType)
        => Array.Empty<Interfaces.CameraCapabilities.ICapReferenceDataSet>();
}
