/*
 * Reloads a DMP entity from the service by its id, choosing the repository (projects, experiments,
 * workflows, worksteps or datasets) from the model's concrete type. Both public overloads reduce
 * their view model to its model and loading tracker, then share one private implementation. That
 * implementation keeps a loader registered for the whole lookup.
 */
using System;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Offline;
using JalsaFen.Core.Utilities.Dispose;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Extensions
{
    public static class DMPEntitiesExtensions
    {
        public static Task<IDMPEntity> RefreshDMPEntityAsync(this IDMPEntities dmpEntities, DMPOfflineEntityViewModel viewModel)
            => RefreshDMPEntityAsync(dmpEntities, (viewModel.Model, viewModel.Loading));

        public static Task<IDMPEntity> RefreshDMPEntityAsync(this IDMPEntities dmpEntities, ViewModels.DMPEntityViewModel viewModel)
            => RefreshDMPEntityAsync(dmpEntities, (viewModel.Model, viewModel.Loading));

        private static async Task<IDMPEntity> RefreshDMPEntityAsync(IDMPEntities dmpEntities, (IDMPEntity Model, ViewModels.LoadingViewModel Loading) viewModel)
        {
            // The loader is added on entry and removed when the using block ends, including when
            // the lookup throws.
            using (new DisposableAction(viewModel.Loading.AddLoader, viewModel.Loading.RemoveLoader))
            {
                switch (viewModel.Model)
                {
                    case BusinessLogic.Models.Projects.DMPProject _:
                        return await dmpEntities.Projects.GetProjectByIdAsync(viewModel.Model.Id);

                    case BusinessLogic.Models.Experiments.DMPExperiment _:
                        return await dmpEntities.Experiments.GetExperimentByIdAsync(viewModel.Model.Id);

                    case BusinessLogic.Models.Workflows.DMPWorkflow _:
                        return await dmpEntities.Workflows.GetWorkflowByIdAsync(viewModel.Model.Id);

                    case BusinessLogic.Models.Worksteps.DMPWorkstep _:
                        return await dmpEntities.Worksteps.GetWorkstepByIdAsync(viewModel.Model.Id);

                    case BusinessLogic.Models.Datasets.DMPDataset _:
                        return await dmpEntities.Datasets.GetDatasetByIdAsync(viewModel.Model.Id);

                    // Any other model type, or a null model, yields null without calling the
                    // service.
                    default:
                        return null;
                }
            }
        }
    }
}
