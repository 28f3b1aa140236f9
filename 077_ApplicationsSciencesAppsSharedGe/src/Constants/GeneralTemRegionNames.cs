namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Constants
{
    /// <summary>
    /// Constants used for names of regions specific to GeneralTem
    /// </summary>
    public static class GeneralTemRegionNames
    {
        /// <summary>
        /// Region Name for Ribbon Main Tab
        /// </summary>
        public const string RibbonTab = nameof(GeneralTemRegionNames) + nameof(RibbonTab);

        /// <summary>
        /// Region Name for Task Main
        /// </summary>
        public const string TaskMain = nameof(GeneralTemRegionNames) + nameof(TaskMain);

        /// <summary>
        /// Region Name for Tasks List
        /// </summary>
        public const string TasksList = nameof(GeneralTemRegionNames) + nameof(TasksList);

        /// <summary>
        /// Region Name for Image Information
        /// </summary>
        public const string ImageInfo = nameof(GeneralTemRegionNames) + nameof(ImageInfo);

        /// <summary>
        /// Region Name for the Histogram
        /// </summary>
        public const string Histogram = nameof(GeneralTemRegionNames) + nameof(Histogram);
    }
}
