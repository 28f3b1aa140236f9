/*
 * Fills DMP entity view models from business models and loads children one level at a time down
 * the chain root, project, experiment, workflow, workstep, dataset. UpdateFromModel copies the
 * fields every entity shares and then adds type, status and a default thumbnail according to the
 * entity's class. The thumbnail is reset only when the view model has none or when the thumbnail
 * id differs from the previous model's. GetItemsAsync chooses the child query from the parent
 * model's class and wraps each result in a new view model. It then reads Items on the child whose
 * id matches the session's auto-select id.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Extensions;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Datasets;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Experiments;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Projects;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Workflows;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Worksteps;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Models;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Models.Datasets;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Models.Experiments;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Models.Projects;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Models.Workflows;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Models.Worksteps;
using Applications.SciencesAppsShared.DMP.UserInterfaceWpf.ViewModels;
using Core.Shared.Utilities.Resources;
using JalsaFen.Core.Utilities.Dispose;
using UnifiedUI.Utils;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Extensions
{
    public static class EntityViewModelExtensions
    {
        /// <summary>
        /// Each default thumbnail is read from resources once, when the class is first used, and
        /// the same array instance is assigned to every view model of that kind.
        /// </summary>
        private static byte[] ExperimentThumbnail { get; } = LoadThumbnail("athena.preview.experiment.png");

        private static byte[] WorkflowThumbnail { get; } = LoadThumbnail("athena.preview.workflow.png");

        private static byte[] StepThumbnail { get; } = LoadThumbnail("athena.preview.step.png");

        private static byte[] DatasetThumbnail { get; } = LoadThumbnail("athena.preview.dataset.png");


        public static DMPEntityViewModel UpdateFromModel(this DMPEntityViewModel entityViewModel,
            IDMPEntity entity, IDMPEntity previousEntity = null)
        {
            // These shared fields are written for every entity class, including root and project,
            // before the switch; an unknown class therefore throws only after they have been
            // written.
            entityViewModel.Name = entity.Name;
            entityViewModel.Description = entity.Description;
            entityViewModel.Creator = entity.CreatorName;
            entityViewModel.CreationDate = entity.CreationDate;
            entityViewModel.UpdateDate = entity.UpdateDate;

            switch (entity)
            {
                // Root and project get no type, status or thumbnail.
                case DMPRoot root:
                    return entityViewModel;
                case DMPProject project:
                    return entityViewModel;
                case DMPExperiment experiment:
                    // Casting to the interface selects the experiment-specific private overload
                    // below; the workflow, workstep and dataset cases work the same way.
                    return UpdateFromModel(entityViewModel, (IDMPExperiment)experiment, previousEntity);
                case DMPWorkflow workflow:
                    return UpdateFromModel(entityViewModel, (IDMPWorkflow)workflow, previousEntity);
                case DMPWorkstep workstep:
                    return UpdateFromModel(entityViewModel, (IDMPWorkstep)workstep, previousEntity);
                case DMPDataset dataset:
                    return UpdateFromModel(entityViewModel, (IDMPDataset)dataset, previousEntity);
                default:
                    // Any entity class not listed above throws ArgumentOutOfRangeException.
                    throw new ArgumentOutOfRangeException(nameof(entity));
            }
        }

        private static DMPEntityViewModel UpdateFromModel(this DMPEntityViewModel entityViewModel,
            IDMPExperiment experiment, IDMPEntity previousExperiment)
        {
            UpdateThumbnailWhenNeeded(entityViewModel, experiment, previousExperiment, ExperimentThumbnail);
            return entityViewModel;
        }

        private static DMPEntityViewModel UpdateFromModel(this DMPEntityViewModel entityViewModel,
            IDMPWorkflow workflow, IDMPEntity previousWorkflow)
        {
            entityViewModel.ShowType = true;
            entityViewModel.Type = workflow.Type;

            UpdateThumbnailWhenNeeded(entityViewModel, workflow, previousWorkflow, WorkflowThumbnail);
            return entityViewModel;
        }

        private static DMPEntityViewModel UpdateFromModel(this DMPEntityViewModel entityViewModel,
            IDMPWorkstep workstep, IDMPEntity previousWorkstep)
        {
            entityViewModel.ShowType = true;
            entityViewModel.Type = workstep.Type;

            entityViewModel.ShowStatus = true;
            entityViewModel.Status = workstep.Status.GetDescription();

            UpdateThumbnailWhenNeeded(entityViewModel, workstep, previousWorkstep, StepThumbnail);
            return entityViewModel;
        }

        private static DMPEntityViewModel UpdateFromModel(this DMPEntityViewModel entityViewModel,
            IDMPDataset dataset, IDMPEntity previousDataset)
        {
            entityViewModel.ShowStatus = true;
            entityViewModel.Status = dataset.Status.GetDescription();

            UpdateThumbnailWhenNeeded(entityViewModel, dataset, previousDataset, DatasetThumbnail);
            return entityViewModel;
        }

        private static void UpdateThumbnailWhenNeeded(this DMPEntityViewModel entityViewModel, IDMPEntity entity,
            IDMPEntity previousEntity, byte[] defaultThumbnail)
        {
            // The default image is put back when the view model has no thumbnail yet or when the
            // thumbnail id has changed. For example, an id that stays "a" from the previous model
            // to the new one keeps the current image, while a change from "a" to "b" resets it.
            // With no previous entity, the comparison is against null: a non-null id resets the
            // image, and a null id keeps an existing one.
            if (entityViewModel.Thumbnail == null || entity.ThumbnailId != previousEntity?.ThumbnailId)
            {
                entityViewModel.Thumbnail = defaultThumbnail;
                entityViewModel.ThumbnailLoaded = false;
            }
        }

        private static byte[] LoadThumbnail(string name)
        {
            // The image is looked up by file name under this namespace in the assembly that
            // contains this class.
            return ResourceLoader.Load(name, typeof(EntityViewModelExtensions).Assembly,
                "Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Resources");
        }

        public static async Task<ICollection<DMPEntityViewModel>> GetItemsAsync(this DMPEntityViewModel parent)
        {
            // DisposableAction pairs the parent's AddLoader with RemoveLoader around the query,
            // and the using block disposes it even when the query throws.
            using (new DisposableAction(parent.Loading.AddLoader, parent.Loading.RemoveLoader))
            {
                // Each model class fetches the level below it and passes the matching session id
                // for auto-selection; a dataset, like any other class, has no children and gets an
                // empty array.
                switch (parent.Model)
                {
                    case DMPRoot root:
                        return await GetViewModelsAsync<IDMPProject>(parent,
                            () => parent.DMPEntities.Projects.GetProjectsAsync(),
                            parent.AutoSelectDMPSession.ProjectId);
                    case DMPProject project:
                        return await GetViewModelsAsync<IDMPExperiment>(parent,
                            () => parent.DMPEntities.Experiments.GetExperimentsAsync(parent.Model.Cast<IDMPProject>()),
                            parent.AutoSelectDMPSession.ExperimentId);
                    case DMPExperiment experiment:
                        return await GetViewModelsAsync<IDMPWorkflow>(parent,
                            () => parent.DMPEntities.Workflows.GetWorkflowsAsync(parent.Model.Cast<IDMPExperiment>()),
                            parent.AutoSelectDMPSession.WorkflowId);
                    case DMPWorkflow workflow:
                        return await GetViewModelsAsync<IDMPWorkstep>(parent,
                            () => parent.DMPEntities.Worksteps.GetWorkstepsAsync(parent.Model.Cast<IDMPWorkflow>()),
                            parent.AutoSelectDMPSession.WorkstepId);
                    case DMPWorkstep workstep:
                        return await GetViewModelsAsync<IDMPDataset>(parent,
                            () => parent.DMPEntities.Datasets.GetDatasetsAsync(parent.Model.Cast<IDMPWorkstep>()),
                            parent.AutoSelectDMPSession.DatasetId);
                    default:
                        return Array.Empty<DMPEntityViewModel>();
                }
            }
        }

        private static async Task<ICollection<DMPEntityViewModel>> GetViewModelsAsync<T>(DMPEntityViewModel parent,
            Func<Task<ICollection<T>>> getEntityModelsAsyncFunc, string autoSelectId)
            where T : IDMPEntity
        {
            var stopwatch = Stopwatch.StartNew();
            var items = await getEntityModelsAsyncFunc();
            stopwatch.Stop();

            // Each returned model gets one view model that takes the parent, and the list keeps
            // the order in which the query returned the models.
            var vewModels = items
                .Select(model => new DMPEntityViewModel(parent, model))
                .ToList();

            // A null or empty id selects nothing. Otherwise the first child whose model id is an
            // exact ordinal match is chosen, and when no child matches, nothing further happens.
            if (!string.IsNullOrEmpty(autoSelectId))
            {
                var foundEntity = vewModels.FirstOrDefault(x => x.Model.Id == autoSelectId);
                if (foundEntity != null)
                {
                    // Only the Items getter runs on the matched child; the value it returns is
                    // discarded.
                    _ = foundEntity.Items;
                }
            }

            return vewModels;
        }
    }
}
