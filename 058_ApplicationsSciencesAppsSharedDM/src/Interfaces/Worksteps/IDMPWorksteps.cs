/*
 * Declares async retrieval of worksteps, either one by id or all under a given workflow.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Workflows;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Worksteps
{
    public interface IDMPWorksteps
    {
        Task<IDMPWorkstep> GetWorkstepByIdAsync(string id);
        Task<ICollection<IDMPWorkstep>> GetWorkstepsAsync(IDMPWorkflow workflow);
    }
}
