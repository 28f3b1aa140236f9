/*
 * Maps entity models onto DMPOfflineEntityViewModel and fetches the children of each level of the
 * hierarchy. UpdateFromModel copies the fields common to every entity, then adds the type-specific
 * fields and a built-in default thumbnail. GetItemsAsync picks the child query by the parent's
 * model type, from root to projects, experiments, workflows, worksteps and datasets.
 * GetViewModelsAsync wraps each result in a child view model and reads the Items of the child
 * whose id matches the session. That read starts the child's own load, so the tree opens down the
 * session's path.
 */
using System;
using System.Collections.Generic;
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
using Core.Shared.Utilities.Resources;
using JalsaFen.Core.Utilities.Dispose;
using UnifiedUI.Utils;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Offline;

public static class EntityViewModelExtensions
{
    /// <summary>
    /// Default images are loaded once, when the class is first used, and the same arrays are shared
    /// by every view model.
    /// </summary>
    private static byte[] ExperimentThumbnail { get; } = LoadThumbnail("athena.preview.experiment.png");
    private static byte[] WorkflowThumbnail { get; } = LoadThumbnail("athena.preview.workflow.png");
    private static byte[] StepThumbnail { get; } = LoadThumbnail("athena.preview.step.png");
    private static byte[] DatasetThumbnail { get; } = LoadThumbnail("athena.preview.dataset.png");

    public static DMPOfflineEntityViewModel UpdateFromModel(this DMPOfflineEntityViewModel entityViewModel,
        IDMPEntity entity,
        IDMPEntity? previousEntity = null)
    {
        entityViewModel.Name = entity.Name;
        entityViewModel.Description = entity.Description;
        entityViewModel.Creator = entity.CreatorName;
        entityViewModel.CreationDate = entity.CreationDate;
        entityViewModel.UpdateDate = entity.UpdateDate;

        // Dispatch is on the concrete model classes. Root and project nodes take only the common
        // fields, and any other entity type throws ArgumentOutOfRangeException.
        return entity switch
        {
            DMPRoot => entityViewModel,
            DMPProject => entityViewModel,
            DMPExperiment experiment => entityViewModel.UpdateFromModel(experiment, previousEntity),
            DMPWorkflow workflow => entityViewModel.UpdateFromModel(workflow, previousEntity),
            DMPWorkstep workstep => entityViewModel.UpdateFromModel(workstep, previousEntity),
            DMPDataset dataset => entityViewModel.UpdateFromModel(dataset, previousEntity),
            _ => throw new ArgumentOutOfRangeException(nameof(entity))
        };
    }

    public static async Task<ICollection<DMPOfflineEntityViewModel>> GetItemsAsync(this DMPOfflineEntityViewModel parent)
    {
        // The using block disposes the DisposableAction, which is built from the Loading
        // indicator's AddLoader and RemoveLoader, whether the query returns or throws.
        using (new DisposableAction(parent.Loading.AddLoader, parent.Loading.RemoveLoader))
        {
            // Each level passes the session id of the child level. For example, a project node
            // queries its experiments and auto-expands the one whose Id equals
            // AutoSelectDMPSession.ExperimentId. Models with no listed case, such as datasets,
            // have no children.
            return parent.Model switch
            {
                DMPRoot => await GetViewModelsAsync(parent, () => parent.DMPEntities.Projects.GetProjectsAsync(),
                    parent.AutoSelectDMPSession.ProjectId),
                DMPProject => await GetViewModelsAsync(parent,
                    () => parent.DMPEntities.Experiments.GetExperimentsAsync(parent.Model.Cast<IDMPProject>()),
                    parent.AutoSelectDMPSession.ExperimentId),
                DMPExperiment => await GetViewModelsAsync(parent,
                    () => parent.DMPEntities.Workflows.GetWorkflowsAsync(parent.Model.Cast<IDMPExperiment>()),
                    parent.AutoSelectDMPSession.WorkflowId),
                DMPWorkflow => await GetViewModelsAsync(parent,
                    () => parent.DMPEntities.Worksteps.GetWorkstepsAsync(parent.Model.Cast<IDMPWorkflow>()),
                    parent.AutoSelectDMPSession.WorkstepId),
                DMPWorkstep => await GetViewModelsAsync(parent,
                    () => parent.DMPEntities.Datasets.GetDatasetsAsync(parent.Model.Cast<IDMPWorkstep>()),
                    parent.AutoSelectDMPSession.DatasetId),
                _ => Array.Empty<DMPOfflineEntityViewModel>()
            };
        }
    }

