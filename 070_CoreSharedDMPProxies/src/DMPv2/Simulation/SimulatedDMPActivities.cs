/*
 * Answers V2 activity calls from the simulated V1 entities. It splits the kind prefix off an
 * incoming id and dispatches to the matching V1 collection. Listing goes one level down the chain
 * experiment, workflow, step, dataset: an experiment parent yields workflows and a step parent
 * yields datasets. Every V1 model passes through ToActivity, which picks the status and then
 * reuses SimulatedDMPFolders.Fill for ids, names, dates and thumbnail. Creating an activity works
 * only under a step and makes a new V1 dataset.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Shared.DMPProxies.DMPv1.Interfaces;
using Core.Shared.DMPProxies.DMPv1.Models;
using Core.Shared.DMPProxies.DMPv2.Interfaces;
using Core.Shared.DMPProxies.DMPv2.Models.Activities;
using PropertyModel = Core.Shared.DMPProxies.DMPv2.Models.Properties.PropertyModel;
using static Core.Shared.DMPProxies.Simulation.SimulatedDMPFolders;

namespace Core.Shared.DMPProxies.Simulation
{
    /// <summary>
    /// Workflows (under experiments), steps and datasets of the simulated V1 entities as V2 activities; a new
    /// activity under a step is a new V1 dataset.
    /// </summary>
    public sealed class SimulatedDMPActivities : IDMPActivities
    {
        /// <summary>
        /// Id prefixes for the three activity kinds. Compose and Split pair them with V1 ids, so
        /// "dataset/7" names dataset 7.
        /// </summary>
        internal const string Workflow = "workflow";
        internal const string Step = "step";
        internal const string Dataset = "dataset";

        private IDMPEntities Entities { get; }

        public SimulatedDMPActivities(IDMPEntities entities)
        {
            Entities = entities;
        }

        /// <summary>
        /// A null or unprefixed parentId splits to a null kind and reaches the default case. A
        /// project parent also lands there. Both return an empty list, not null.
        /// </summary>
        public async Task<ICollection<IDMPActivity>> GetAllActivitiesAsync(string accessToken, string parentId = null)
        {
            var (kind, id) = Split(parentId);
            switch (kind)
            {
                case Experiment:
                    // Workflows are converted with parentKind Experiment, so each gets ParentId
                    // "experiment/" plus its own V1 parent id.
                    return (await Entities.Workflows.GetByParentAsync(accessToken, id)).Select(w => ToActivity(Workflow, w, Experiment)).ToList();
                case Workflow:
                    return (await Entities.Steps.GetByParentAsync(accessToken, id)).Select(s => ToActivity(Step, s, Workflow)).ToList();
                case Step:
                    return (await Entities.Datasets.GetByParentAsync(accessToken, id)).Select(d => ToActivity(Dataset, d, Step)).ToList();
                default:
                    return new List<IDMPActivity>();
            }
        }

        /// <summary>
        /// An id of an unknown kind, or one with no slash, returns null without any V1 call. A
        /// known kind whose V1 lookup returns null also gives null.
        /// </summary>
        public async Task<IDMPActivity> GetActivityAsync(string id, string accessToken)
        {
            var (kind, entityId) = Split(id);
            switch (kind)
            {
                case Workflow:
                    return await Entities.Workflows.GetAsync(accessToken, entityId) is { } workflow ? ToActivity(Workflow, workflow, Experiment) : null;
                case Step:
                    return await Entities.Steps.GetAsync(accessToken, entityId) is { } step ? ToActivity(Step, step, Workflow) : null;
                case Dataset:
                    return await Entities.Datasets.GetAsync(accessToken, entityId) is { } dataset ? ToActivity(Dataset, dataset, Step) : null;
                default:
                    return null;
            }
        }

        public async Task<IDMPActivity> CreateActivityAsync(string parentId, string name, string description, ActivityTypeSelectionModel type,
                                                            ICollection<PropertyModel> properties, string status, string accessToken)
        {
            var (kind, id) = Split(parentId);
            // Only a step parent is accepted. For example, "workflow/2" returns null and no
            // dataset is created.
            if (kind != Step)
            {
                return null;
            }

            // The new V1 dataset gets the selection's type name, or null when no type selection is
            // passed.
            var dataset = await Entities.Datasets.CreateDatasetAsync(accessToken, id,
                new DatasetModel { Name = name, Description = description, TypeName = type?.Name });
            // Setting the type name again on the returned dataset makes ToActivity read it
            // whatever CreateDatasetAsync stored.
            dataset.TypeName = type?.Name;
            // ToActivity always builds an Activity, so this cast holds. The concrete type is
            // needed to overwrite Status.
            var activity = (Activity)ToActivity(Dataset, dataset, Step);
            // The caller's status string replaces the status mapped from the V1 dataset.
            activity.Status = status;
            return activity;
        }

        private static IDMPActivity ToActivity(string kind, EntityBaseModel model, string parentKind)
        {
            // Steps and datasets carry their own V1 status. Workflows, and any other model, are
            // treated as NotStarted.
            var status = model switch
            {
                StepModel step => step.Status,
                DatasetModel dataset => dataset.Status,
                _ => Status.NotStarted
            };
            // Fill is generic over Folder, so it sets the shared folder fields and returns the
            // same Activity instance still typed as Activity.
            var activity = Fill(new Activity
            {
                Type = new ActivityType { Name = model.TypeName, DisplayName = model.TypeName },
                Status = ToActivityStatus(status).ToString()
            }, kind, model, parentKind);
            return activity;
        }

        /// <summary>
        /// InProgress becomes InProcess and Warning becomes Failed. Suspended and Completed keep
        /// their names. Any other V1 status becomes Proposed.
        /// </summary>
        private static DMPActivityStatus ToActivityStatus(Status status)
        {
            switch (status)
            {
                case Status.InProgress:
                    return DMPActivityStatus.InProcess;
                case Status.Suspended:
                    return DMPActivityStatus.Suspended;
                case Status.Warning:
                    return DMPActivityStatus.Failed;
                case Status.Completed:
                    return DMPActivityStatus.Completed;
                default:
                    return DMPActivityStatus.Proposed;
            }
        }
    }
}
