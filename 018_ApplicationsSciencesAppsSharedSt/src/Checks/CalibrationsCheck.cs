/*
 * Lists the camera detectors that the microscope service reports for the Regular magnification
 * series and keeps those the allowed-cameras helper accepts. It fails with an Error naming each
 * kept camera whose pixel size calibration is empty. It depends on
 * InstrumentServerCompatibilityCheck, so the runner skips it when instrument creation ended in an
 * error.
 */
using System.Linq;
using Applications.SciencesAppsShared.Types.Helpers;
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using JalsaFen.Core.Utilities.Extensions;

namespace Applications.SciencesAppsShared.StartupChecks.BusinessLogic.Checks
{
    /// <summary>
    /// Fails when a camera that the application may use has no pixel size calibration.
    /// </summary>
    public class CalibrationsCheck : CheckWithDependencies
    {
        private readonly IMicroscopeService microscopeService;
        private readonly ICalibrationService calibrationService;
        private readonly IAllowedCamerasHelper allowedCamerasHelper;

        public CalibrationsCheck(IMicroscopeService microscopeService, ICalibrationService calibrationService,
            IMicroscopeImagingContextProxy microscopeImagingContextProxy, IAllowedCamerasHelper allowedCamerasHelper)
            : base(typeof(InstrumentServerCompatibilityCheck))
        {
            // Every constructor argument, the imaging context proxy included, must be non-null or
            // construction throws.
            this.microscopeService = microscopeService.ThrowWhenNull(nameof(microscopeService));
            this.calibrationService = calibrationService.ThrowWhenNull(nameof(calibrationService));
            microscopeImagingContextProxy.ThrowWhenNull(nameof(microscopeImagingContextProxy));
            this.allowedCamerasHelper = allowedCamerasHelper.ThrowWhenNull(nameof(allowedCamerasHelper));
        }

        public override ResultDescription Perform()
        {
            // A camera is reported only when it is both allowed and has an empty pixel size, so a
            // disallowed uncalibrated camera does not fail the check. The null first argument is
            // passed to the service unchanged.
            var uncalibrated = microscopeService.GetAvailableCameraDetectorNames(null, MagnificationSeries.Regular)
                .Where(allowedCamerasHelper.CheckIfTheCameraIsAllowed)
                .Where(camera => calibrationService.CameraCalibration.GetCameraPixelSize(camera).IsEmpty)
                .ToArray();

            // The reported names are joined with ", ", so uncalibrated cameras A and B appear as
            // "A, B" in the error text.
            return uncalibrated.Any()
                ? new ResultDescription(nameof(CalibrationsCheck), ResultDescription.VerificationResult.Error, null, StartupCheckDescriptions.CamerasNotCalibrated(string.Join(", ", uncalibrated)))
                : new ResultDescription(nameof(CalibrationsCheck), ResultDescription.VerificationResult.Verified);
        }
    }
}
