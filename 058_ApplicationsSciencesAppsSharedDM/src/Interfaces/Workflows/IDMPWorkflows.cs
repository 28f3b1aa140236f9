/*
 * Declares async retrieval of workflows, either one by id or all under a given experiment.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Experiments;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Workflows
{
    public interface IDMPWorkflows
    {
        Task<IDMPWorkflow> GetWorkflowByIdAsync(string id);
        Task<ICollection<IDMPWorkflow>> GetWorkflowsAsync(IDMPExperiment experiment);
    }
}
