namespace Applications.SciencesAppsShared.Types.Sessions
{
    /// <summary>
    /// Whether a session is being set up new or an existing one is edited.
    /// </summary>
    public enum SessionStatus
    {
        New,
        Edit,
    }
}
