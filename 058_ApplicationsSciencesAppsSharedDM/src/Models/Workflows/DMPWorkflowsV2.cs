/*
 * Reads DMP activities as workflows. The workflows of an experiment are the activities whose
 * parent is the experiment's id, and a single workflow is any activity fetched by id. Each
 * activity becomes a DMPWorkflow whose Type is the activity type's display name, with the rest
 * filled by UpdateWithRaw.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Extensions;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Experiments;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Workflows;
using Core.Shared.DMPProxies.DMPv2.Interfaces;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Models.Workflows
{
    public sealed class DMPWorkflowsV2 : IDMPWorkflows
    {
        private IDMPLoginModel DMPLoginModel { get; }
        private IDMPActivities DMPActivities { get; }

        public DMPWorkflowsV2(IDMPLoginModel dmpLoginModel, IDMPActivities dmpActivities)
        {
            DMPLoginModel = dmpLoginModel;
            DMPActivities = dmpActivities;
        }

        public async Task<IDMPWorkflow> GetWorkflowByIdAsync(string id)
        {
            // This uses the same activity proxy as worksteps and datasets and does not check the
            // activity's kind, so any activity id yields a workflow object.
            if (await DMPActivities.GetActivityAsync(id, DMPLoginModel.AccessToken) is { } dmpActivity)
            {
                return CreateDMPWorkflow(dmpActivity);
            }

            return null;
        }

        public async Task<ICollection<IDMPWorkflow>> GetWorkflowsAsync(IDMPExperiment experiment)
        {
            if (await DMPActivities.GetAllActivitiesAsync(DMPLoginModel.AccessToken, parentId: experiment.Id)
                is { } dmpActivities)
            {
                return dmpActivities.Select(CreateDMPWorkflow).ToList();
            }

            return new IDMPWorkflow[] { };
        }

        private static IDMPWorkflow CreateDMPWorkflow(IDMPActivity dmpActivity)
        {
            // Type is set before UpdateWithRaw runs on the new object. Unlike worksteps and
            // datasets, no status is mapped here.
            return new DMPWorkflow
            {
                Type = dmpActivity.Type.DisplayName
            }.UpdateWithRaw(dmpActivity);
        }
    }
}
