namespace Applications.SciencesAppsShared.UserInterfaceWpf.Common.Models
{
    /// <summary>
    /// A ribbon tab that tells where it stands among the shell's tabs.
    /// </summary>
    public interface IRibbonTabOrder
    {
        OrderTab Order { get; }
    }
}
