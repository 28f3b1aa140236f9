/*
 * Builds the recipe for one batch position, and building it changes state. BuildRecipe first
 * advances the batch run counter and resets the tilt scheme to its initial step. For a position
 * that will be acquired, it also raises the tilt series and started-position counts, and only then
 * assembles the task tree. That tree is an empty preparation step and a core step that reports the
 * run and status, then branches on ShouldAcquirePosition. One branch prepares and acquires the
 * position through the tilt scheme recipe, the other marks it as skipping. A finally step clears
 * the can-stop-after-position flag and updates the batch positions file.
 */
using System;
using System.Collections.Generic;
using Applications.SciencesAppsShared.Sequencer.Core;
using Applications.Tomography.BusinessLogic.LowDoseBusinessLogic;
using Applications.Tomography.Datamodel;
using Applications.Tomography.Sequencer.CompositeActivity;
using Applications.Tomography.Sequencer.Utils;
using Applications.Tomography.Tasks;
using Applications.Tomography.Tasks.AutoTracking;
using Applications.Tomography.Tasks.CFEG;
using Applications.Tomography.Tasks.Data;
using Applications.Tomography.Tasks.SampleSelection;
using Applications.Tomography.Tasks.TemplateAreas;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Sequencer.TomographyRecipeBuilder.BatchRecipeBuilder
{
    public partial class BatchPositionRecipeBuilder : IRecipeBuilder
    {
        /// <summary>
        /// Supplies the tilt scheme builder whose recipe forms the acquisition step.
        /// </summary>
        private readonly IRecipeBuilderFactory _recipeBuilderFactory;

        protected ITomoActivityData ActivityData { get; }
        protected ITomoActivityServices ActivityServices { get; }
        protected IRecipeLibrary RecipeLibrary { get; }

        public BatchPositionRecipeBuilder(ITomoActivityData activityData, ITomoActivityServices activityServices, IRecipeLibrary recipeLibrary,
            IRecipeBuilderFactory recipeBuilderFactory)
        {
            ActivityData = activityData ?? throw new ArgumentNullException(nameof(activityData));
            ActivityServices = activityServices ?? throw new ArgumentNullException(nameof(activityServices));
            RecipeLibrary = recipeLibrary ?? throw new ArgumentNullException(nameof(recipeLibrary));
            _recipeBuilderFactory = recipeBuilderFactory ?? throw new ArgumentNullException(nameof(recipeBuilderFactory));
        }

        public ITask BuildRecipe()
        {
            // This runs before any task is created, so the counters it changes already hold their
            // new values when the tasks are built. Each call to BuildRecipe advances the batch run
            // once more.
            UpdateCurrentBatchRun();

            return RecipeLibrary.CreateSequence(new List<ITask>
                {
                    CreatePreparationStep(),
                    CreateCoreStep()
                })
                .WithOnException<TaskStoppedException>(RecipeLibrary.OnTaskStoppedExceptionPreventColumnAndEmissionChanges)
                .WithFinally(CreateFinalizationStep())
                .WithDebugTitle("Batch position recipe");
        }

        private ITask CreatePreparationStep()
        {
            // Preparation contributes only an empty activity, which keeps the preparation and core
            // shape of the position recipe.
            return RecipeLibrary.CreateEmptyActivity();
        }

        private ITask CreateCoreStep()
        {
            // ShouldAcquirePosition is passed as a method group, so the branch holds the predicate
            // itself. UpdateCurrentBatchRun also calls it at build time, and the two results agree
            // as long as the position status and manual selection do not change in between. In the
            // true branch, the can-stop flag is set to true before preparation starts, and
            // CreateFinalizationStep sets it back to false. Because that list comes from a lambda,
            // CreateAcquirePosition and its tilt scheme build run whenever the branch invokes the
            // lambda.
            return RecipeLibrary.CreateSequence((new List<ITask>
                {
                    RecipeLibrary.CreateActivity<ReportCurrentBatchRunActivityBuilder>(),
                    RecipeLibrary.CreateActivity<ReportCurrentBatchPositionStatusActivityBuilder>(),
                    RecipeLibrary
                        .CreateConditionalBranchSequence(ShouldAcquirePosition)
                        .WhenTrue(() => new List<ITask>
                        {
                            RecipeLibrary.CreateActionActivity(() => RecipeLibrary.UpdateCanStopAfterPosition(true)),
                            CreatePreparePosition(),
                            CreateAcquirePosition()
                        })
                        .WhenFalse(BuildBatchPositionSkipStep)
                }));
        }

        private ITask CreatePreparePosition()
        {
            // The multigrid flag is read while this list is built, so the sample check is either
            // part of the sequence or absent for this recipe. The remaining steps run in the
            // listed order, ending with refinement. Any exception other than TaskStoppedException
            // sets the position status to PreparationFailed.
            return RecipeLibrary.CreateSequence(
                    new List<ITask>
                    {
                        RecipeLibrary.CreateConditionalSequence(ActivityData.SessionParameters.IsMultigridSession)
                            .WithBody(RecipeLibrary.CreateActivity<EnsureSampleForBatchPositionActivityBuilder>),
                        RecipeLibrary.CreateActivity<CheckMicroscopeOperationalActivityBuilder>(),
                        RecipeLibrary.CreateActivity<SetOutputFileNameForTheCurrentPositionActivityBuilder>(),
                        RecipeLibrary.CreateActivity<SetBatchPositionDefocusInExposurePresetActivityBuilder>(),
                        RecipeLibrary.CreateActivity<RetrieveBatchSearchImageFromDiskActivityBuilder>(),
                        RecipeLibrary.CreateActivity<CfegFlashingActivityBuilder>(),
                        RecipeLibrary.CreateActivity<RevisitBatchPositionActivityBuilder>(),
                        RecipeLibrary.CreateActivity<LoadPositionDataFromBatchPositionActivityBuilder>(),
                        CreateRefinePosition()
                    })
                .WithOnExceptionExcluding<Exception, TaskStoppedException>(() =>
                    RecipeLibrary.SetBatchPositionRecipeExecutionStatus(BatchPositionRecipeExecutionStatus.PreparationFailed))
                .WithDebugTitle("Batch position preparation");
        }

        private ITask CreateAcquirePosition()
        {
            // Every call requests a new tilt scheme builder and builds its recipe, which is the
            // only task in the sequence. A failure other than TaskStoppedException marks the
            // position AcquisitionFailed.
            var tiltSchemeBuilder = _recipeBuilderFactory.CreateBuilder(TomoRecipeBuilderType.TiltScheme);
            
            return RecipeLibrary.CreateSequence(new[] {tiltSchemeBuilder.BuildRecipe()})
                .WithOnExceptionExcluding<Exception, TaskStoppedException>(() =>
                    RecipeLibrary.SetBatchPositionRecipeExecutionStatus(BatchPositionRecipeExecutionStatus.AcquisitionFailed))
                .WithDebugTitle("Batch position core step");
        }

        private ITask CreateFinalizationStep()
        {
            // Resets the can-stop flag that the core step set to true before preparation, then
            // runs the batch positions file update.
            return RecipeLibrary.CreateFinalizationSequence(recipeLibrary => new List<ITask>
                {
                    recipeLibrary.CreateActionActivity(() => recipeLibrary.UpdateCanStopAfterPosition(false)),
                    recipeLibrary.CreateActivity<UpdateBatchPositionsFileAfterBatchPositionTiltSeriesActivityBuilder>()
                })
                .WithDebugTitle("Batch position finalization");
        }

        private ITask BuildBatchPositionSkipStep()
        {
            // A skipped position only gets the Skipping status update; no preparation or
            // acquisition task is built for it.
            return RecipeLibrary.CreateUpdateBatchPositionRecipeExecutionStatusActivity(BatchPositionRecipeExecutionStatus.Skipping);
        }

        private bool ShouldAcquirePosition()
        {
            // Locked always blocks acquisition, and Skipped blocks it unless the position was
            // selected manually; every other status allows it. For example, Skipped with a manual
            // selection returns true, while Locked with one returns false.
            var batchPositionStatus = ActivityData.BatchParameters.CurrentBatchPosition.Status;
            var selectedManually = ActivityData.BatchParameters.HasPositionSelectedManually;
            if (batchPositionStatus == BatchPositionStatus.Locked)
                return false;
            if (batchPositionStatus == BatchPositionStatus.Skipped && !selectedManually)
                return false;
            return true;
        }

        private void UpdateCurrentBatchRun()
        {
            // The tilt scheme restarts at its initial execution step for every position, acquired
            // or skipped.
            ActivityData.TiltSchemeParameters.CurrentExecutionStep = ExecutionStep.InitialExecutionStep;
            // The run counter is advanced through SetCurrentBatchRun and then read back. When it
            // reads 0, as when it held -1 before, ExecutedTiltSeries is reset to -1, so the
            // increment below makes the first acquired position's tilt series 0.
            ActivityData.BatchParameters.SetCurrentBatchRun(ActivityData.BatchParameters.CurrentBatchRun + 1);
            if (ActivityData.BatchParameters.CurrentBatchRun == 0)
                ActivityData.TiltSchemeParameters.ExecutedTiltSeries = -1;

            if (ShouldAcquirePosition())
            {
                // Both counts grow only for positions that will be acquired. The started-position
                // count is pre-incremented, so the event receives the new total, for example 3
                // after the third started position.
                ActivityData.TiltSchemeParameters.ExecutedTiltSeries++;

                ActivityServices.HealthMonitorTomographyEvents.RaiseTiltSeriesNumberOfPositionsChanged(
                    ++ActivityData.BatchParameters.NumberOfStartedPosition);
            }

            // The batch run is updated with the A stage coordinate of the current position,
            // whether or not that position is acquired.
            ActivityData.TiltSchemeParameters.UpdateBatchRun(ActivityData.BatchParameters.CurrentBatchPosition.StagePosition.A);
        }
    }
}
