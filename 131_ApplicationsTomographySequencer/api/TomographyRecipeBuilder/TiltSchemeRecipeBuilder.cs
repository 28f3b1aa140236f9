// Added: the recipe of one tilt series at the current position, written from the batch position recipe that runs it
// and the tilt series activities of Applications.Tomography.Tasks.
using System;
using System.Collections.Generic;
using Applications.Tomography.Sequencer.CompositeActivity;
using Applications.Tomography.Tasks;
using Applications.Tomography.Tasks.AcquireImage;
using Applications.Tomography.Tasks.Mdoc;
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Sequencer.TomographyRecipeBuilder
{
    /// <summary>
    /// Steps from the first step of the tilt scheme through the angles of each branch: the stage
    /// tilts to the angle of the step,
    /// an image of the position is acquired there, saved to the output folder, and its metadata join the series' mdoc file,
    /// which is written at the end; the series then ends succeeded, or failed when a step fails.
    /// </summary>
    public class TiltSchemeRecipeBuilder : IRecipeBuilder
    {
        private readonly ITomoActivityData _activityData;
        private readonly ITomoActivityServices _activityServices;
        private readonly IRecipeLibrary _recipeLibrary;

        public TiltSchemeRecipeBuilder(ITomoActivityData activityData, ITomoActivityServices activityServices, IRecipeLibrary recipeLibrary)
        {
            _activityData = activityData ?? throw new ArgumentNullException(nameof(activityData));
            _activityServices = activityServices ?? throw new ArgumentNullException(nameof(activityServices));
            _recipeLibrary = recipeLibrary ?? throw new ArgumentNullException(nameof(recipeLibrary));
        }

        public ITask BuildRecipe()
        {
            var tiltScheme = _activityData.TiltSchemeParameters;
            var steps = new List<ITask>
            {
                _recipeLibrary.CreateActivity<InitializeLastTiltDataActivityBuilder, InitializeLastTiltDataActivity>(activity =>
                {
                    activity.LastTiltDataType = LastTiltDataType.SinglePosition;
                    activity.PositionName = _activityData.OutputParameters.OutputFileName;
                }),
                _recipeLibrary.CreateActivity<ResetExecutionStepActivityBuilder>()
            };
            var numberOfTilts = tiltScheme.TotalNumberOfTilts;
            for (var tiltId = 0; tiltId < numberOfTilts; tiltId++)
            {
                var id = tiltId;
                steps.Add(_recipeLibrary.CreateActionActivity(() =>
                {
                    var step = tiltScheme.CurrentExecutionStep;
                    tiltScheme.CurrentTiltAngle = tiltScheme.TiltSchemeAngles[step.Branch][step.TiltStep];
                    tiltScheme.CurrentTiltId = id;
                }));
                steps.Add(_recipeLibrary.CreateActivity<TiltStageActivityBuilder>());
                steps.AddRange(CreateTiltImageSteps());
                steps.Add(_recipeLibrary.CreateActivity<UpdateExecutionStepActivityBuilder>());
            }
            steps.AddRange(CreateTiltSeriesEndSteps());
            steps.Add(_recipeLibrary.CreateUpdateBatchPositionRecipeExecutionStatusActivity(BatchPositionRecipeExecutionStatus.BatchPositionTiltSeriesSucceeded));

            return _recipeLibrary.CreateSequence(steps)
                .WithOnExceptionExcluding<Exception, TaskStoppedException>(() =>
                    _recipeLibrary.SetBatchPositionRecipeExecutionStatus(BatchPositionRecipeExecutionStatus.BatchPositionTiltSeriesFailed))
                .WithDebugTitle("Tilt series");
        }

        /// <summary>The image of one tilt step.</summary>
        private IEnumerable<ITask> CreateTiltImageSteps()
        {
            return new List<ITask>
            {
                _recipeLibrary.CreateActivity<AcquireTiltImageActivityBuilder>(),
                _recipeLibrary.CreateActivity<SaveImageActivityBuilder>(),
                _recipeLibrary.CreateActivity<ConvertMetadataActivityBuilder>()
            };
        }

        /// <summary>The files of the series once all its images are taken.</summary>
        private IEnumerable<ITask> CreateTiltSeriesEndSteps()
        {
            return new List<ITask> { _recipeLibrary.CreateActivity<WriteMdocActivityBuilder>() };
        }
    }
}
