/*
 * Holds the current selection as string ids and names for a project, experiment, workflow,
 * workstep and dataset, plus an acquisition run id, each freely settable.
 */
using Applications.SciencesAppsShared.DMP.BusinessLogic.Extensions;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Models
{
    public sealed class DMPSession : IDMPSession
    {
        public string ProjectId { get; set; }

        public string ProjectName { get; set; }

        public string ExperimentId { get; set; }

        public string ExperimentName { get; set; }

        public string WorkflowId { get; set; }

        public string WorkflowName { get; set; }

        public string WorkstepId { get; set; }

        public string WorkstepName { get; set; }

        public string DatasetId { get; set; }

        public string DatasetName { get; set; }

        public string AcquisitionRunId { get; set; }

        public DMPSession()
        {
            // Reset is not declared in this class, so the call resolves to an extension method
            // from the imported namespace; it runs once at construction.
            this.Reset();
        }
    }
}
