namespace Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Constants
{
    /// <summary>
    /// File dialog filters.
    /// </summary>
    public static class Filters
    {
        public const string JsonFilter = "JSON files (*.json)|*.json";
    }
}
