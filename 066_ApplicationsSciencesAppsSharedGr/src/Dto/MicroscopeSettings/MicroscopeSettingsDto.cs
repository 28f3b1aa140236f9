/*
 * Bundles a display name with camera, advanced camera, optics, calibration, scanning detector and
 * scan settings.
 */
namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto.MicroscopeSettings
{
    public class MicroscopeSettingsDto
    {
        public string DisplayName { get; set; }

        /// <summary>
        /// Each nested settings object is created on construction, so all six start non-null,
        /// though a caller can still assign null.
        /// </summary>
        public CameraSettingsDto CameraSettings { get; set; } = new CameraSettingsDto();

        public AdvancedCameraSettingsDto AdvancedCameraSettings { get; set; } = new AdvancedCameraSettingsDto();

        public OpticsSettingsDto OpticsSettings { get; set; } = new OpticsSettingsDto();

        public CalibrationsDto Calibrations { get; set; } = new CalibrationsDto();

        public ScanningDetectorDto ScanningDetector { get; set; } = new ScanningDetectorDto();

        public ScanSettingsDto ScanSettings { get; set; } = new ScanSettingsDto();
    }
}
