/*
 * Each key's string value is its own name, through nameof. Most keys are looked up in the
 * Accessors tables of the configuration repositories. The camera-input keys are also used as entry
 * names inside the camera's CameraSpecificInput dictionary, so renaming a constant changes the
 * string written there. The keys fall into three groups: MicroscopeConfigRepository maps the first
 * group to MicroscopeSettings, ImageFiltersConfigRepository uses the image filter keys, and
 * PhasePlateConfigRepository uses the phase plate keys.
 */
namespace Applications.SciencesAppsShared.Types.MicroscopeConfig
{
    /// <summary>
    /// Keys of the settings that the general TEM tasks and services read and write.
    /// </summary>
    public static partial class MicroscopeConfigPropertyKeys
    {
        /// <summary>
        /// Mapped by MicroscopeConfigRepository to whole settings objects (optics, acquisition,
        /// camera-specific input) rather than to a single value.
        /// </summary>
        public const string OpticsObject = nameof(OpticsObject);
        public const string Acquisition = nameof(Acquisition);
        public const string CameraSpecificInputObject = nameof(CameraSpecificInputObject);
        public const string CameraExposureTime = nameof(CameraExposureTime);
        /// <summary>
        /// These three are stored as entries of CameraSpecificInput under the key string itself,
        /// not as typed properties.
        /// </summary>
        public const string ElectronCountingEnabled = nameof(ElectronCountingEnabled);
        public const string AlignIntegratedImageEnabled = nameof(AlignIntegratedImageEnabled);
        public const string FractionationSettings = nameof(FractionationSettings);
        public const string OptionsDdCameraOption = nameof(OptionsDdCameraOption);
        public const string OptionsOpticalModeFilter = nameof(OptionsOpticalModeFilter);
        public const string OptionsIsI0MeasurementAllowed = nameof(OptionsIsI0MeasurementAllowed);
        public const string DirectCalibrationsI0Value = nameof(DirectCalibrationsI0Value);
        /// <summary>
        /// The image filter keys, together with
        /// ImageFiltersSettingsDefaultAssociatedMicroscopeSetting, are read and written only by
        /// ImageFiltersConfigRepository.
        /// </summary>
        public const string ImageFiltersSettingsHighPassFilterRadius = nameof(ImageFiltersSettingsHighPassFilterRadius);
        public const string ImageFiltersSettingsHighPassFilterSigma = nameof(ImageFiltersSettingsHighPassFilterSigma);
        public const string ImageFiltersSettingsLowPassFilterRadius = nameof(ImageFiltersSettingsLowPassFilterRadius);
        public const string ImageFiltersSettingsLowPassFilterSigma = nameof(ImageFiltersSettingsLowPassFilterSigma);
        public const string ImageFiltersSettingsAddHanningWindow = nameof(ImageFiltersSettingsAddHanningWindow);
        public const string ImageFiltersSettingsAddMedianFilter = nameof(ImageFiltersSettingsAddMedianFilter);
        public const string ImageFiltersSettingsTapering = nameof(ImageFiltersSettingsTapering);
        public const string ImageFiltersSettingsSuppressPeakAtZero = nameof(ImageFiltersSettingsSuppressPeakAtZero);
        public const string ImageFiltersSettingsRemoveXRays = nameof(ImageFiltersSettingsRemoveXRays);
        /// <summary>
        /// The phase plate keys are read and written by PhasePlateConfigRepository.
        /// </summary>
        public const string ConditionPhasePlateSettingsActivationTimeInSeconds = nameof(ConditionPhasePlateSettingsActivationTimeInSeconds);
        public const string ConditionPhasePlateSettingsIsAccelerateEnabled = nameof(ConditionPhasePlateSettingsIsAccelerateEnabled);
        public const string ImageFiltersSettingsDefaultAssociatedMicroscopeSetting = nameof(ImageFiltersSettingsDefaultAssociatedMicroscopeSetting);
    }
}
