using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Models;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Offline
{
    /// <summary>
    /// The DMP service of an offline application: no DMP server, so its acquisition run learns no server version.
    /// </summary>
    public sealed class DMPOfflineService : IDMPService
    {
        public IDMPServiceAcquisitionRun AcquisitionRun { get; } = new DMPServiceAcquisitionRun();
    }
}
