/*
 * Runs one manual interrupt step around an injected manual interrupt task. It notifies the derived
 * class, configures the task from the microscope settings stored for its acquisition preset, and
 * then executes the task. While the task runs, each image it reports is forwarded to the derived
 * class through OnNewImageAvailable. Derived classes choose the preset, the defocus value, and
 * what the preparation and finalize notifications do.
 */
using Applications.SciencesAppsShared.Sequencer.Core;
using Applications.Tomography.BusinessLogic;
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;

namespace Applications.Tomography.Tasks.Manual
{
    public abstract class ManualInterruptActivityBase : ITask
    {
        protected ITomoActivityData TomoActivityData { get; }
        protected IPresetModeManager PresetModeManager { get; }
        protected IManualInterruptTask ManualInterruptTask { get; }
        protected string TaskDescription { get; }

        /// <summary>
        /// This preset's stored settings supply the acquisition and optics settings. Derived
        /// constructors set it, and PrepareTask reads it only when Execute runs, so a later change
        /// affects the next run.
        /// </summary>
        public CommonPresetEnum AcquisitionPreset { get; set; }

        protected ManualInterruptActivityBase(ITomoActivityData tomoActivityData,
                                              IManualInterruptTask manualInterruptTask,
                                              IPresetModeManager presetManager,
                                              string taskDescription)
        {
            TomoActivityData = tomoActivityData;
            ManualInterruptTask = manualInterruptTask;
            PresetModeManager = presetManager;
            TaskDescription = taskDescription;
        }

        protected abstract double GetDefocusValue();
        
        protected abstract void OnNewImageAvailable(CommunicateImageEventArgs eventData);

        protected abstract void TriggerPreparationEvent();

        protected abstract void TriggerFinalizedEvent();

        /// <summary>
        /// The order is fixed: preparation notification first, then task setup and subscription,
        /// then the run itself.
        /// </summary>
        public void Execute()
        {
            try
            {
                TriggerPreparationEvent();

                PrepareTask();

                ManualInterruptTask.Execute();
            }
            finally
            {
                // Runs even when preparation or the task throws, so the image handler is detached
                // and the finalize notification always follows the preparation one.
                ManualInterruptTask.NewImageAvailable -= OnNewImageAvailable;

                TriggerFinalizedEvent();
            }
        }

        /// <summary>
        /// The subscription is made before the settings lookup, so if the lookup fails, Execute's
        /// finally block still has a handler to remove.
        /// </summary>
        private void PrepareTask()
        {
            ManualInterruptTask.NewImageAvailable += OnNewImageAvailable;

            var presetName = PresetModeManager.GetPresetName(AcquisitionPreset);
            MicroscopeSettings optimalSettings = TomoActivityData.TomoSequencerSettings.MicroscopeSettingsService.GetSettingsForPreset(presetName);

            ManualInterruptTask.AcquisitionSettings = optimalSettings.Acquisition;
            ManualInterruptTask.OpticsSettings = optimalSettings.Optics;
            ManualInterruptTask.TaskDescription = TaskDescription;
            // GetDefocusValue is called last, after the preset settings have already been applied
            // to the task.
            ManualInterruptTask.Defocus = GetDefocusValue();
        }

        /// <summary>
        /// Adapts the event signature to the abstract overload and discards the sender.
        /// </summary>
        private void OnNewImageAvailable(object sender, CommunicateImageEventArgs e)
        {
            OnNewImageAvailable(e);            
        }
    }
}
