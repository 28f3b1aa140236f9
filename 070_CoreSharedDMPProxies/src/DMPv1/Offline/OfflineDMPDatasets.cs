/*
 * In-memory dataset store that extends the shared offline entity list with create and update.
 * Creating a dataset builds a new record from selected fields of the input, gives it the next
 * sequential id and a fresh GUID element id, then appends it to the shared list that the read
 * methods query. Updating finds a record by id and changes only its grid, sample and update time.
 * Access tokens and timeouts are never used for authorization or waiting.
 */
using Core.Shared.DMPProxies.DMPv1.Interfaces;
using Core.Shared.DMPProxies.DMPv1.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Core.Shared.DMPProxies.DMPv1.Offline
{
    public sealed class OfflineDMPDatasets : OfflineDMPEntities<DatasetModel>, IDMPDatasets,IDMPDatasetsAdvanced
    {
        public bool SimulateAthenaDescriptionBehavior { get; set; }

        public OfflineDMPDatasets(IEnumerable<DatasetModel> entities) : base(entities) { }

        /// <summary>
        /// The id is the list count plus one as text: with three preloaded datasets the new one
        /// gets "4". ParentId comes from stepId, not from dataset.ParentId, and the access token is
        /// stored as CreatorName. Status and Archived are not copied, so they keep their defaults
        /// NotStarted and false.
        /// </summary>
        public Task<DatasetModel> CreateDatasetAsync(string accessToken, string stepId, DatasetModel dataset,TimeSpan timeout = default)
        {
            DateTime now = DateTime.UtcNow;
            DatasetModel newEntity = new DatasetModel
            {
                ParentId = stepId,
                Id = $"{Entities.Count + 1}",
                Name = dataset.Name,
                CreatorName = accessToken,
                GridId = dataset.GridId,
                SampleId = dataset.SampleId,
                CreationDate = now,
                UpdateDate = now,
                ElementId = Guid.NewGuid().ToString()
            };

            //Simulating Athena's behavior of not storing the description
            if (!SimulateAthenaDescriptionBehavior)
            {
                // Only when the simulation flag is off does the description carry over; with it
                // on, the stored record has a null Description.
                newEntity.Description = dataset.Description;
            }

            // Adding to the shared list makes the record visible at once to GetAsync, GetAllAsync
            // and GetByParentAsync, and the returned object is that same stored instance.
            Entities.Add(newEntity);
            return Task.FromResult(newEntity);
        }

        /// <summary>
        /// Matches by Id and takes the first hit; an unknown id completes without error or change.
        /// Name, Description, Status and Archived are left as they were.
        /// </summary>
        public Task UpdateDatasetAsync(string accessToken, DatasetModel dataset, TimeSpan timeout = default)
        {
            var ds = Entities.FirstOrDefault(x => x.Id == dataset.Id);

            if (ds == null)
                return Task.CompletedTask;

            ds.GridId = dataset.GridId;
            ds.SampleId = dataset.SampleId;
            ds.UpdateDate = DateTime.UtcNow;

            return Task.CompletedTask;
        }
    }
}
