using System.Windows.Controls.Ribbon;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Controls
{
    /// <summary>
    /// The ribbon group that the task views derive from.
    /// </summary>
    public class RibbonGroupEx : RibbonGroup
    {
    }
}
