namespace Applications.SciencesAppsShared.Infrastructure.Common
{
    using System;
    using System.Linq;
    using Rendario.Applications.Common.Omp.Interface;
    using Rendario.Applications.Common.Services;
    using JalsaFen.Core.Utilities.Extensions;

    /// <summary>
    /// Defines a class for helping to determine the currently used camera/detector.
    /// </summary>
    public static class CurrentCameraHelper
    {
        private static readonly string[] _blacklistedCameraNames = { "ENFINIUM" };

        /// <summary>
        /// Gets the currently used camera name.
        /// </summary>
        /// <param name="instrument">The <see cref="IInstrument"/> installation for the app.</param>
        /// <param name="microscopeService">An instance of <see cref="IMicroscopeService"/> to check for available detectors for context.</param>
        /// <returns>The currently used camera name or empty string when not determinable.</returns>
        public static string GetCurrentCameraName(IInstrument instrument, IMicroscopeService microscopeService)
        {
            return GetCurrentCamera(instrument, microscopeService)?.Name ?? string.Empty;
        }

        /// <summary>
        /// Gets the currently used camera.
        /// </summary>
        /// <param name="instrument">The <see cref="IInstrument"/> installation for the app.</param>
        /// <param name="microscopeService">An instance of <see cref="IMicroscopeService"/> to check for available detectors for context.</param>
        /// <returns>The currently used camera or null when not determinable.</returns>
        public static ICameraDetector GetCurrentCamera(IInstrument instrument, IMicroscopeService microscopeService)
        {
            // Only imaging mode, or STEM with the projection in imaging mode, has a current
            // camera. Every other mode gives null.
            if ((instrument.Mode != InstrumentMode.Imaging)
                && (instrument.Mode != InstrumentMode.STEM || instrument.Column.Optics.Projection.Mode != ProjectionMode.Imaging))
            {
                return null;
            }

            var cameras = instrument.Acquisition.AvailableCameras;

            // An inserted insertable camera takes precedence over all others.
            var insertableAndInserted = cameras.FirstOrDefault(cam => cam.Properties.Insertable && cam.InsertionState == DetectorInsertionState.Inserted);
            if (insertableAndInserted != null)
            {
                return insertableAndInserted;
            }

            MagnificationSeries series = instrument.Column.Optics.Projection.MagnificationSeries;
            // Only cameras the service lists for the current magnification series count, minus the
            // names in the exclusion list.
            var cameraNames = microscopeService.GetAvailableCameraDetectorNames(null, series).Where(x => !_blacklistedCameraNames.Any(y => y.CompareIgnoreCase(x))).ToArray();
            // IFluCamDetector cameras are never chosen by this fallback, even when listed.
            var nonInsertableCameras = cameras.Where(x => !(x is IFluCamDetector) && cameraNames.Contains(x.Name)).ToArray();

            // Among the remaining cameras, a non-insertable one is preferred.
            var nonInsertable = nonInsertableCameras.FirstOrDefault(x => !x.Properties.Insertable);
            if (nonInsertable != null)
            {
                return nonInsertable;
            }

            // Otherwise this is the first listed camera that is insertable but not inserted, or
            // null when none remain.
            return nonInsertableCameras.FirstOrDefault();
        }
    }
}
