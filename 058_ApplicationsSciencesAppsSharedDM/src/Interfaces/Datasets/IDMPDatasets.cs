/*
 * Declares async access to datasets: listing those under a workstep, fetching one by id, and
 * creating one beneath a workstep from a given dataset.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Worksteps;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Datasets
{
    public interface IDMPDatasets
    {
        Task<ICollection<IDMPDataset>> GetDatasetsAsync(IDMPWorkstep workstep);
        Task<IDMPDataset> GetDatasetByIdAsync(string id);
        Task<IDMPDataset> CreateDatasetAsync(IDMPWorkstep workstep, IDMPDataset dataset);
    }
}
