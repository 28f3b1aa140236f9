// Added: the holder predictions of an acquisition, written from its callers: the calibration data that was read and verified.
namespace Applications.Tomography.Datamodel.HolderCalibration
{
    public interface IHolderPredictions
    {
        IHolderCalibrationData HolderCalibrationData { get; set; }
    }
}
