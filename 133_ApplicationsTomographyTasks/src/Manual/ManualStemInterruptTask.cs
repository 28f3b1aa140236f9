/*
 * Acquires STEM images for a manual interrupt. Each acquisition copies the caller-set acquisition
 * and optics settings, plus the session's dynamic focus parameters, into the dynamic focus
 * acquisition task, runs it, and publishes its image through the base event.
 */
using Applications.Tomography.Tasks.AcquireImage;
using Applications.Tomography.Tasks.Data;
using Applications.Tomography.Tasks.Util;
using Rendario.Applications.Common.Omp.Interface.HelperClasses;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.Manual
{
    public class ManualStemInterruptTask : ManualInterruptTaskBase
    {
        private readonly IAcquireStemImageWithDynamicFocusTask _acquireStemImageTask;
        private readonly ITomoActivityData _tomoActivityData;

        public ManualStemInterruptTask(IAcquireStemImageWithDynamicFocusTask acquireStemImageTask, IManualInterruptEvent manualInterruptEvent, IShouldBePausedTask shouldBePausedTask, ITomoActivityData tomoActivityData) : base(manualInterruptEvent, shouldBePausedTask)
        {
            _acquireStemImageTask = acquireStemImageTask;
            _tomoActivityData = tomoActivityData;
        }

        /// <summary>
        /// Runs for the first image and again for each user request during the pause, so the
        /// settings are reapplied every time with their values at that moment.
        /// </summary>
        protected override void AcquireImage()
        {
            PrepareAcquisitionSettings();
            _acquireStemImageTask.Execute();
            TriggerNewImageAvailable(_acquireStemImageTask.Image);
        }

        private void PrepareAcquisitionSettings()
        {
            // AcquisitionSettings must be set before Execute, because it is dereferenced here
            // without a null check.
            _acquireStemImageTask.ScanningDetector = AcquisitionSettings.ScanningDetector;
            _acquireStemImageTask.RasterScanParams = Conversions.ToRasterScanParams(AcquisitionSettings.ScanSettings);
            // Fixed at one for every acquisition, whatever the preset says.
            _acquireStemImageTask.IntegrationCount = 1;
            _acquireStemImageTask.AcquisitionDescription = TaskDescription;

            _acquireStemImageTask.UseDynamicFocus = _tomoActivityData.DynamicFocusParameters.UseDynamicFocus;
            _acquireStemImageTask.DynamicFocusAcquisition = AcquisitionSettings;
            _acquireStemImageTask.DynamicFocusOptics = OpticsSettings;
            // The factor is computed by the session's dynamic focus parameters from the optics
            // settings of the current preset.
            _acquireStemImageTask.DynamicFocusFactor = _tomoActivityData.DynamicFocusParameters.GetDynamicFocusFactor(OpticsSettings);
        }
    }
}
