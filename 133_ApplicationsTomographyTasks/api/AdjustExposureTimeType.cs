// Added: how the exposure time follows the tilt angle, written from its callers.
namespace Applications.Tomography.Tasks.Data
{
    public enum AdjustExposureTimeType
    {
        Disabled,
        TiltDependent,
        Absolute
    }
}
