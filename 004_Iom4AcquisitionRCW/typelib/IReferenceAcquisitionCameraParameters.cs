// Stands in for IReferenceAcquisitionCameraParameters of the Iom4AcquisitionRCW type library, which no part holds: declaration only, written from its callers in the parts.
namespace Iom4AcquisitionRCW
{
    public interface IReferenceAcquisitionCameraParameters
    {
        ReferenceAcquisitionCameraInputRange InputRange { get; }

        ReferenceAcquisitionCameraDefaults Defaults { get; }

        bool IntensityMeasurement { get; set; }

        double ExposureTime { get; set; }

        int NumberOfAcquisitionsToAverage { get; set; }
    }
}
