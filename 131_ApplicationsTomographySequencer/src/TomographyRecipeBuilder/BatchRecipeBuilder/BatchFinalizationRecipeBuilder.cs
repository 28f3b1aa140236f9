/*
 * Builds the task run when a batch ends: one finalization sequence that first marks execution as
 * stopping and returns the optics to the search preset. It then runs the move, restore, valve,
 * emission and defocus activities in the listed order, followed by two optional steps, and last
 * marks execution as stopped. The recipe library supplies every task and is handed back to the
 * lambda that assembles the array.
 */
using System;
using Applications.SciencesAppsShared.Sequencer.Core;
using Applications.Tomography.BusinessLogic;
using Applications.Tomography.Sequencer.CompositeActivity;
using Applications.Tomography.Sequencer.Utils;
using Applications.Tomography.Tasks;
using Applications.Tomography.Tasks.Restore;
using Applications.Tomography.Tasks.SendNotificationEmail;
using Applications.Tomography.Tasks.TemplateAreas;
using Applications.Tomography.Tasks.TimeAnalysis;
using Applications.Tomography.Utilities;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Sequencer.TomographyRecipeBuilder.BatchRecipeBuilder
{
    public class BatchFinalizationRecipeBuilder : IRecipeBuilder
    {
        private readonly IRecipeLibrary _recipeLibrary;

        public BatchFinalizationRecipeBuilder(IRecipeLibrary recipeLibrary)
        {
            // A null library is rejected here, so BuildRecipe can use it without further checks.
            _recipeLibrary = recipeLibrary ?? throw new ArgumentNullException(nameof(recipeLibrary));
        }

        public ITask BuildRecipe()
        {
            return _recipeLibrary.CreateFinalizationSequence(recipeLibrary => new []
                {
                    recipeLibrary.CreateExecutionStatusChangerActivity(ExecutionStatus.Stopping),
                    recipeLibrary.CreateSetOpticsActivity(CommonPresetEnum.SearchPreset),
                    recipeLibrary.CreateActivity<MoveToCentralTemplateAreaActivityBuilder>(),
                    recipeLibrary.CreateActivity<RestoreTrackingSearchSettingsActivityBuilder>(),
                    recipeLibrary.CreateActivity<CloseColumnValvesActivityBuilder>(),
                    recipeLibrary.CreateActivity<SwitchOffEmissionActivityBuilder>(),
                    recipeLibrary.CreateActivity<RestoreBatchExposureDefocusActivityBuilder>(),
                    recipeLibrary.CreateConditionalSequence(
                            () => recipeLibrary.ActivityData.SessionParameters.SendEmailNotification)
                        .WithBody(recipeLibrary.CreateActivity<SendNotificationEmailActivityBuilder>),
                    recipeLibrary.CreateConditionalSequence(recipeLibrary.ActivityServices.ConfigHelper.ShouldCollectActivityStatistics())
                        .WithBody(recipeLibrary.CreateActivity<SaveRecipeStatisticsActivityBuilder>),
                    recipeLibrary.CreateExecutionStatusChangerActivity(ExecutionStatus.Stopped)
                })
                .WithDebugTitle("Batch finalization recipe");
        }
    }
}
