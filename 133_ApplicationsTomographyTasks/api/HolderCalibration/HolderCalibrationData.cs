// Added: the holder calibration that was read (and verified) for an acquisition, written from its callers.
namespace Applications.Tomography.Datamodel.HolderCalibration
{
    public class HolderCalibrationData : IHolderCalibrationData
    {
        public IHolderCalibration HolderCalibration { get; set; }
    }
}
