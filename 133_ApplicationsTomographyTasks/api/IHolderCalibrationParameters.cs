// Added: the holder calibration of an acquisition, written from its callers: its file, the scheme's tilt step, how it
// is imaged, the stage position at the start angle after auto focus, and the calibration being made.
using Applications.Tomography.Datamodel;
using Applications.Tomography.Datamodel.HolderCalibration;
using Rendario.SharedObjects;

namespace Applications.Tomography.Tasks.Data
{
    public interface IHolderCalibrationParameters
    {
        string FileName { get; }
        string FileDirectory { get; }

        /// <summary>In degrees.</summary>
        double TiltStep { get; }
        ImagingType ImagingType { get; }
        StagePosition ActualStagePositionAtStartAngleAfterAutoFocus { get; }
        IHolderCalibrationData HolderCalibrationData { get; }
    }
}
