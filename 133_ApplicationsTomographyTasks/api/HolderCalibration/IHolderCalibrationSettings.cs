// Added: the tilt scheme that a holder calibration was made with, written from its callers.
namespace Applications.Tomography.Datamodel.HolderCalibration
{
    public interface IHolderCalibrationSettings
    {
        AcquisitionSchemeType AcquisitionSchemeType { get; }
        double StartAngleInRadians { get; }
        int DoseSymmetricGroups { get; }

        /// <summary>The tilt step of the calibration's scheme, in degrees.</summary>
        double TiltStep { get; }
    }
}
