using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Models
{
    /// <summary>
    /// The DMP service of the application while DMP is used (online, or online over the simulated DMP).
    /// </summary>
    public sealed class DMPService : IDMPService
    {
        public IDMPServiceAcquisitionRun AcquisitionRun { get; } = new DMPServiceAcquisitionRun();
    }
}
