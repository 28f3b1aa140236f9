// Added: the holder calibration that was read (and verified) for an acquisition, written from its callers.
namespace Applications.Tomography.Datamodel.HolderCalibration
{
    public interface IHolderCalibrationData
    {
        IHolderCalibration HolderCalibration { get; set; }
    }
}
