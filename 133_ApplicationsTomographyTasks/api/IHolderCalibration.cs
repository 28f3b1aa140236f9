// Added: a holder calibration as the tasks read it, written from its callers: the tilt scheme it was made with.
namespace Applications.Tomography.Datamodel.HolderCalibration
{
    public interface IHolderCalibration
    {
        IHolderCalibrationSettings HolderCalibrationSettings { get; }
    }
}
