/*
 * Wraps a camera detector for the UI. It exposes its name, type tests for specific detector
 * interfaces and a storage path when the detector provides one. It also sets which advanced camera
 * settings are enabled from the direct-detection camera option in the current microscope settings.
 * Those flags are computed once in the constructor, so a later change to the option is not
 * reflected in an existing instance.
 */
namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models
{
    using Rendario.Applications.Common.Omp.Interface;
    using Rendario.Applications.Common.Services;
    using Rendario.Applications.Common.Services.Options;

    /// <summary>
    /// Wrapper type containing all relevant UI information of the Camera. For
    /// firm/soft configurations, the distinct camera (and not the abstract
    /// combined one) is highly valued for UI reactions.
    /// </summary>
    public class Camera
    {
        private readonly ICameraDetector cameraDetector;
        private readonly IModuleConfigurationService<MicroscopeSettings> appDataService;

        /// <summary>
        /// Neither argument is null-checked. The settings service is read right away, though, so it
        /// must be usable at construction time.
        /// </summary>
        public Camera(ICameraDetector cameraDetector, IModuleConfigurationService<MicroscopeSettings> appDataService)
        {
            this.cameraDetector = cameraDetector;
            this.appDataService = appDataService;
            SetAdvancedCameraSettingsMembersAccesibility();
        }

        public string Name => cameraDetector.Name;

        /// <summary>
        /// These flags test the concrete detector object against its interfaces. One detector can
        /// implement several interfaces, so more than one flag can be true.
        /// </summary>
        public bool IsIFalconEcCameraDetector => cameraDetector is IFalconECCameraDetector;

        public bool IsIBioQuantumCameraDetector => cameraDetector is IBioQuantumCameraDetector;
        public bool IsICetaCameraDetector => cameraDetector is ICetaCameraDetector;
        public bool IsICounting => cameraDetector is ICounting;


        public bool IsAdvancedSettingModeEnabled { get; private set; }
        public bool IsAdvancedSettingDrifCorrectionEnabled { get; private set; }
        public bool IsAdvancedCameraSettingFractionsEnabled { get; private set; }
        public bool IsAdvancedCameraSettingNumFractionsEnabled { get; private set; }
        public bool IsAdvancedCameraSettingNumFramesEnabled { get; private set; }

        /// <summary>
        /// With the option None, all five flags stay false. Any other value enables mode and drift
        /// correction, and Movie also enables fractions, number of fractions and number of frames.
        /// </summary>
        private void SetAdvancedCameraSettingsMembersAccesibility()
        {
            if (appDataService.Current.Value.Options.DdCameraOption != Rendario.Applications.Common.Services.Options.DirectDetectionCameraOption.None)
            {
                IsAdvancedSettingModeEnabled = true;
                IsAdvancedSettingDrifCorrectionEnabled = true;
            }

            if (appDataService.Current.Value.Options.DdCameraOption == DirectDetectionCameraOption.Movie)
            {
                IsAdvancedCameraSettingFractionsEnabled = true;
                IsAdvancedCameraSettingNumFractionsEnabled = true;
                IsAdvancedCameraSettingNumFramesEnabled = true;
            }
        }


        /// <summary>
        /// Only a BioQuantum detector supplies a storage path; for every other detector this
        /// returns null.
        /// </summary>
        public string RootStoragePath
            => IsIBioQuantumCameraDetector
                ? (cameraDetector as IBioQuantumCameraDetector).RootStoragePath
                : null;

        /// <summary>
        /// Returns the detector name, so list controls that show an item's ToString display the
        /// camera name.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }

}
