/*
 * Contract for dataset access: reading datasets as entities, reporting service versions, creating
 * a dataset under a parent, and updating an existing dataset.
 */
using Core.Shared.DMPProxies.DMPv1.Models;
using System;
using System.Threading.Tasks;

namespace Core.Shared.DMPProxies.DMPv1.Interfaces
{
    public interface IDMPDatasets : IDMPEntity<DatasetModel>, IDMPVersion
    {
        Task<DatasetModel> CreateDatasetAsync(string accessToken, string parentId, DatasetModel dataset,
            TimeSpan timeout = default);

        Task UpdateDatasetAsync(string accessToken, DatasetModel dataset, TimeSpan timeout = default);
    }
}
