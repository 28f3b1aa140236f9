namespace Applications.Tomography.Tasks
{
    using System;
    using Applications.SciencesAppsShared.Sequencer.Core;
    using Applications.Tomography.BusinessLogic;
    using Applications.Tomography.Tasks.Data;
    using Rendario.Applications.Common.Services;
    using Rendario.Applications.AutoFunctions.BusinessLogic.Tasks;
    using Rendario.Applications.Common.Tasks;

    /// <summary>
    ///     Adapts the test task with activity data and services.
    /// </summary>
    public class DriftStabilisationActivity : ITask
    {
        /// <summary>
        /// Shared data the activity writes into; the intermediate drift image is prepared before
        /// the run and finalized after it.
        /// </summary>
        private readonly ITomoActivityData _activityData;

        private readonly IStatusUpdateService _statusUpdateService;

        private readonly WaitForDriftStabilizationTask _driftStabilizationTask;

        private readonly IPresetModeManager _presetModeManager;

        /// <summary>
        ///     Initializes a new instance of the <see cref="DriftStabilisationActivity" /> class.
        /// </summary>
        /// <param name="activityData">The activity data.</param>
        /// <param name="statusUpdateService">The service to display detailed status and update messages.</param>
        /// <param name="driftStabilizationTask">The task that monitors the drift stabilization
        /// and provides measurement images.</param>
        /// <param name="presetManager">The preset manager.</param>
        public DriftStabilisationActivity(ITomoActivityData activityData, IStatusUpdateService statusUpdateService, WaitForDriftStabilizationTask driftStabilizationTask, IPresetModeManager presetManager)
        {
            _activityData = activityData;
            _statusUpdateService = statusUpdateService;
            _driftStabilizationTask = driftStabilizationTask;
            _presetModeManager = presetManager;
        }

        /// <summary>
        ///     Executes the job using the data of this activity.
        /// </summary>
        public void Execute()
        {
            // Only TaskFailedException is caught and turned into a status message, so the activity
            // returns normally after a failed stabilization. Any other exception still propagates
            // once the finally block has run.
            try
            {
                PrepareTask();
                _driftStabilizationTask.Execute();
            }
            catch (TaskFailedException exception)
            {
                _statusUpdateService.ReportMessage("Drift stabilization failed: " + exception.Message);
            }
            finally
            {
                // Runs on every path, so the handler added in PrepareTask is always removed and
                // the intermediate image is always finalized, even when preparation throws
                // partway.
                FinalizeTask();
            }
        }

        /// <summary>
        ///     Finalizes the task.
        /// </summary>
        private void FinalizeTask()
        {
            _activityData.DriftStabilizationIntermediateImage.ActivityFinalized();
            _driftStabilizationTask.NewImageAvailable -= NewImageAvailable;
        }

        /// <summary>
        ///     Prepares the task with the data of this activity.
        /// </summary>
        private void PrepareTask()
        {
            _activityData.DriftStabilizationIntermediateImage.PrepareForActivity();

            // The handler must be attached before Execute so that images raised during
            // stabilization reach the activity data. It is detached in FinalizeTask, so repeated
            // runs never stack handlers.
            _driftStabilizationTask.NewImageAvailable += NewImageAvailable;

            var presetName = _presetModeManager.GetPresetName(CommonPresetEnum.DriftStabilisationPresetName);
            var microscopeSetting = _activityData.TomoSequencerSettings.MicroscopeSettingsService.GetSettingsForPreset(presetName);
            _driftStabilizationTask.AcquisitionSettings = microscopeSetting.Acquisition;
            _driftStabilizationTask.OpticsSettings = microscopeSetting.Optics;
            // The drift threshold and timeout are read from the current auto-function parameters
            // on each run, so changes made between runs take effect.
            _driftStabilizationTask.MaxRemainingDrift = _activityData.TomoSequencerSettings.AutoFunctionParameters.CurrentValue.DriftStabilization.Threshold;
            _driftStabilizationTask.TimeOut = _activityData.TomoSequencerSettings.AutoFunctionParameters.CurrentValue.DriftStabilization.Timeout;
            // The settings group path must match the one passed to WaitForDriftStabilizationTask
            // in the builder.
            _driftStabilizationTask.MeasureShiftSettings = _activityData.TomoSequencerSettings.MeasureShiftSettingsCalculator.GetMeasureShiftSettings(CommonPresetEnum.DriftStabilisationPresetName,
                "AutoFunctionSettingsGroup/AutoFocusSettings");
        }

        /// <summary>
        ///     Event of new image available.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">Image arguments.</param>
        private void NewImageAvailable(object sender, CommunicateImageEventArgs e)
        {
            // Only the "LeftImage" and "MiddleImage" descriptions are renamed. Any other
            // description is stored unchanged. A null Description throws here.
            if (e.Description.Equals("LeftImage"))
            {
                e.Description = "Drift Stabilization ReferenceImage";
            }
            else if (e.Description.Equals("MiddleImage"))
            {
                e.Description = "Drift Stabilization TrackingImage";
            }

            _activityData.DriftStabilizationIntermediateImage.ImageData.SetData(e.Image, e.Description);
        }
    }
}
