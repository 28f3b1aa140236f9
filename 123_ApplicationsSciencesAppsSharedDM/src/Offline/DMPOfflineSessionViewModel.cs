/*
 * Session view model for offline use: it holds a session data model that callers may set, and its
 * Invalidate does nothing.
 */
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Interfaces;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Offline
{
    public sealed class DMPOfflineSessionViewModel : IDMPSessionViewModel
    {
        public IDMPSessionDataModel DMPSession { get; set; }

        public void Invalidate()
        {
        }
    }
}
