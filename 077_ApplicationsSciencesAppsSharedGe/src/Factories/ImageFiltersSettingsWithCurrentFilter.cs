/*
 * Fills the inherited image filter settings from the configuration repository in the constructor,
 * reading each key once. A later change in the repository therefore needs a new instance to take
 * effect.
 */
namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Factories
{
    using Applications.SciencesAppsShared.Types.MicroscopeConfig;
    using Applications.SciencesAppsShared.Types;
    using Rendario.Applications.Common.Services;

    /// <inheritdoc cref="ImageFiltersSettings"/>
    public class ImageFiltersSettingsWithCurrentFilter : ImageFiltersSettings
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ImageFiltersSettingsWithCurrentFilter"/> class.
        /// </summary>
        /// <param name="imageFiltersConfigRepository">Repository to obtain image filter microscope settings.</param>
        public ImageFiltersSettingsWithCurrentFilter(IImageFiltersConfigRepository imageFiltersConfigRepository)
        {
            RemoveXRays = imageFiltersConfigRepository.GetMicroscopeSetting<bool>(MicroscopeConfigPropertyKeys.ImageFiltersSettingsRemoveXRays);
            SuppressPeakAtZero = imageFiltersConfigRepository.GetMicroscopeSetting<bool>(MicroscopeConfigPropertyKeys.ImageFiltersSettingsSuppressPeakAtZero);
            AddHanningWindow = imageFiltersConfigRepository.GetMicroscopeSetting<bool>(MicroscopeConfigPropertyKeys.ImageFiltersSettingsAddHanningWindow);
            AddMedianFilter = imageFiltersConfigRepository.GetMicroscopeSetting<bool>(MicroscopeConfigPropertyKeys.ImageFiltersSettingsAddMedianFilter);
            // HighPassFilter and LowPassFilter are written member by member, so both objects must
            // already exist when this constructor runs, having been set up by the base class.
            HighPassFilter.Radius = imageFiltersConfigRepository.GetMicroscopeSetting<double>(MicroscopeConfigPropertyKeys.ImageFiltersSettingsHighPassFilterRadius);
            HighPassFilter.Sigma = imageFiltersConfigRepository.GetMicroscopeSetting<double>(MicroscopeConfigPropertyKeys.ImageFiltersSettingsHighPassFilterSigma);
            LowPassFilter.Radius = imageFiltersConfigRepository.GetMicroscopeSetting<double>(MicroscopeConfigPropertyKeys.ImageFiltersSettingsLowPassFilterRadius);
            LowPassFilter.Sigma = imageFiltersConfigRepository.GetMicroscopeSetting<double>(MicroscopeConfigPropertyKeys.ImageFiltersSettingsLowPassFilterSigma);
            // Tapering is read directly as a TaperWidth value, like the booleans and doubles
            // above, using the matching ImageFiltersSettings key.
            Tapering = imageFiltersConfigRepository.GetMicroscopeSetting<TaperWidth>(MicroscopeConfigPropertyKeys.ImageFiltersSettingsTapering);
            // Mutual correlation is always off here, whatever the configuration holds; no
            // repository key is read for it.
            AddMutualCorrelationFilter = false;
        }
    }
}
