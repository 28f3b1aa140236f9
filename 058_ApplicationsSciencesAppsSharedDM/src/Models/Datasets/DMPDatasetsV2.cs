/*
 * Maps DMP activities onto dataset entities. Datasets are listed as child activities of a
 * workstep, fetched by id, or created under a workstep with status InProgress, and every result
 * goes through CreateDMPDataSet. Each proxy call passes the login model's current access token. A
 * null reply from the proxy becomes an empty collection for listings, and null for single lookups
 * and creation.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Extensions;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Datasets;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Worksteps;
using Applications.SciencesAppsShared.Infrastructure.Common.Extensions;
using Core.Shared.DMPProxies.DMPv1.Models;
using Core.Shared.DMPProxies.DMPv2.Interfaces;
using Core.Shared.DMPProxies.DMPv2.Models.Activities;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Models.Datasets
{
    public static class DatasetExtensions 
    {
        /// <summary>
        /// Only Name and Description are copied; any other dataset data, such as TypeName, is left
        /// out of the new model.
        /// </summary>
        public static DatasetModel ToNewDatasetModel(this IDMPDataset dataset)
        {
            return new()
            {
                Name = dataset.Name,
                Description = dataset.Description
            };
        }
    }

    public sealed class DMPDatasetsV2 : IDMPDatasets
    {
        private IDMPLoginModel DMPLoginModel { get; }
        private IDMPActivities DMPActivities { get; }

        public DMPDatasetsV2(IDMPLoginModel dmpLoginModel, IDMPActivities dmpActivities)
        {
            DMPLoginModel = dmpLoginModel;
            DMPActivities = dmpActivities;
        }

        public async Task<ICollection<IDMPDataset>> GetDatasetsAsync(IDMPWorkstep workstep)
        {
            if (await DMPActivities.GetAllActivitiesAsync(DMPLoginModel.AccessToken, parentId: workstep.Id)
                is { } dmpActivities)
            {
                return dmpActivities.Select(CreateDMPDataSet).ToList();
            }

            return new IDMPDataset[] { };
        }

        public async Task<IDMPDataset> GetDatasetByIdAsync(string id)
        {
            if (await DMPActivities.GetActivityAsync(id, DMPLoginModel.AccessToken) is { } dmpActivity)
            {
                return CreateDMPDataSet(dmpActivity);
            }

            return null;
        }

        public async Task<IDMPDataset> CreateDatasetAsync(IDMPWorkstep workstep, IDMPDataset dataset)
        {
            // The dataset's TypeName is wrapped as the activity type, and null is passed as the
            // fifth argument. The status is sent as the string "InProgress", the enum member's
            // name.
            if (await DMPActivities.CreateActivityAsync(workstep.Id, dataset.Name, dataset.Description,
                    new ActivityTypeSelectionModel(dataset.TypeName), null, DMPActivityStatus.InProgress.ToString(),
                    DMPLoginModel.AccessToken) is { } dmpActivity)
            {
                return CreateDMPDataSet(dmpActivity);
            }

            return null;
        }

        private static IDMPDataset CreateDMPDataSet(IDMPActivity dmpActivity)
        {
            // When ToEnum returns null for the activity's status text, the status falls back to
            // default(DMPActivityStatus), the enum's zero value, before it is converted to an
            // entity status.
            DMPActivityStatus activityStatus = dmpActivity.Status.ToEnum<DMPActivityStatus>() ?? default;

            return new DMPDataset
            {
                Status = activityStatus.ToDMPEntityStatus()
            }.UpdateWithRaw(dmpActivity);
        }
    }
}
