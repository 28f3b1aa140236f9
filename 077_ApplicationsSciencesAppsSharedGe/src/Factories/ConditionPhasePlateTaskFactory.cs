/*
 * Builds a ConditionPhasePlateTask around a newly created acquire-image task. Its acquisition and
 * optics settings are taken from a preset: Ctf when the configuration lists it, otherwise Thon
 * Ring. If the chosen preset returns no settings, the microscope's current preset is used instead.
 * The conditioning time comes from the phase plate configuration. PresetNameToReport records which
 * choice the most recent call made, so it is meaningful only after CreateConditionPhasePlateTask
 * and is overwritten by each later call.
 */
namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Factories
{
    using System;
    using System.Linq;
    using Applications.SciencesAppsShared.Types;
    using Applications.SciencesAppsShared.Types.MicroscopeConfig;
    using Rendario.Applications.Common.Services;
    using Rendario.Applications.Common.Tasks;
    using Rendario.SharedObjects;
    using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models;

    /// <summary>
    /// <see cref="ConditionPhasePlateTask"/> instance factory <see cref="IConditionPhasePlateTaskFactory"/> implementation.
    /// </summary>
    public class ConditionPhasePlateTaskFactory : IConditionPhasePlateTaskFactory
    {
        /// <summary>Service to execute microscope task.</summary>
        private readonly ITaskExecutionService taskExecutionService;

        /// <summary>Service to access microscope information.</summary>
        private readonly IMicroscopeService microscopeService;
        private readonly IAcquireImageTaskFactory acquireImageTaskFactory;

        #region Parameters values

        /// <summary>
        /// Reported when the fallback to the current preset is taken. The task's
        /// AcquisitionDescription still receives the real current preset name.
        /// </summary>
        private const string CurrentPresetName = "current";
        private const string ThonRingPreset = "Thon Ring";
        private const string CtfPreset = "Ctf";

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ConditionPhasePlateTaskFactory"/> class.
        /// </summary>
        /// <param name="taskExecutionService">The task execution service.</param>
        /// <param name="microscopeService">The microscope service for getting information about the microscope.</param>
        /// <param name="acquireImageTaskFactory">The parent AcquireImage task factory</param>
        public ConditionPhasePlateTaskFactory(
            ITaskExecutionService taskExecutionService,
            IMicroscopeService microscopeService,
            IAcquireImageTaskFactory acquireImageTaskFactory)
        {
            this.taskExecutionService = taskExecutionService ?? throw new ArgumentNullException(nameof(taskExecutionService));
            this.microscopeService = microscopeService ?? throw new ArgumentNullException(nameof(microscopeService));
            this.acquireImageTaskFactory = acquireImageTaskFactory ?? throw new ArgumentNullException(nameof(acquireImageTaskFactory));
        }

        /// <inheritdoc />
        public string PresetNameToReport { get; private set; }

        /// <inheritdoc />
        public ConditionPhasePlateTask CreateConditionPhasePlateTask(IPhasePlateConfigRepository phasePlateConfigRepository, IMicroscopeConfigRepository microscopeConfigRepository, string taskName)
        {
            var acquireImageTask = acquireImageTaskFactory.CreateAcquireImageTask();
            // Only an available preset key equal to "Ctf" selects it; any other set of presets,
            // even one without Thon Ring, selects Thon Ring here.
            var presetToUse = IsCtfPresetAvailable(microscopeConfigRepository) ? CtfPreset : ThonRingPreset;

            Optics optics;
            var microscopeSetting = microscopeConfigRepository.GetSettingsForPreset(presetToUse);

            // When GetSettingsForPreset returns null for the chosen name, the else branch switches
            // to the current preset.
            if (microscopeSetting != null)
            {
                acquireImageTask.AcquisitionDescription = presetToUse;
                acquireImageTask.AcquisitionSettings = microscopeSetting.Acquisition;
                optics = microscopeSetting.Optics;
                PresetNameToReport = presetToUse;
            }
            else
            {
                // The settings returned for the current preset are dereferenced without a check,
                // so this path requires the current preset to have settings.
                var currentPresetSettings = microscopeConfigRepository.GetSettingsForPreset(microscopeConfigRepository.GetCurrentPreset());
                acquireImageTask.AcquisitionDescription = microscopeConfigRepository.GetCurrentPreset();
                acquireImageTask.AcquisitionSettings = currentPresetSettings.Acquisition;
                optics = currentPresetSettings.Optics;
                PresetNameToReport = CurrentPresetName;
            }

            // Runs after either branch, so every created task carries null storage parameters.
            acquireImageTask.ImageStorageParameters = null;

            // Every task receives the same task execution and microscope services held by the
            // factory. The condition time is read as an int from the phase plate repository on
            // each call, not cached.
            return new ConditionPhasePlateTask(acquireImageTask, taskExecutionService, microscopeService)
            {
                OpticsForConditioning = optics,
                ConditionTimeInSeconds = phasePlateConfigRepository.GetMicroscopeSetting<int>(MicroscopeConfigPropertyKeys.ConditionPhasePlateSettingsActivationTimeInSeconds),
                TaskName = taskName
            };
        }

        /// <summary>
        /// Determines whether the CTF preset is available.
        /// </summary>
        /// <param name="microscopeConfigRepository">The microscope configuration repository.</param>
        /// <returns>True if it is available, false otherwise.</returns>
        private bool IsCtfPresetAvailable(IMicroscopeConfigRepository microscopeConfigRepository)
        {
            // Checks preset keys only, not whether that preset has settings, which is why
            // CreateConditionPhasePlateTask still checks for null settings.
            return microscopeConfigRepository.GetAvailablePresets().Any(x => x.Key.Equals(CtfPreset));
        }
    }
}
