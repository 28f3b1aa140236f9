using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Shared.DMPProxies.DMPv1.Interfaces;
using Core.Shared.DMPProxies.DMPv1.Models;
using Core.Shared.DMPProxies.Interfaces;
using Core.Shared.DMPProxies.Services;
using Core.Shared.Utilities.Generics;
using Newtonsoft.Json;


namespace Core.Shared.DMPProxies.Entities
{
    /// <summary>
    /// dataset with an activity, each dataset references an activity via its activityId
    /// (note that when a dataset is created a related activity with the same id is auto-created in the entity microservice)
    /// </summary>
    public sealed class DMPDatasets : DMPEntityBase<DatasetModel>, IDMPDatasets
    {
        /// <summary>
        /// Each dataset is tied to an activity with the same id, so description, ElementId and
        /// TypeName are read or written through the activities endpoint.
        /// </summary>
        public DMPDatasets(IDMPHttpClient dmpHttpClient, string endpointUrl) : base(dmpHttpClient, endpointUrl)
        {
        }

        protected override string FormatGetByParentUrl(string parentId)
        {
            return EndpointUrl + "?stepId=" + parentId;
        }

        /// <summary>
        /// This operation is not supported, because parent is mandatory.
        /// Use <see cref="GetByParentAsync"/> instead
        /// </summary>
        public override Task<ICollection<DatasetModel>> GetAllAsync(string accessToken, TimeSpan timeout = default)
        {
            throw new NotSupportedException($"Use {nameof(this.GetByParentAsync)}() instead");
        }

        /// <summary>
        /// Every returned dataset is completed one after another, so this can cost one extra
        /// activity request per dataset.
        /// </summary>
        public override async Task<ICollection<DatasetModel>> GetByParentAsync(string accessToken, string parentId, TimeSpan timeout = default)
        {
            var datasets = await base.GetByParentAsync(accessToken, parentId, timeout);
            if (datasets == null)
            {
                return null;
            }

            // The list is copied so the same completed objects are both iterated and returned.
            var compatibleDatasets = datasets.ToList();
            foreach (var dataset in compatibleDatasets)
            {
                await OverrideMissingPropertiesAsync(dataset, accessToken, timeout);
            }

            return compatibleDatasets;
        }

        public override async Task<DatasetModel> GetAsync(string accessToken, string id, TimeSpan timeout = default)
        {
            var dataset = await base.GetAsync(accessToken, id, timeout);
            if (dataset == null)
            {
                return null;
            }

            await OverrideMissingPropertiesAsync(dataset, accessToken, timeout);
            return dataset;
        }

        /// <summary>
        /// The dataset is posted with the step as parent; the description is then reapplied through
        /// activities if the response lacks it.
        /// </summary>
        public async Task<DatasetModel> CreateDatasetAsync(string accessToken, string stepId, DatasetModel dataset, TimeSpan timeout = default)
        {
            var createDatasetModel = new DatasetWithParentModel();
            createDatasetModel.UpdateFrom(dataset);
            createDatasetModel.StepId = stepId;

            var jsonNewDataset = await DMPHttpClient.Post(createDatasetModel, EndpointUrl, accessToken, timeout);

            var newDataSetModel = JsonConvert.DeserializeObject<DatasetModel>(jsonNewDataset);
            await OverrideMissingPropertiesAsync(newDataSetModel, accessToken, timeout);

            // If the activities address cannot be derived, ApplyDescriptionViaActivitiesAsync
            // throws after the dataset is already created.
            if (!string.IsNullOrEmpty(dataset.Description))
            {
                if (newDataSetModel.Description != dataset.Description)
                {
                    var activitySuccessfullyUpdated = await ApplyDescriptionViaActivitiesAsync(newDataSetModel.Id, dataset.Description, accessToken, timeout);
                    // The call always returns true, so the local description is always replaced
                    // once the patch succeeds.
                    if (activitySuccessfullyUpdated)
                    {
                        newDataSetModel.Description = dataset.Description;
                    }
                }
            }
            return newDataSetModel;
        }

        public async Task UpdateDatasetAsync(string accessToken, DatasetModel dataset, TimeSpan timeout = default)
        {
            // dataset must not be null; its Id goes directly into the address.
            await DMPHttpClient.Patch(dataset, EndpointUrl + "/" + dataset.Id, accessToken, timeout);
        }

        /// <summary>
        /// Use Activities API to update the dataset description
        /// </summary>
        private async Task<bool> ApplyDescriptionViaActivitiesAsync(string datasetId, string description, string accessToken, TimeSpan timeout)
        {
            // NOTE: This additional operation must be done, because /datasets API is not 
            // capable of updating description inside the referenced activity.
            var activitiesUrl = EntitySettingsBuilder.GetActivitiesUrlViaDatasetsUrl(EndpointUrl);
            // Fails when EndpointUrl does not end in "api/entity/api/datasets".
            if (string.IsNullOrEmpty(activitiesUrl))
            {
                throw new InvalidOperationException("Can not determine activities Url based on: " + EndpointUrl);
            }

            var model = new ActivityUpdateModel { Description = description };

            // The activity id matches the dataset id, so the dataset id addresses the activity.
            await DMPHttpClient.Patch(model, activitiesUrl + "/" + datasetId, accessToken, timeout);
            return true;
        }

        private async Task OverrideMissingPropertiesAsync(EntityBaseModel model, string accessToken, TimeSpan timeout)
        {
            // Added workaround until Entity-API (and its Swagger definition) contain all properties

            if (string.IsNullOrEmpty(model.ElementId) || string.IsNullOrEmpty(model.TypeName))
            {
                var activity = await GetDatasetActivityAsync(model.Id, accessToken, timeout);
                // A missing activity leaves the model unchanged without raising an error.
                if (activity == null)
                {
                    return;
                }

                // Corresponding activity has missing properties:
                // Other properties are added correctly in backend (CreatorName, CreationDate, UpdateDate)
                // But these two properties are not set/stored (even not via Activity API):
                if (string.IsNullOrEmpty(model.ElementId))
                {
                    model.ElementId = activity.ElementId;
                }

                if (string.IsNullOrEmpty(model.TypeName))
                {
                    model.TypeName = activity.TypeName;
                }
            }
        }

        private Task<EntityBaseModel> GetDatasetActivityAsync(string id, string accessToken, TimeSpan timeout)
        {
            // NOTE: This additional operation is required because entity model is not complete:
            // it does not contain properties ElementId and TypeName
            var activitiesUrl = EntitySettingsBuilder.GetActivitiesUrlViaDatasetsUrl(EndpointUrl);
            // Also throws for an unrecognised endpoint, so reading any dataset missing these
            // fields fails in that case.
            if (string.IsNullOrEmpty(activitiesUrl))
            {
                throw new InvalidOperationException("Can not determine activities Url based on: " + EndpointUrl);
            }

            return DMPHttpClient.Get<EntityBaseModel>(activitiesUrl + "/" + id, accessToken, timeout);
        }
    }
}
