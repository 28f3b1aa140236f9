// Added: the deviation of the specimen measured at one tilt angle of a holder calibration, written from its callers.
namespace Applications.Tomography.Datamodel.HolderCalibration
{
    public interface ITiltAngleDeviation
    {
        double TiltAngleInRadians { get; }
    }
}
