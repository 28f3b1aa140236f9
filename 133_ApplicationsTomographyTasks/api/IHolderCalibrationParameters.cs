// Added: the holder calibration file of an acquisition, written from its callers.
namespace Applications.Tomography.Tasks.Data
{
    public interface IHolderCalibrationParameters
    {
        string FileName { get; }
        string FileDirectory { get; }
    }
}
