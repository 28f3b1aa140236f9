// Added: saves a holder calibration in the formats the program reads, written from its callers.
namespace Applications.Tomography.Datamodel.HolderCalibration.Reader
{
    public interface IHolderCalibrationSerializer
    {
        void SaveInAllFormats(IHolderCalibration holderCalibration, string directory, string fileName);
    }
}
