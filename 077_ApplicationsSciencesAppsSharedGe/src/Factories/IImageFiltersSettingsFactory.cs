using Applications.SciencesAppsShared.General.UserInterface.Constants;
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Factories
{
    /// <summary>
    /// Factory that returns an ImageFiltersSettings instance
    /// </summary>
    public interface IImageFiltersSettingsFactory
    {
        /// <summary>
        /// Call to get the a ImageFiltersSettings object containing all ImageFilter instances.
        /// </summary>
        ImageFiltersSettings Get(ImageFiltersSettingsFilterType filterType);
    }
}
