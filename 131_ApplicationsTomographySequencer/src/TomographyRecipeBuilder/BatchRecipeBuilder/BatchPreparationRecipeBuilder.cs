/*
 * Builds the preparation recipe for a batch, in this order: a general preparation step, phase
 * plate checks when the phase plate is used, an auto zero loss check, a dose symmetric angle check
 * under two run conditions, and a backup of the batch exposure defocus. Any failure other than a
 * stopped task is logged together with its exception and reported through the status service as a
 * tilt series error message.
 */
using System;
using System.Collections.Generic;
using Applications.SciencesAppsShared.Sequencer.Core;
using Applications.Tomography.Sequencer.CompositeActivity;
using Applications.Tomography.Sequencer.Utils;
using Applications.Tomography.Tasks;
using Applications.Tomography.Tasks.BackUp;
using Applications.Tomography.Tasks.CheckAndNotify;
using Applications.Tomography.Tasks.Data;
using Applications.Tomography.Tasks.PhasePlate;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Sequencer.TomographyRecipeBuilder.BatchRecipeBuilder
{
    public class BatchPreparationRecipeBuilder : IRecipeBuilder
    {
        private readonly ITomoActivityServices _activityServices;
        private readonly ITomoActivityData _tomoActivityData;
        private readonly IRecipeLibrary _recipeLibrary;

        /// <summary>
        /// Defaults to true. It is read when BuildRecipe runs and passed by value to the general
        /// preparation step, so changing it later does not alter a recipe already built.
        /// </summary>
        public bool CheckColumnValves { get; set; } = true;

        public BatchPreparationRecipeBuilder(ITomoActivityServices activityServices, ITomoActivityData tomoActivityData, 
            IRecipeLibrary recipeLibrary)
        {
            _activityServices = activityServices ?? throw new ArgumentNullException(nameof(activityServices));
            _tomoActivityData = tomoActivityData ?? throw new ArgumentNullException(nameof(tomoActivityData));
            _recipeLibrary = recipeLibrary ?? throw new ArgumentNullException(nameof(recipeLibrary));
        }

        public ITask BuildRecipe()
        {
            // One phase plate condition guards two separate conditional sequences, compliance
            // check first and start-up check second. The dose symmetric angle check has two run
            // conditions: the tilt scheme is dose symmetric, and its maximum angles are not set
            // manually. Both conditions are lambdas over the tilt scheme parameters rather than
            // values fixed at build time.
            return _recipeLibrary.CreateSequence(new List<ITask>
                {
                    _recipeLibrary.CreateGeneralRecipePreparationStep(CheckColumnValves),
                    _recipeLibrary.CreateConditionalSequence(_recipeLibrary.ShouldUsePhasePlate)
                        .WithBody(_recipeLibrary.CreateActivity<PhasePlateBatchComplianceCheckActivityBuilder>),
                    _recipeLibrary.CreateConditionalSequence(_recipeLibrary.ShouldUsePhasePlate)
                        .WithBody(_recipeLibrary.CreateActivity<PhasePlateStartUpCheckActivityBuilder>),                    
                    _recipeLibrary.CreateActivity<AutoZeroLossStartUpCheckActivityBuilder>(),
                    _recipeLibrary.CreateConditionalSequence()
                        .WithRunCondition(() => _tomoActivityData.TiltSchemeParameters.IsDoseSymmetric)
                        .WithRunCondition(() => !_tomoActivityData.TiltSchemeParameters.ManualMaxAnglesForDoseSymmetric)
                        .WithBody(_recipeLibrary.CreateActivity<CheckBatchPositionsDoseSymmetricAnglesForSpecifiedRangeActivityBuilder>),
                    _recipeLibrary.CreateActivity<BackUpBatchExposureDefocusActivityBuilder>()
                })
                .WithOnExceptionExcluding<Exception, TaskStoppedException>(exception =>
                {
                    // Only exceptions other than TaskStoppedException reach this handler. The full
                    // exception goes to the developer log, while the status service receives only
                    // a fixed resource message.
                    _log.Developer2.Error("BuildRecipe", "Activity failed with exception {0}", exception);
                    _activityServices.StatusUpdateService.ReportMessage(Resources.BatchPreparationRecipeBuilder_TiltSeriesErrorMessage);
                })
                .WithDebugTitle("Batch preparation recipe");
        }

        /// <summary>
        /// Static and readonly, so all builders share this one logger and it is initialized before
        /// first use; placing it after BuildRecipe changes nothing.
        /// </summary>
        private static readonly ILogMessage _log = new LogMessage("Tomography.Sequencer", typeof(BatchPreparationRecipeBuilder));
    }
}
