namespace Applications.SciencesAppsShared.UserInterfaceWpf.Common.Models
{
    /// <summary>
    /// The place of a ribbon tab in the shell, first to last; the service tab comes last.
    /// </summary>
    public enum OrderTab
    {
        GeneralTemRibbonTab,
        Service,
    }
}
