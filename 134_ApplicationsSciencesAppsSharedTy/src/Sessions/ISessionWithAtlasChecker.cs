namespace Applications.SciencesAppsShared.Types.Sessions
{
    /// <summary>
    /// A session checker whose sessions refer to an atlas session.
    /// </summary>
    public interface ISessionWithAtlasChecker
    {
        /// <summary>
        /// The atlas session file of the last session, or null when it has none.
        /// </summary>
        string GetAtlasPath();
    }
}
