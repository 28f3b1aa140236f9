/*
 * A DMPEntity for a workflow, adding only a Type string alongside the inherited entity data.
 */
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Workflows;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Models.Workflows
{
    public sealed class DMPWorkflow : DMPEntity, IDMPWorkflow
    {
        public string Type { get; set; }
    }
}
