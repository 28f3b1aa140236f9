/*
 * Validates the tilt-scheme angles against each other and against the stage limit for the specimen
 * type. It makes five checks. The start angle must lie between the maximum negative and maximum
 * positive angles. Unless single tilt is set, the maximum negative angle must not be above zero
 * and the maximum positive not below zero. Both maxima must lie within the stage limit. Each
 * failing check reports its own error, and only after all checks does it throw
 * TaskStoppedException once.
 */
using Applications.SciencesAppsShared.Types;
using Applications.SciencesAppsShared.Types.Extensions;
using Applications.Tomography.Datamodel;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using System;

namespace Applications.Tomography.Tasks.CheckAndNotify
{
    public class CheckPositionAnglesActivity : ITask
    {
        /// <summary>
        /// Both limits hold radians after ToRadians, despite the field names.
        /// </summary>
        private static readonly double _maxAbsTiltAngleSlabTypeSampleInDegrees = 80.0.ToRadians();
        private static readonly double _maxAbsTiltAngleRodTypeSampleInDegrees = 90.0.ToRadians();
        private readonly Data.ITiltSchemeParameters _tiltSchemeParameters;
        private readonly Data.ISessionParameters _sessionParameters;
        private readonly IStatusUpdateService _statusUpdateService;

        public CheckPositionAnglesActivity([NotNull] Data.ITiltSchemeParameters tiltSchemeParameters, [NotNull] Data.ISessionParameters sessionParameters, [NotNull] IStatusUpdateService statusUpdateService)
        {
            _tiltSchemeParameters = tiltSchemeParameters ?? throw new ArgumentNullException(nameof(tiltSchemeParameters));
            _sessionParameters = sessionParameters ?? throw new ArgumentNullException(nameof(sessionParameters));
            _statusUpdateService = statusUpdateService ?? throw new ArgumentNullException(nameof(statusUpdateService));
        }

        public void Execute()
        {
            // Slab specimens are limited to 80 degrees; any other type to 90.
            double maxAbsTiltAngleInRadians = _sessionParameters.SpecimenType == SpecimenType.Slab ? _maxAbsTiltAngleSlabTypeSampleInDegrees : _maxAbsTiltAngleRodTypeSampleInDegrees;
            bool errorDetected = false;

            if (!IsStartAngleValid())
            {
                _statusUpdateService.ReportError("Incorrect Start Angle.");
                errorDetected = true;
            }

            // Single tilt lifts both sign checks, but not the stage-range checks below.
            if (_tiltSchemeParameters.MaxNegativeAngleInRadians.IsAngleGreaterThan(0.0, 0.0001745329) && !_tiltSchemeParameters.IsSingleTilt)
            {
                _statusUpdateService.ReportError("Incorrect Max Negative Angle.");
                errorDetected = true;
            }

            if (_tiltSchemeParameters.MaxPositiveAngleInRadians.IsAngleLessThan(0.0, 0.0001745329) && !_tiltSchemeParameters.IsSingleTilt)
            {
                _statusUpdateService.ReportError("Incorrect Max Positive Angle.");
                errorDetected = true;
            }

            // Example with the slab limit: a maximum negative of -85 degrees fails and -75 passes.
            // With the 90 degree limit, -85 passes.
            if (_tiltSchemeParameters.MaxNegativeAngleInRadians.IsAbsAngleGreaterThan(maxAbsTiltAngleInRadians))
            {
                _statusUpdateService.ReportError("Max Negative Angle is out of stage tilt range.");
                errorDetected = true;
            }

            if (_tiltSchemeParameters.MaxPositiveAngleInRadians.IsAbsAngleGreaterThan(maxAbsTiltAngleInRadians))
            {
                _statusUpdateService.ReportError("Max Positive Angle is out of stage tilt range.");
                errorDetected = true;
            }

            // Throwing only here lets the user see every angle problem from one run rather than
            // just the first.
            if (errorDetected)
            {
                throw new TaskStoppedException();
            }
        }

        private bool IsStartAngleValid()
        {
            // Uses a wider tolerance than the sign checks. Example: with limits -60 and 60
            // degrees, a start of 0 is valid and 65 is not; tiny overshoots within the tolerance
            // pass.
            return _tiltSchemeParameters.StartAngleInRadians.IsAngleGreaterThanOrEqualTo(_tiltSchemeParameters.MaxNegativeAngleInRadians, 0.0008726646)
                   && _tiltSchemeParameters.StartAngleInRadians.IsAngleLessThanOrEqualTo(_tiltSchemeParameters.MaxPositiveAngleInRadians, 0.0008726646);
        }
    }
}
