/*
 * Reads DMP activities as worksteps. A workflow's worksteps are the activities whose parent is the
 * workflow's id, and a single workstep is any activity fetched by id. Each activity becomes a
 * DMPWorkstep carrying the type's display name and a mapped status, and is then filled by
 * UpdateWithRaw. A null reply gives an empty array for listings, or null for a lookup.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Extensions;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Workflows;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Worksteps;
using Applications.SciencesAppsShared.Infrastructure.Common.Extensions;
using Core.Shared.DMPProxies.DMPv2.Interfaces;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Models.Worksteps
{
    public sealed class DMPWorkstepsV2 : IDMPWorksteps
    {
        private IDMPLoginModel DMPLoginModel { get; }
        private IDMPActivities Activities { get; }

        public DMPWorkstepsV2(IDMPLoginModel dmpLoginModel, IDMPActivities activities)
        {
            DMPLoginModel = dmpLoginModel;
            Activities = activities;
        }

        public async Task<IDMPWorkstep> GetWorkstepByIdAsync(string id)
        {
            if (await Activities.GetActivityAsync(id, DMPLoginModel.AccessToken) is { } dmpActivity)
            {
                return CreateDMPWorkstep(dmpActivity);
            }

            return null;
        }

        public async Task<ICollection<IDMPWorkstep>> GetWorkstepsAsync(IDMPWorkflow workflow)
        {
            if (await Activities.GetAllActivitiesAsync(
                DMPLoginModel.AccessToken, parentId: workflow.Id) is { } dmpActivities)
            {
                return dmpActivities.Select(CreateDMPWorkstep).ToList();
            }

            return new IDMPWorkstep[] { };
        }

        private static IDMPWorkstep CreateDMPWorkstep(IDMPActivity dmpActivity)
        {
            // Same status rule as datasets: if ToEnum yields null for the activity's status text,
            // default(DMPActivityStatus), the enum's zero value, is converted instead. This way
            // ToDMPEntityStatus never receives a null.
            DMPActivityStatus activityStatus = dmpActivity.Status.ToEnum<DMPActivityStatus>() ?? default;

            return new DMPWorkstep
            {
                Type = dmpActivity.Type.DisplayName,
                Status = activityStatus.ToDMPEntityStatus()
            }.UpdateWithRaw(dmpActivity);
        }
    }
}
