/*
 * Sets every image filter flag off and both filters' radius and sigma to zero, giving settings
 * that apply no filtering.
 */
namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Factories
{
    using Rendario.Applications.Common.Services;

    /// <inheritdoc cref="ImageFiltersSettings"/>
    public class ImageFiltersSettingsWithNoFilter : ImageFiltersSettings
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ImageFiltersSettingsWithNoFilter"/> class.
        /// </summary>
        public ImageFiltersSettingsWithNoFilter()
        {
            RemoveXRays = false;
            SuppressPeakAtZero = false;
            AddHanningWindow = false;
            AddMedianFilter = false;
            AddMutualCorrelationFilter = false;
            // Like the configured variant, this writes into the base class's existing
            // HighPassFilter and LowPassFilter objects.
            HighPassFilter.Radius = 0;
            HighPassFilter.Sigma = 0;
            LowPassFilter.Radius = 0;
            LowPassFilter.Sigma = 0;
            Tapering = TaperWidth.NoFilter1;
        }
    }
}
