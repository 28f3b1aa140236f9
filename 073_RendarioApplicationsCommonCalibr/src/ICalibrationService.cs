/*
 * Bundles the separate calibration interfaces behind one service, so callers reach each kind of
 * calibration through a property. Refresh is the only member that acts on the service as a whole.
 */
namespace Rendario.Applications.Common.CalibrationsAccess
{
    /// <summary>
    /// Gives access to all calibrations of the microscope.
    /// </summary>
    public interface ICalibrationService
    {
        IBeamRadiusCalibration BeamRadiusCalibration { get; }

        ICameraCalibration CameraCalibration { get; }

        IAutofocusCalibration AutofocusCalibration { get; }

        IBasicCalibration BasicCalibration { get; }

        ISTEMCalibration STEMCalibration { get; }

        IStemFocusCalibration StemFocusCalibration { get; }

        IStemDetectorCalibration StemDetectorCalibration { get; }

        IBetaEucentricCalibration BetaEucentricCalibration { get; }

        void Refresh();
    }
}
