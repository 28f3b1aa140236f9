namespace Applications.Tomography.Tasks
{
    using Applications.Tomography.BusinessLogic;
    using Applications.Tomography.Datamodel;
    using Rendario.Applications.AutoFunctions.BusinessLogic.Tasks;
    using Rendario.Applications.Common.Tasks;

    /// <summary>
    ///     Creates activities with image parameters, acquire test image task,
    ///     and WaitForDriftStabilization task data and services.
    /// </summary>
    public class DriftStabilisationActivityBuilder : ActivityBuilderBase
    {
        /// <summary>
        ///     Builds the task that queues commands and waits
        ///     for the drift to stabilise.
        /// </summary>
        /// <returns>The wait for drift stabilisation task.</returns>
        public override ITask BuildTask()
        {
            // The settings group path here must stay equal to the one used for
            // MeasureShiftSettings in DriftStabilisationActivity.PrepareTask.
            return new WaitForDriftStabilizationTask("AutoFunctionSettingsGroup/AutoFocusSettings",
                TomoActivityServices.AcquireTestImageService,
                TomoActivityServices.AcquireImageTaskFactory);
        }

        /// <summary>
        ///     Builds the activity that configures and executes the base task.
        /// </summary>
        /// <param name="task">The base task to execute.</param>
        /// <returns>The activity for the task.</returns>
        public override ITask BuildActivity(ITask task)
        {
            // The "as" cast yields null when the task is not a WaitForDriftStabilizationTask. The
            // activity would then fail on first use, not at this point.
            return new DriftStabilisationActivity(TomoActivityData,
                TomoActivityServices.StatusUpdateService,
                task as WaitForDriftStabilizationTask,
                TomoActivityServices.PresetManager);
        }
    }
}
