/*
 * Declares async retrieval of experiments, either one by id or all belonging to a given project.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Projects;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Experiments
{
    public interface IDMPExperiments
    {
        Task<IDMPExperiment> GetExperimentByIdAsync(string id);
        Task<ICollection<IDMPExperiment>> GetExperimentsAsync(IDMPProject project);
    }
}
