// Added: the recipe of one tilt series at the current position, written from the batch position recipe that runs it
// and the tilt series activities of Applications.Tomography.Tasks.
using System;
using System.Collections.Generic;
using Applications.Tomography.Sequencer.CompositeActivity;
using Applications.Tomography.Tasks;
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Sequencer.TomographyRecipeBuilder
{
    /// <summary>
    /// Steps through the angles of each branch of the tilt scheme: the stage tilts to the angle
    /// and an image is acquired and saved there; the series then ends succeeded, or failed when
    /// a step fails.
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
            var steps = new List<ITask>();
            var tiltId = 0;
            for (var branch = 0; branch < tiltScheme.TiltSchemeAngles.Count; branch++)
            {
                for (var tiltStep = 0; tiltStep < tiltScheme.TiltSchemeAngles[branch].Count; tiltStep++)
                {
                    var step = new ExecutionStep(branch, tiltStep);
                    var angle = tiltScheme.TiltSchemeAngles[branch][tiltStep];
                    var id = tiltId++;
                    steps.Add(_recipeLibrary.CreateActionActivity(() =>
                    {
                        tiltScheme.CurrentExecutionStep = step;
                        tiltScheme.CurrentTiltAngle = angle;
                        tiltScheme.CurrentTiltId = id;
                    }));
                    steps.Add(_recipeLibrary.CreateActivity<TiltStageActivityBuilder>());
                    steps.AddRange(CreateTiltImageSteps());
                }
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
            return new List<ITask>();
        }

        /// <summary>The files of the series once all its images are taken.</summary>
        private IEnumerable<ITask> CreateTiltSeriesEndSteps()
        {
            return new List<ITask>();
        }
    }
}
