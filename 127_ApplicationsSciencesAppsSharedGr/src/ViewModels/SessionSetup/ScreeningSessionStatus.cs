namespace Applications.SciencesAppsShared.GridAtlas.UserInterfaceWpf.ViewModels.SessionSetup
{
    /// <summary>
    /// Whether the session on screen is a new one or an existing one being edited.
    /// </summary>
    public enum ScreeningSessionStatus
    {
        New,
        Edit
    }
}
