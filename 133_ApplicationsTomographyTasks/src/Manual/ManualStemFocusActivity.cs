/*
 * Specializes the manual interrupt activity for STEM manual focus. It selects the STEM manual
 * focus preset, requests zero defocus, stores each acquired image with its description in the
 * shared manual focus data, and signals that data object before and after the run.
 */
using System.ComponentModel;
using Applications.SciencesAppsShared.Sequencer.Core;
using Applications.Tomography.BusinessLogic;
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.Manual
{
    [Description("Manual Focus")]
    public class ManualStemFocusActivity : ManualInterruptActivityBase
    {
        public ManualStemFocusActivity(ITomoActivityData tomoActivityData, IManualInterruptTask manualInterruptTask, IPresetModeManager presetManager) :
            base(tomoActivityData, manualInterruptTask, presetManager, Resources.ManualFocusImageName)
        {
            // The base PrepareTask reads this preset to load the acquisition and optics settings.
            AcquisitionPreset = CommonPresetEnum.StemManualFocus;
        }

        protected override double GetDefocusValue()
        {
            // Zero is set on the task, and ManualStemInterruptTask never reads Defocus when it
            // acquires.
            return 0;
        }

        protected override void OnNewImageAvailable(CommunicateImageEventArgs eventData)
        {
            // Writes to the same manual focus image data that the TEM activity uses.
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
