/*
 * Chooses image filter settings by filter type. NoFilter yields settings with every filter
 * disabled, and any other type yields settings read from the image filters configuration
 * repository.
 */
namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Factories
{
    using System;
    using Applications.SciencesAppsShared.General.UserInterface.Constants;
    using Applications.SciencesAppsShared.Types;
    using Rendario.Applications.Common.Services;

    /// <inheritdoc cref="IImageFiltersSettingsFactory" />
    public class ImageFiltersSettingsFactory : IImageFiltersSettingsFactory
    {
        /// <summary>
        /// Held only to be passed to ImageFiltersSettingsWithCurrentFilter, whose constructor reads
        /// from it at once.
        /// </summary>
        private IImageFiltersConfigRepository ImageFiltersConfigRepository { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ImageFiltersSettingsFactory"/> class.
        /// </summary>
        /// <param name="imageFiltersConfigRepository">Repository to obtain image filter microscope settings.</param>
        public ImageFiltersSettingsFactory([NotNull] IImageFiltersConfigRepository imageFiltersConfigRepository)
        {
            ImageFiltersConfigRepository = imageFiltersConfigRepository ?? throw new ArgumentNullException(nameof(imageFiltersConfigRepository));
        }

        /// <inheritdoc />
        public ImageFiltersSettings Get(ImageFiltersSettingsFilterType filterType)
        {
            // A new instance is built on each call, so for any type other than NoFilter the values
            // reflect the repository at the time of the call.
            return filterType == ImageFiltersSettingsFilterType.NoFilter
                ? (ImageFiltersSettings)new ImageFiltersSettingsWithNoFilter()
                : new ImageFiltersSettingsWithCurrentFilter(ImageFiltersConfigRepository);
        }
    }
}
