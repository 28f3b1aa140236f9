using Rendario.Applications.Common.CalibrationsAccess;

namespace Rendario.Applications.Common.Services.Options
{
    /// <summary>
    /// The choices of a preset that are not optics or acquisition: which optical modes it accepts
    /// and how a direct detection camera is used.
    /// </summary>
    public class MicroscopeSettingsOptions
    {
        public OpticalModeFilter OpticalModeFilter { get; set; }

        public DirectDetectionCameraOption DdCameraOption { get; set; }

        /// <summary>
        /// Whether the preset takes part in the I0 calibration.
        /// </summary>
        public bool IsI0MeasurementAllowed { get; set; }
    }
}
