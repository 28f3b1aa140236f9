using Core.Shared.DMPProxies.DMPv2.Interfaces;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.StartupChecks
{
    public interface IDMPStartupCheckHelper
    {
        /// <summary>Whether the DMP answers, through the given entities or the configured DMP.</summary>
        bool DMPIsReachable(IDMPActivityEntities dmpActivityEntities = null);
    }
}
