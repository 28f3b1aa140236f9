// Added: the base of the image acquisition activities, written from AcquireTemImageActivityBase: an acquisition takes the
// settings of its optics preset from the microscope configuration.
using System;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Applications.Tomography.BusinessLogic;
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.AcquireImage
{
    /// <summary>
    /// Holds the dependencies that image acquisition activities share and turns their optics preset
    /// into microscope settings; each subclass does its own acquisition in Execute and may set a
    /// default preset in its constructor, as AcquireTiltImageActivity sets Exposure.
    /// </summary>
    public abstract class AcquireImageActivityBase : ITask
    {
        protected AcquireImageActivityBase(ITomoActivityData tomoActivityData, IStatusUpdateService statusUpdateService,
            IMicroscopeConfigRepository microscopeConfigRepository, IPresetModeManager presetModeManager)
        {
            TomoActivityData = tomoActivityData ?? throw new ArgumentNullException(nameof(tomoActivityData));
            // The status update service is the only dependency accepted as null; the other three
            // throw ArgumentNullException.
            StatusUpdateService = statusUpdateService;
            MicroscopeConfigRepository = microscopeConfigRepository ?? throw new ArgumentNullException(nameof(microscopeConfigRepository));
            PresetModeManager = presetModeManager ?? throw new ArgumentNullException(nameof(presetModeManager));
        }

        protected ITomoActivityData TomoActivityData { get; }

        protected IStatusUpdateService StatusUpdateService { get; }

        protected IMicroscopeConfigRepository MicroscopeConfigRepository { get; }

        protected IPresetModeManager PresetModeManager { get; }

        /// <summary>The preset whose settings the image is acquired with.</summary>
        public CommonPresetEnum? OpticsPreset { get; set; }

        public abstract void Execute();

        /// <summary>
        /// Resolves the preset to a name through the preset manager, then reads that name's
        /// settings from the repository; with no preset given, it throws InvalidOperationException
        /// before either service is called.
        /// </summary>
        protected MicroscopeSettings GetSettingsForOpticsPreset() =>
            MicroscopeConfigRepository.GetSettingsForPreset(PresetModeManager.GetPresetName(OpticsPreset ?? throw new InvalidOperationException("No optics preset was given.")));
    }
}