    private static DMPOfflineEntityViewModel UpdateFromModel(this DMPOfflineEntityViewModel entityViewModel, IDMPExperiment experiment, IDMPEntity? previousExperiment)
    {
        entityViewModel.UpdateThumbnailWhenNeeded(experiment, previousExperiment, ExperimentThumbnail);
        return entityViewModel;
    }

    private static DMPOfflineEntityViewModel UpdateFromModel(this DMPOfflineEntityViewModel entityViewModel, IDMPWorkflow workflow, IDMPEntity? previousWorkflow)
    {
        // ShowType and ShowStatus are only ever set to true here and never reset by these methods.
        entityViewModel.ShowType = true;
        entityViewModel.Type = workflow.Type;
        entityViewModel.UpdateThumbnailWhenNeeded(workflow, previousWorkflow, WorkflowThumbnail);
        return entityViewModel;
    }

    private static DMPOfflineEntityViewModel UpdateFromModel(this DMPOfflineEntityViewModel entityViewModel, IDMPWorkstep workstep, IDMPEntity? previousWorkstep)
    {
        entityViewModel.ShowType = true;
        entityViewModel.Type = workstep.Type;
        entityViewModel.ShowStatus = true;
        entityViewModel.Status = workstep.Status.GetDescription();
        entityViewModel.UpdateThumbnailWhenNeeded(workstep, previousWorkstep, StepThumbnail);
        return entityViewModel;
    }

    private static DMPOfflineEntityViewModel UpdateFromModel(this DMPOfflineEntityViewModel entityViewModel, IDMPDataset dataset, IDMPEntity? previousDataset)
    {
        entityViewModel.ShowStatus = true;
        entityViewModel.Status = dataset.Status.GetDescription();
        entityViewModel.UpdateThumbnailWhenNeeded(dataset, previousDataset, DatasetThumbnail);
        return entityViewModel;
    }

    private static void UpdateThumbnailWhenNeeded(this DMPOfflineEntityViewModel entityViewModel, IDMPEntity entity, IDMPEntity? previousEntity, byte[] defaultThumbnail)
    {
        // Reading Thumbnail goes through its getter, which may start a fetch if none has run yet.
        // When there is no previous entity, the right-hand side is null, so any non-null
        // ThumbnailId falls through and the default image is applied.
        if (entityViewModel.Thumbnail != null && entity.ThumbnailId == previousEntity?.ThumbnailId)
        {
            return;
        }

        // The default image is shown at once, and clearing ThumbnailLoaded makes the next
        // Thumbnail read fetch the entity's own image when it has a ThumbnailId.
        entityViewModel.Thumbnail = defaultThumbnail;
        entityViewModel.ThumbnailLoaded = false;
    }

    private static byte[] LoadThumbnail(string name)
    {
        // Reads an embedded resource from this assembly, with the given name under the Resources
        // namespace prefix.
        return ResourceLoader.Load(name, typeof(EntityViewModelExtensions).Assembly, "Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Resources");
    }

    private static async Task<ICollection<DMPOfflineEntityViewModel>> GetViewModelsAsync<T>(DMPOfflineEntityViewModel parent, Func<Task<ICollection<T>>> getEntityModelsAsyncFunc, string? autoSelectId) where T : IDMPEntity
    {
        var stopwatch = System.Diagnostics.Stopwatch.StartNew();
        var entityModels = await getEntityModelsAsyncFunc();
        stopwatch.Stop();

        // Each child gets the parent's shared services through the parent constructor. Its own
        // Items and Thumbnail load only when they are read.
        var viewModels = entityModels.Select(model => new DMPOfflineEntityViewModel(parent, model)).ToList();

        if (!string.IsNullOrEmpty(autoSelectId))
        {
            // Ids are matched exactly. With no match, or an empty id, no child is expanded.
            var autoSelectViewModel = viewModels.FirstOrDefault(x => x.Model.Id == autoSelectId);
            if (autoSelectViewModel != null)
            {
                // The read is only for its side effect, which starts the child's lazy item load.
                // For example, with ProjectId "P1" and ExperimentId "E1", loading the root expands
                // P1, and loading P1's experiments then expands E1.
                _ = autoSelectViewModel.Items;
            }
        }

        return viewModels;
    }
}
