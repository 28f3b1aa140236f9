/*
 * Two answers to whether the DMP service runs offline: one is fixed to true, the other asks
 * OfflineApplicationHelper on every read.
 */
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Configuration;
using Applications.SciencesAppsShared.Infrastructure.Common;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Configuration
{
    public class DMPServiceLicenseConfigurationOffline : IDMPServiceLicenseConfiguration
    {
        public bool IsOffline => true;
    }

    public class DMPServiceLicenseConfigurationOnline : IDMPServiceLicenseConfiguration
    {
        public bool IsOffline => OfflineApplicationHelper.IsOffline();
    }
}
