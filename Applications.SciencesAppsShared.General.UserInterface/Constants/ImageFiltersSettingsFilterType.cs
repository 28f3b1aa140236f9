namespace Applications.SciencesAppsShared.General.UserInterface.Constants
{
    /// <summary>
    /// The image filter settings that a task asks for: none, unfiltered or the first filter.
    /// </summary>
    public enum ImageFiltersSettingsFilterType
    {
        NoFilter,
        Unfiltered,
        Filtered1
    }
}
