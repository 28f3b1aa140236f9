/*
 * Dataset entity of the DMP model: a DMPEntity that also carries a settable type name and entity
 * status.
 */
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Datasets;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Models.Datasets
{
    public sealed class DMPDataset : DMPEntity, IDMPDataset
    {
        public string TypeName { get; set; }
        public DMPEntityStatus Status { get; set; }
    }
}
