/*
 * Specializes the manual interrupt activity for TEM manual focus. It uses the Focus preset, takes
 * the defocus from that preset's stored optics settings, stores acquired images in the shared
 * manual focus data, and notifies that data before and after the run.
 */
using System.ComponentModel;
using Applications.SciencesAppsShared.Sequencer.Core;
using Applications.Tomography.BusinessLogic;
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.Manual
{
    [Description("Manual Focus")]
    public class ManualTemFocusActivity : ManualInterruptActivityBase
    {
        public ManualTemFocusActivity(ITomoActivityData tomoActivityData, IManualInterruptTask manualInterruptTask, IPresetModeManager presetManager) :
            base(tomoActivityData, manualInterruptTask, presetManager, Resources.ManualFocusImageName)
        {
            // Uses the Focus preset, so acquisition settings and defocus both come from that preset.
            AcquisitionPreset = CommonPresetEnum.Focus;
        }

        /// <summary>
        /// Repeats the preset lookup that PrepareTask has just made and returns only the optics
        /// defocus. Because it reads AcquisitionPreset, the defocus follows the preset if the
        /// preset is changed.
        /// </summary>
        protected override double GetDefocusValue()
        {
            var presetName = PresetModeManager.GetPresetName(AcquisitionPreset);
            MicroscopeSettings optimalSettings = TomoActivityData.TomoSequencerSettings.MicroscopeSettingsService.GetSettingsForPreset(presetName);
            return optimalSettings.Optics.Defocus;
        }

        protected override void OnNewImageAvailable(CommunicateImageEventArgs eventData)
        {
            // Writes to the same manual focus image data as the STEM activity, so both modes fill
            // one shared image.
            TomoActivityData.ManualInterrupts.ManualFocusData.ImageData.SetData(eventData.Image, eventData.Description);
        }

        /// <summary>
        /// The cast throws InvalidCastException if ManualFocusData does not implement
        /// IPrepareNotify; the finalize cast behaves the same way.
        /// </summary>
        protected override void TriggerPreparationEvent()
        {
            ((IPrepareNotify)TomoActivityData.ManualInterrupts.ManualFocusData).PrepareForActivity();
        }

        protected override void TriggerFinalizedEvent()
        {
            ((IFinalizedNotify)TomoActivityData.ManualInterrupts.ManualFocusData).ActivityFinalized();
        }
    }
}
