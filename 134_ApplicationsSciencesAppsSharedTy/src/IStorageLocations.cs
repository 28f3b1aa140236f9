namespace Applications.SciencesAppsShared.Types
{
    /// <summary>
    /// Provides information on preferred and fallback storage location paths.
    /// </summary>
    public interface IStorageLocations
    {
        /// <summary>
        /// Gets the preferred storage location (typically a network drive location)
        /// </summary>
        string PreferredPath { get; }

        /// <summary>
        /// Gets the fallback storage location (typically on a local drive)
        /// </summary>
        string FallbackPath { get; }
    }
}
