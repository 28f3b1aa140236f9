/*
 * A DMPEntity for a workstep, adding a Type string and a settable DMPEntityStatus value.
 */
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Worksteps;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Models.Worksteps
{
    public sealed class DMPWorkstep : DMPEntity, IDMPWorkstep
    {
        public string Type { get; set; }

        public DMPEntityStatus Status { get; set; }
    }
}
